using System.IO;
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
            return (T)Serializer.CopyXml(configuration);
        }
    }
}
