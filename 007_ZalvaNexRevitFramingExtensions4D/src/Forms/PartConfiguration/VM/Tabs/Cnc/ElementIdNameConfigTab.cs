/*
 * Element identification tab with a fixed tag and a localized title, with images from the CNC tab
 * folder under the CNC_Mark_Tab name.
 */
using System.Windows.Controls;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class ElementIdNameConfigTab : MouseMoveChangeImageTabBase
    {
        public ElementIdNameConfigTab()
        {
            TAG = "ElementIdNameConfigTab";
            // The key is looked up through FramingLocalizationUtils, with "Element Identification"
            // passed as the default text.
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                            "Forms\\PartConfiguration\\Resources\\Images\\" +
                            "Tabs\\" +
                            "CNC\\";
            BaseImageName = "CNC_Mark_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
