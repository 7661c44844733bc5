using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// The tree of the CNC export settings dialog: nailing, trimming and naming.
    /// </summary>
    public class CncExportTreeWindowVM : SettingsTreeWindowVM<AdvancedConfigVM>
    {
        public CncExportTreeWindowVM(AdvancedConfigVM settings) : base(settings)
        {
            AddNode(FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing", "Nailing"), "CncNailing",
                new CncNailingTab(),
                new InteriorSheatingNailingTab("globalCaptionInteriorSheathingNailing", "Interior Sheathing", "globalCaptionInteriorSheathingNailing", "Interior Sheathing"),
                new ExteriorSheatingNailingTab("globalCaptionExteriorSheathingNailing", "Exterior Sheathing", "globalCaptionExteriorSheathingNailing", "Exterior Sheathing"),
                new MembraneNailingConfigTab(), new PadsNailingConfigTab(), new SidingNailingConfigTab());
            AddNode(FramingLocalizationUtils.GetString("globalCaptionCncTrimming", "Trimming"), "CncTrimming",
                new SheetingTrimmingConfigTab(), new SidingTrimmingConfigTab());
            AddNode(FramingLocalizationUtils.GetString("globalCaptionCncNaming", "Naming"), "CncNaming",
                new ElementNamingConfigTab(), new NailersMarkingConfigTabProvider());
            RefreshTabImages();
        }
    }
}
