using System.IO;
using System.Xml.Serialization;
using ZalvaNex.Utilities;
using ZalvaNex.Utilities.SerializationUtils;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters
{
    /// <summary>
    /// Saving and copying of the reinforcement configurations as XML: one file a configuration,
    /// named after it, in its repository's folder.
    /// </summary>
    internal static class XmlConfigurationFile
    {
        public static void Save(object configuration, string folder, string configurationName)
        {
            Directory.CreateDirectory(folder);
            Serializer.SerializeXml(configuration, Path.Combine(folder, StringUtils.PrepareFileName(configurationName) + ".xml"));
        }

        public static T Copy<T>(T configuration)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, configuration);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
