using System;
using System.IO;
using System.Xml.Serialization;

namespace SollaVex.Business.Data
{
    public static class SerializationHelper
    {
        /// <summary>
        /// Reads an object of type T from its XML text; null (default) when the text does not hold
        /// one.
        /// </summary>
        public static T DeserializeXml<T>(string xml)
        {
            try
            {
                using (var reader = new StringReader(xml))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            catch (Exception)
            {
                return default;
            }
        }
    }
}
