using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// The tree of the CNC marking settings dialog: one tab per marking category, tagged with it.
    /// </summary>
    public class CncMarkingTreeWindowVM : SettingsTreeWindowVM<MarkingConfigVM>
    {
        public CncMarkingTreeWindowVM(MarkingConfigVM settings) : base(settings)
        {
            AddNode(FramingLocalizationUtils.GetString("globalCaptionCncMarking", "Marking"), "CncMarking",
                new FrameMarkingConfigTabProvider(nameof(MarkingUiCategory.Frame), FramingLocalizationUtils.GetString("globalCaptionFrameMarking", "Frame")),
                new StudsMarkingConfigTabProvider(nameof(MarkingUiCategory.Studs), FramingLocalizationUtils.GetString("globalCaptionStudsMarking", "Studs")),
                new PlatesMarkingConfigTabProvider(nameof(MarkingUiCategory.Plates), FramingLocalizationUtils.GetString("globalCaptionPlatesMarking", "Plates")),
                new DetailsMarkingConfigTabProvider(nameof(MarkingUiCategory.Details), FramingLocalizationUtils.GetString("globalCaptionDetailsMarking", "Details")),
                new CltPanelsMarkingConfigTabProvider(nameof(MarkingUiCategory.CltPanels), FramingLocalizationUtils.GetString("globalCaptionCltPanelsMarking", "CLT Panels")),
                new ModuleMarkingConfigTabProvider(nameof(MarkingUiCategory.Module), FramingLocalizationUtils.GetString("globalCaptionModuleMarking", "Module")));
            RefreshTabImages();
        }
    }
}
