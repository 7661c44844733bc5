/*
 * Plates marking tab whose tag and display name come from the caller unchanged, with images from
 * the CNC tab folder under the CNC_Mark_Tab name.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using System.Windows.Controls;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class PlatesMarkingConfigTabProvider : MouseMoveChangeImageTabBase
    {
        public PlatesMarkingConfigTabProvider(string tagName, string displayName)
        {
            TAG = tagName;
            DisplayName = displayName;
            // Pack URI into this add-in's assembly resources; the folder part ends in a backslash,
            // so the image name stays separate.
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                            "Forms\\PartConfiguration\\Resources\\Images\\" +
                            "Tabs\\" +
                            "CNC\\";
            BaseImageName = "CNC_Mark_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(MarkingConfigVM settings)
        {
        }
    }
}
