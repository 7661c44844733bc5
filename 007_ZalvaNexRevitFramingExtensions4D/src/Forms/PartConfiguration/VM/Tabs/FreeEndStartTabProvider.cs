/*
 * Sets up the free-end sheathing connection tab, with its caption taken from
 * FramingLocalizationUtils. The defaults become EndConnectionTree_Tab3_2D.png and _3D.png under
 * the Free-End-Outer-Inner folder.
 */
using System.Text;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class FreeEndStartTabProvider : MouseMoveChangeImageTabBase
    {
        public FreeEndStartTabProvider()
        {
            base.TAG = "PartConnectionSettingsTab";
            base.DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionFreeEndConnectionSheathing", "");
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component" + @"\Forms\PartConfiguration\Resources\Images\Tabs\EndConnection\Free-End-Outer-Inner\";
            BaseImageName = "EndConnectionTree_Tab3";
            // Must come after both image fields are set, because the image paths are built from
            // them at this call.
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
