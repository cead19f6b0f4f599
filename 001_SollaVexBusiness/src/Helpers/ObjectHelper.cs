using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace SollaVex.Business.Helpers
{
    public static class ObjectHelper
    {
        /// <summary>
        /// Deep copy through the XML serializer, so it copies what settings.xml keeps.
        /// </summary>
        public static T Copy<T>(T source)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, source);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Copies every readable public property of source onto the writable property of the same
        /// name and a compatible type on destination, which may be of another class.
        /// </summary>
        public static void CopyProperties(object source, object destination)
        {
            var destinationProperties = destination.GetType().GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0).ToList();
            foreach (var sp in source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                // A property hidden by a derived one ("new") appears twice; the derived one comes first.
                var dp = destinationProperties.FirstOrDefault(p => p.Name == sp.Name);
                if (dp != null && dp.PropertyType.IsAssignableFrom(sp.PropertyType))
                {
                    dp.SetValue(destination, sp.GetValue(source));
                }
            }
        }
    }
}
