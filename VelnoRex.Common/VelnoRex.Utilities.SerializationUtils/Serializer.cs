using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace VelnoRex.Utilities.SerializationUtils
{
    public static class Serializer
    {
        public static void SerializeXml(object oSerializationObject, string fullPath)
        {
            var serializer = new XmlSerializer(oSerializationObject.GetType());
            using (var writer = new StreamWriter(fullPath))
            {
                serializer.Serialize(writer, oSerializationObject);
            }
        }

        /// <summary>
        /// Reads the file as the given type. With catchExceptions a failure gives null; with useCanDeserializeToCheck a
        /// file whose root is not that type gives null.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string fullPath, bool catchExceptions, bool useCanDeserializeToCheck)
        {
            try
            {
                var serializer = new XmlSerializer(oSerializationClass);
                using (var reader = XmlReader.Create(fullPath))
                {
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
