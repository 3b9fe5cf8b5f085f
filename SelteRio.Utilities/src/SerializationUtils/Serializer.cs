using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SelteRio.Utilities.SerializationUtils
{
    /// <summary>
    /// Writes and reads objects as XML files through XmlSerializer. The XML is written to the
    /// file only once it is whole, so a failed serialization leaves no file.
    /// </summary>
    public static class Serializer
    {
        public static void SerializeXml(object serializationObject, string fullPath)
        {
            var buffer = new MemoryStream();
            using (var writer = new StreamWriter(buffer))
            {
                new XmlSerializer(serializationObject.GetType()).Serialize(writer, serializationObject);
            }
            File.WriteAllBytes(fullPath, buffer.ToArray());
        }

        /// <summary>
        /// With useCanDeserializeToCheck a file whose root element does not fit the type gives null;
        /// with catchExceptions any read error gives null instead of being thrown.
        /// </summary>
        public static object DeserializeXml(Type serializationClass, string fullPath, bool catchExceptions = false, bool useCanDeserializeToCheck = false)
        {
            try
            {
                using (var reader = XmlReader.Create(fullPath))
                {
                    var serializer = new XmlSerializer(serializationClass);
                    if (useCanDeserializeToCheck && !serializer.CanDeserialize(reader))
                    {
                        return null;
                    }
                    return serializer.Deserialize(reader);
                }
            }
            catch (Exception) when (catchExceptions)
            {
                return null;
            }
        }
    }
}
