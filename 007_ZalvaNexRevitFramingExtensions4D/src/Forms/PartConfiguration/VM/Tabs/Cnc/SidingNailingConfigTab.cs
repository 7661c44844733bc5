/*
 * Siding nailing tab with a fixed tag and a title looked up by key with "Siding Nailing" as
 * default, shown with the SidingNailing_Tab image from the CNC tab folder.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using System.Windows.Controls;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class SidingNailingConfigTab : MouseMoveChangeImageTabBase
    {
        public SidingNailingConfigTab()
        {
            TAG = "SidingNailingConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionSidingNailingConfig", "Siding Nailing");
            // Pack URI into this add-in's assembly resources; only the folder is set here, and the
            // file name comes from BaseImageName.
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                            "Forms\\PartConfiguration\\Resources\\Images\\" +
                            "Tabs\\" +
                            "CNC\\";
            BaseImageName = "SidingNailing_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }
}
