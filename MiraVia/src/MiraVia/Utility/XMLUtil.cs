/*
 * Converts an object of type T to an XML string and back, using an XmlSerializer built for
 * typeof(T). Reading back what was written needs the same T.
 */
using System.IO;
using System.Xml.Serialization;

namespace MiraVia.Utility
{
    public static class XMLUtil
    {
        public static string SerializeObject<T>(T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T DeserializeObject<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                // The cast to T cannot fail, since the serializer was built for typeof(T).
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
