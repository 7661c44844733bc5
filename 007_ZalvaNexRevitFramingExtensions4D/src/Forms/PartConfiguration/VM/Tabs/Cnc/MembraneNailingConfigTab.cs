/*
 * Membrane nailing tab with a fixed tag and a title looked up by the globalCaptionMembraneNailing
 * key with "Membrane Nailing" as default, shown with the MembraneNailing_Tab image from the CNC
 * folder.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using System.Windows.Controls;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class MembraneNailingConfigTab : MouseMoveChangeImageTabBase
    {
        public MembraneNailingConfigTab()
        {
            TAG = "MembraneNailingConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionMembraneNailing", "Membrane Nailing");
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                            "Forms\\PartConfiguration\\Resources\\Images\\" +
                            "Tabs\\" +
                            "CNC\\";
            BaseImageName = "MembraneNailing_Tab";
            // Called last, after the tag, title, path and image name are set.
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }
}
