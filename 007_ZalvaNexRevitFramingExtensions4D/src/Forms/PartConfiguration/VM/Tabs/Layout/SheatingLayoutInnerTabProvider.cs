/*
 * Inner sheathing layout tab with a fixed tag and a title from the globalCaptionInnerSheating key
 * with an empty default, shown with the Sheathing_LayoutTree_Tab1 image from the SheathingLayout
 * folder.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System.Windows.Controls;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class SheatingLayoutInnerTabProvider : MouseMoveChangeImageTabBase
    {
        public SheatingLayoutInnerTabProvider()
        {
            TAG = "SheathingLayoutTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionInnerSheating", "");

            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                           "Forms\\PartConfiguration\\Resources\\Images\\" +
                           "Tabs\\" +
                           "SheathingLayout\\";

            // The inner layout and mark providers use the Tab1 image, and the outer ones use Tab2.
            BaseImageName = "Sheathing_LayoutTree_Tab1";

            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
