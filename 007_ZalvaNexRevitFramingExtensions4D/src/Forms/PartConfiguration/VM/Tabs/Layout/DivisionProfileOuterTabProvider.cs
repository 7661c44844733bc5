/*
 * Outer sheathing tab for division profiles with a fixed tag and a title from the
 * globalCaptionOuterSheating key with an empty default, shown with the Sheathing_LayoutTree_Tab2
 * image.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System.Windows.Controls;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class DivisionProfileOuterTabProvider : MouseMoveChangeImageTabBase
    {
        public DivisionProfileOuterTabProvider()
        {
            TAG = "DivisionProfileTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionOuterSheating", "");

            // This provider points at the SheathingLayout image folder, not the CNC one used by
            // the CNC tabs.
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                           "Forms\\PartConfiguration\\Resources\\Images\\" +
                           "Tabs\\" +
                           "SheathingLayout\\";

            BaseImageName = "Sheathing_LayoutTree_Tab2";

            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
