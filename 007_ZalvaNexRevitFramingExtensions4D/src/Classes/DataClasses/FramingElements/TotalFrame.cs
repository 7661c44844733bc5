using Ac.Revit.Framing4D.UI.ViewModels;
using Autodesk.Revit.DB;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.FramingElements
{
    /// <summary>
    /// The frame of a host (wall or floor): the frame configuration stored on the host.
    /// </summary>
    public class TotalFrame
    {
        public const string ConfigurationParameter = "Frame Configuration";
        public const string ConfigurationGuidParameter = "Frame Configuration GUID";

        public Element Host;

        public FrameConfigurationBase Configuration;

        public CommonWallFrameInfo CommonWallFrameInfo = new CommonWallFrameInfo();

        public Config.ConfigurationType GetConfigurationType()
        {
            return Configuration?.Ct ?? Config.ConfigurationType.NONE;
        }

        /// <summary>
        /// The frame stored on the host, or null when the host is not framed.
        /// </summary>
        public static TotalFrame Read(Element host)
        {
            var configuration = ReadConfiguration(host);
            return configuration == null ? null : new TotalFrame { Host = host, Configuration = configuration };
        }

        /// <summary>
        /// The configuration stored on an element (a host, or a host type for its default), or null.
        /// </summary>
        public static FrameConfigurationBase ReadConfiguration(Element element)
        {
            string guid = element?.LookupParameter(ConfigurationGuidParameter)?.AsString();
            if (string.IsNullOrEmpty(guid))
            {
                return null;
            }
            return new FrameConfigurationBase(element.LookupParameter(ConfigurationParameter)?.AsString(), guid,
                Config.ConfigurationType.Wood, (int)Autodesk.Revit.DB.Structure.StructuralMaterialType.Wood);
        }

        /// <summary>
        /// Stores the configuration on the host, in the parameters that the project binds to it.
        /// </summary>
        public void Write()
        {
            SetParameter(ConfigurationParameter, Configuration.Name);
            SetParameter(ConfigurationGuidParameter, Configuration.Guid);
        }

        private void SetParameter(string name, string value)
        {
            Host.LookupParameter(name)?.Set(value);
        }
    }
}
