/*
 * Wraps a CornerConnectionSettings for use as a T-connection. InitDisplayAttributes first applies
 * the corner settings' own captions with false, then overrides both layer captions and image keys
 * with T-specific ones.
 */
using System.Text;
using System.Xml.Serialization;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    public class TConnectionSet
    {
        public TConnectionSet()
        {
        }

        private CornerConnectionSettings settings = new CornerConnectionSettings();
        public CornerConnectionSettings Settings { get => settings; set => settings = value; }

        public void InitDisplayAttributes()
        {
            // Runs before the overrides below, so they win over anything this call sets on the
            // same properties.
            Settings.InitDisplayAttributes(false);

            Settings.LConnectionFirstLayerSettings.DisplayName = Ac.Mui.Localization.GetString("globalCaptionTConnectedWall");
            Settings.LConnectionSecondLayerSettings.DisplayName = Ac.Mui.Localization.GetString("globalCaptionTConnectedWallSecondLayer");
            // These keys become hover-image suffixes, for example _2D_T1.png.
            Settings.LConnectionFirstLayerSettings.DisplayImage = "T1";
            Settings.LConnectionSecondLayerSettings.DisplayImage = "T2";
        }
    }
}
