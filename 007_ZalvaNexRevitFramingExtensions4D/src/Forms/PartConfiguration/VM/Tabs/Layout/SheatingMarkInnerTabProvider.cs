/*
 * Inner sheathing mark tab with a fixed tag and a title from the globalCaptionInnerSheating key
 * with an empty default, shown with the Sheathing_LayoutTree_Tab1 image from the SheathingLayout
 * folder.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System.Windows.Controls;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class SheatingMarkInnerTabProvider : MouseMoveChangeImageTabBase
    {
        public SheatingMarkInnerTabProvider()
        {
            // The same tag string is set by SheatingMarkOuterTabProvider; the two differ in title
            // key and image name.
            TAG = "SheatingMarkTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionInnerSheating", "");

            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                           "Forms\\PartConfiguration\\Resources\\Images\\" +
                           "Tabs\\" +
                           "SheathingLayout\\";

            BaseImageName = "Sheathing_LayoutTree_Tab1";

            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
