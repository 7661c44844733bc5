using System.Collections.Generic;
using System.Xml.Serialization;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// How the sheets of one layer are laid out: the offset of the first sheet and the division
    /// profile the layer is cut with, chosen from the document's profiles.
    /// </summary>
    public class SheathingLayerLayout : UiGroupCaption
    {
        public double StartOffset { get; set; }

        public SerializedType DivisionProfile { get; set; }

        [XmlIgnore]
        public List<SerializedType> DivisionProfiles { get; set; } = new List<SerializedType>();
    }
}
