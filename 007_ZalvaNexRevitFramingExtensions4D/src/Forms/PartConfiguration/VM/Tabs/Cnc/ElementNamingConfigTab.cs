/*
 * Element identification tab built with the same tag, title key and images as
 * ElementIdNameConfigTab; the two differ in the settings type their RefreshTabImages method
 * accepts.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using System.Windows.Controls;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class ElementNamingConfigTab : MouseMoveChangeImageTabBase
    {
        public ElementNamingConfigTab()
        {
            TAG = "ElementIdNameConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");
            // Pack URI into this add-in's assembly resources, pointing at the CNC tab image
            // folder; the file name comes from BaseImageName.
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                            "Forms\\PartConfiguration\\Resources\\Images\\" +
                            "Tabs\\" +
                            "CNC\\";
            BaseImageName = "CNC_Mark_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }
}
