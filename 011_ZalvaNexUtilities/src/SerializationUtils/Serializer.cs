using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ZalvaNex.Utilities.SerializationUtils
{
  /// <summary>
  /// XML files of settings objects, read and written with the XmlSerializer.
  /// </summary>
  public static class Serializer
  {
    public static void SerializeXml(object oSerializationObject, string fileName)
    {
      XmlSerializer serializer = new XmlSerializer(oSerializationObject.GetType());
      using (StreamWriter writer = new StreamWriter(fileName))
      {
        serializer.Serialize(writer, oSerializationObject);
      }
    }

    /// <summary>
    /// A copy of the object that shares nothing with it: written and read again as XML of its class.
    /// </summary>
    public static object CopyXml(object oSerializationObject)
    {
      XmlSerializer serializer = new XmlSerializer(oSerializationObject.GetType());
      using (MemoryStream stream = new MemoryStream())
      {
        serializer.Serialize(stream, oSerializationObject);
        stream.Position = 0;
        return serializer.Deserialize(stream);
      }
    }

    public static object DeserializeXml(Type oSerializationClass, string fileName)
    {
      return DeserializeXml(oSerializationClass, fileName, false, false);
    }

    /// <summary>
    /// With catchExceptions a file that can't be read gives null; with useCanDeserializeToCheck
    /// a file whose root element is not of the class gives null.
    /// </summary>
    public static object DeserializeXml(Type oSerializationClass, string fileName, bool catchExceptions, bool useCanDeserializeToCheck)
    {
      try
      {
        XmlSerializer serializer = new XmlSerializer(oSerializationClass);
        using (XmlReader reader = XmlReader.Create(fileName))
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
