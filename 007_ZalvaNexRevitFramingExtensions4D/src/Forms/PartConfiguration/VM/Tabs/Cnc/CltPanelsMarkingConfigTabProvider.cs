/*
 * Tab provider whose tag and display name come from the caller unchanged, with images taken from
 * the CNC tab folder under the MembraneNailing_Tab name.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using System.Windows.Controls;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class CltPanelsMarkingConfigTabProvider : MouseMoveChangeImageTabBase
    {
        public CltPanelsMarkingConfigTabProvider(string tagName, string displayName)
        {
            TAG = tagName;
            DisplayName = displayName;
            // WPF pack URI into this add-in's assembly resources; the folder part ends in a
            // backslash, and the image name is kept separately in BaseImageName.
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                            "Forms\\PartConfiguration\\Resources\\Images\\" +
                            "Tabs\\" +
                            "CNC\\";
            BaseImageName = "MembraneNailing_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(MarkingConfigVM settings)
        {
        }
    }
}
