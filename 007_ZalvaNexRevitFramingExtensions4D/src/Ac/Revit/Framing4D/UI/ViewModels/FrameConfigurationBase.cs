/*
 * Stores one selectable frame configuration: a name, an optional display name, an id string, a
 * configuration type and a structural material that defaults to wood. DisplayName falls back to
 * the stored name and is excluded from XML, so after deserialization the list shows Name. GetNone
 * builds the placeholder entry with id "-1" and type NONE, and its name is the description text of
 * NONE. The smart-walls subclass adds a wall thickness that is not serialized and stays -1 unless
 * the constructor sets it.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
using System.Windows;
using System.Xml.Serialization;
using ZalvaNex.Common;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Mark;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    public class FrameConfigurationBase
    {
        private string _name;
        private string _displayName;
        private string _guid;

        private ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType _ct;

        public ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType Ct
        {
            get => _ct;
            set
            {
                _ct = value;
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
            }
        }

        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                // Null, empty or whitespace-only text counts as no display name, so "  " shows
                // Name. Because this property is XmlIgnore, only a constructor or this setter ever
                // fills _displayName.
                if (string.IsNullOrWhiteSpace(_displayName))
                {
                    return Name;
                }
                else
                {
                    return _displayName;
                }

            }
            set
            {
                _displayName = value;
            }
        }

        public string Guid
        {
            get => _guid;
            set
            {
                _guid = value;
            }
        }

        /// <summary>
        /// A public field, so XmlSerializer writes and reads it. Objects made by the parameterless
        /// constructor, including deserialized ones without this element, keep Wood.
        /// </summary>
        public StructuralMaterialType StrMaterialType = StructuralMaterialType.Wood;

        public FrameConfigurationBase()
        {
        }

        public FrameConfigurationBase(string name, string guid, ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType configurationType,
            int structuralMaterialType, string displayName = null)
        {
            _name = name;
            _guid = guid;
            Ct = configurationType;
            try
            {
                StrMaterialType = (StructuralMaterialType)structuralMaterialType;
            }
            catch 
            {

            }
            _displayName = displayName;
            
        }


        /// <summary>
        /// Returns a new instance on each call, so callers can compare entries by Guid "-1" or by
        /// type NONE but not by reference.
        /// </summary>
        public static FrameConfigurationBase GetNone()
        {
            return new FrameConfigurationBase(GetNoneString(), "-1", ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType.NONE, 0);
        }

        /// <summary>
        /// Returns the description text of NONE, which GetNone also uses as the name. Callers can
        /// match the placeholder by its name.
        /// </summary>
        public static string GetNoneString()
        {
            return ZalvaNex.Revit.FramingExtensions4D.Classes.Utils.EnumHellper.GetDescription(ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType.NONE);
        }
    }

    public class FrameConfigurationBaseSmartWalls : FrameConfigurationBase
    {
        /// <summary>
        /// Stays -1 unless the five-argument constructor sets it. It is not serialized, so a
        /// deserialized object reads -1 here.
        /// </summary>
        [XmlIgnore]
        public double ThicknessApi = -1;

        public FrameConfigurationBaseSmartWalls()
        {

        }

        public FrameConfigurationBaseSmartWalls(string name, string guid, ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType configurationType, int structuralMaterialType,
            double thicknessApi) : base(name, guid, configurationType, structuralMaterialType)
        {
            ThicknessApi = thicknessApi;
        }
        
    }
}
