/*
 * Details marking tab with a tag and display name supplied by the caller and used as given,
 * without a localization lookup, shown with the MembraneNailing_Tab image from the CNC tab folder.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using System.Windows.Controls;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class DetailsMarkingConfigTabProvider : MouseMoveChangeImageTabBase
    {
        public DetailsMarkingConfigTabProvider(string tagName, string displayName)
        {
            TAG = tagName;
            DisplayName = displayName;
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                            "Forms\\PartConfiguration\\Resources\\Images\\" +
                            "Tabs\\" +
                            "CNC\\";
            BaseImageName = "MembraneNailing_Tab";
            // Called after the image path and name have been assigned in this constructor.
            SetDefaultImages();
        }

        public void RefreshTabImages(MarkingConfigVM settings)
        {
        }
    }
}
