/*
 * Three CNC nailing tabs that share the CNC image folder and the CNC_Nailing_Tab1 image name.
 * CncNailingTab has a fixed tag and localization key. The interior and exterior sheathing tabs
 * take their keys and default texts from the caller and differ only in their tag.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System.Windows.Controls;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class CncNailingTab : MouseMoveChangeImageTabBase
    {
        public CncNailingTab()
        {
            TAG = "CncNailingTab";
            // The same key feeds both the tab title and the group box title, each with an empty
            // default text.
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing", "");
            GroupBoxDisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing", "");
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                            "Forms\\PartConfiguration\\Resources\\Images\\" +
                            "Tabs\\" +
                            "CNC\\";
            BaseImageName = "CNC_Nailing_Tab1";
            // Runs last, once the tag, titles, path and image name are all assigned.
            SetDefaultImages();
        }
    }

    public class InteriorSheatingNailingTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// The caller passes two key and default-text pairs, one for the tab title and one for the
        /// group box title; the tag is fixed.
        /// </summary>
        public InteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault)
        {
            TAG = "InteriorSheatingNailingTab";
            DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
            GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                            "Forms\\PartConfiguration\\Resources\\Images\\" +
                            "Tabs\\" +
                            "CNC\\";
            BaseImageName = "CNC_Nailing_Tab1";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }
    /// <summary>
    /// Matches InteriorSheatingNailingTab line for line apart from its TAG value.
    /// </summary>
    public class ExteriorSheatingNailingTab : MouseMoveChangeImageTabBase
    {
        public ExteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault)
        {
            TAG = "ExteriorSheatingNailingTab";
            DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
            GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);
            BaseImagePath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\" +
                            "Forms\\PartConfiguration\\Resources\\Images\\" +
                            "Tabs\\" +
                            "CNC\\";
            BaseImageName = "CNC_Nailing_Tab1";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }
}
