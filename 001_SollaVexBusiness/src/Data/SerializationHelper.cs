using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;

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

        /// <summary>
        /// The entities a protocol file (PXML) holds: the protocol with its structure (flat, each
        /// node naming its parent by parent_node_id), values, meters, users, next dates and
        /// documents. Every other reference is left out; the ids that name it stay.
        /// </summary>
        private static readonly Type[] ProtGraph = { typeof(prot), typeof(prot_struct), typeof(m_values), typeof(p_meters), typeof(p_users), typeof(p_nextdates), typeof(document) };

        private static readonly string[] ProtGraphCollections = { nameof(prot.prot_struct), nameof(prot_struct.m_values), nameof(prot.p_meters), nameof(prot.p_users), nameof(prot.p_nextdates), nameof(prot.documents) };

        private static XmlSerializer ProtSerializer()
        {
            var overrides = new XmlAttributeOverrides();
            var ignored = new HashSet<Tuple<Type, string>>();
            foreach (var property in ProtGraph.SelectMany(t => t.GetProperties()))
            {
                if (!IsSimple(property.PropertyType) && !ProtGraphCollections.Contains(property.Name) && ignored.Add(Tuple.Create(property.DeclaringType, property.Name)))
                    overrides.Add(property.DeclaringType, property.Name, new XmlAttributes { XmlIgnore = true });
            }
            return new XmlSerializer(typeof(List<prot>), overrides);
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal) || type == typeof(byte[]);
        }

        /// <summary>A plain T (not a database proxy, which the serializer refuses) with the simple values of source.</summary>
        private static T Plain<T>(T source) where T : new()
        {
            var copy = new T();
            foreach (var property in typeof(T).GetProperties().Where(e => e.CanRead && e.CanWrite && IsSimple(e.PropertyType)))
                property.SetValue(copy, property.GetValue(source));
            return copy;
        }

        /// <summary>
        /// Writes the protocol to a PXML file. A demo licence exports no table of more than 5 rows,
        /// the rows it may edit.
        /// </summary>
        public static void SerializeProt(prot p, AppSettings appSettings, LicenseType licenseType, string fileName)
        {
            LicenseHelper.ExceptionIfDemo(licenseType == LicenseType.Demo, p.prot_struct.Any(s => s.m_values?.Count > 5),
                Language.Resources.string_common_demo_edit_only_5);
            var copy = Plain(p);
            foreach (var node in p.prot_struct)
            {
                var nodeCopy = Plain(node);
                foreach (var value in node.m_values)
                    nodeCopy.m_values.Add(Plain(value));
                copy.prot_struct.Add(nodeCopy);
            }
            foreach (var e in p.p_meters) copy.p_meters.Add(Plain(e));
            foreach (var e in p.p_users) copy.p_users.Add(Plain(e));
            foreach (var e in p.p_nextdates) copy.p_nextdates.Add(Plain(e));
            foreach (var e in p.documents) copy.documents.Add(Plain(e));
            using (var stream = File.Create(fileName))
            {
                ProtSerializer().Serialize(stream, new List<prot> { copy });
            }
        }

        /// <summary>The protocols of a PXML file, their structure trees rebuilt.</summary>
        public static Task<List<prot>> DeserializeProt(string fileName) => Task.Run(() =>
        {
            using (var stream = File.OpenRead(fileName))
            {
                return ReadProts(stream);
            }
        });

        /// <summary>
        /// The protocols of a .proton file from the mobile program: a zip archive of PXML files;
        /// its other files are attachments, written to the attachments folder.
        /// </summary>
        public static Task<List<prot>> DeserializeProtonMobile(string fileName, string attachmentsFolder) => Task.Run(() =>
        {
            var result = new List<prot>();
            using (var archive = ZipFile.OpenRead(fileName))
            {
                foreach (var entry in archive.Entries.Where(e => e.Name.Length > 0))
                {
                    if (string.Equals(Path.GetExtension(entry.Name), ".pxml", StringComparison.OrdinalIgnoreCase))
                    {
                        using (var stream = entry.Open())
                        {
                            result.AddRange(ReadProts(stream));
                        }
                    }
                    else
                    {
                        Directory.CreateDirectory(attachmentsFolder);
                        entry.ExtractToFile(Path.Combine(attachmentsFolder, entry.Name), true);
                    }
                }
            }
            return result;
        });

        private static List<prot> ReadProts(Stream stream)
        {
            var prots = (List<prot>)ProtSerializer().Deserialize(stream);
            foreach (var p in prots)
            {
                foreach (var node in p.prot_struct)
                {
                    node.prot = p;
                    foreach (var value in node.m_values)
                        value.prot_struct = node;
                    node.prot_struct_parent = p.prot_struct.FirstOrDefault(e => e.id == node.parent_node_id && e != node);
                    node.prot_struct_parent?.prot_struct_childs.Add(node);
                }
                foreach (var e in p.p_meters) e.prot = p;
                foreach (var e in p.p_users) e.prot = p;
                foreach (var e in p.p_nextdates) e.prot = p;
                foreach (var e in p.documents) e.prot = p;
            }
            return prots;
        }
    }
}