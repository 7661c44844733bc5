/*
 * Outer sheathing layout tab with a fixed tag and a title from the globalCaptionOuterSheating key
 * with an empty default, shown with the Sheathing_LayoutTree_Tab2 image from the SheathingLayout
 * folder.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System.Windows.Controls;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class SheatingLayoutOuterTabProvider : MouseMoveChangeImageTabBase
    {
        public SheatingLayoutOuterTabProvider()
        {
            // The same tag string is set by SheatingLayoutInnerTabProvider; the two differ in
            // title key and image name.
            TAG = "SheathingLayoutTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionOuterSheating", "");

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
