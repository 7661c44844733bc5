/*
 * Sets up the inner-sheathing tab for additional opening offsets. It shares its image base name
 * with DivisionProfileInnerTabProvider, and the two differ only in tag. The defaults become
 * Sheathing_LayoutTree_Tab1_2D.png and _3D.png.
 */
using System.Text;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class AdditionalOpeningOffsetInnerTabProvider : MouseMoveChangeImageTabBase
    {
        public AdditionalOpeningOffsetInnerTabProvider()
        {
            base.TAG = "AdditionalOpeningOffsetTab";
            base.DisplayName = Classes.Utils.FramingLocalizationUtils.GetString( "globalCaptionInnerSheating", "");
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component" + @"\Forms\PartConfiguration\Resources\Images\Tabs\SheathingLayout\";
            BaseImageName = "Sheathing_LayoutTree_Tab1";
            // Must come after both image fields are set, because the image paths are built from
            // them at this call.
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
