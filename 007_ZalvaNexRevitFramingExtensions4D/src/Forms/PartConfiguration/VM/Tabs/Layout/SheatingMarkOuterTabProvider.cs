/*
 * Outer sheathing mark tab with a fixed tag and a title from the globalCaptionOuterSheating key
 * with an empty default, shown with the Sheathing_LayoutTree_Tab2 image from the SheathingLayout
 * folder.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System.Windows.Controls;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class SheatingMarkOuterTabProvider : MouseMoveChangeImageTabBase
    {
        public SheatingMarkOuterTabProvider()
        {
            TAG = "SheatingMarkTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionOuterSheating", "");

            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                           "Forms\\PartConfiguration\\Resources\\Images\\" +
                           "Tabs\\" +
                           "SheathingLayout\\";

            BaseImageName = "Sheathing_LayoutTree_Tab2";

            // Called last, once the tag, title, image path and image name are all assigned.
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
