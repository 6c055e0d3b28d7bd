using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace VelnoRex.Utilities.SerializationUtils
{
    /// <summary>
    /// Writes and reads objects as XML files with XmlSerializer.
    /// </summary>
    public static class Serializer
    {
        public static void SerializeXml(object oSerializationObject, string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                new XmlSerializer(oSerializationObject.GetType()).Serialize(stream, oSerializationObject);
            }
        }

        /// <summary>
        /// With catchExceptions a file that cannot be read gives null; with useCanDeserializeToCheck a
        /// file whose root does not match the class gives null.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string fileName, bool catchExceptions, bool useCanDeserializeToCheck)
        {
            try
            {
                var serializer = new XmlSerializer(oSerializationClass);
                using (var reader = XmlReader.Create(fileName))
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
