using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.SheetingDimensions;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// A sheathing configuration: sheet sizes, the layout, marks and opening offsets of the inner
    /// and outer sheathing, and how the sheathing meets at wall connections and ends.
    /// </summary>
    public class SheathingConfigurationVM : PartOrSheathingConfigurationBase<SheathingConfigurationVM>
    {
        private SheatingDimensions _sheatingDimensionSettings = new SheatingDimensions();
        private InnerOuterSheathingSettings<SheathingLayerLayout> _sheatingLayoutSettings = new InnerOuterSheathingSettings<SheathingLayerLayout>();
        private InnerOuterSheathingSettings<SheathingLayerMark> _sheatingMarkSettings = new InnerOuterSheathingSettings<SheathingLayerMark>();
        private InnerOuterSheathingSettings<OpeningOffsets> _additionalOpeningOffsets = new InnerOuterSheathingSettings<OpeningOffsets>();
        private SheathingCornerConnectionSettings _lConnectionSettings = new SheathingCornerConnectionSettings();
        private SheathingCornerConnectionSettings _vConnectionSettings = new SheathingCornerConnectionSettings();
        private TConnectionSet _tConnectionSettings = new TConnectionSet();
        private SheathingFreeEndConnectionSettings _freeEndConnectionSettings = new SheathingFreeEndConnectionSettings();
        private CncNailingSettings _cncNailingSettings = new CncNailingSettings();

        public SheatingDimensions SheatingDimensionSettings { get => _sheatingDimensionSettings; set => Set(ref _sheatingDimensionSettings, value); }

        public InnerOuterSheathingSettings<SheathingLayerLayout> SheatingLayoutSettings { get => _sheatingLayoutSettings; set => Set(ref _sheatingLayoutSettings, value); }

        public InnerOuterSheathingSettings<SheathingLayerMark> SheatingMarkSettings { get => _sheatingMarkSettings; set => Set(ref _sheatingMarkSettings, value); }

        public InnerOuterSheathingSettings<OpeningOffsets> AdditionalOpeningOffsets { get => _additionalOpeningOffsets; set => Set(ref _additionalOpeningOffsets, value); }

        public SheathingCornerConnectionSettings LConnectionSettings { get => _lConnectionSettings; set => Set(ref _lConnectionSettings, value); }

        public SheathingCornerConnectionSettings VConnectionSettings { get => _vConnectionSettings; set => Set(ref _vConnectionSettings, value); }

        public TConnectionSet TConnectionSettings { get => _tConnectionSettings; set => Set(ref _tConnectionSettings, value); }

        public SheathingFreeEndConnectionSettings FreeEndConnectionSettings { get => _freeEndConnectionSettings; set => Set(ref _freeEndConnectionSettings, value); }

        public CncNailingSettings CncNailingSettings { get => _cncNailingSettings; set => Set(ref _cncNailingSettings, value); }

        protected override string GetDefaultPath()
        {
            return GLOBAL_PARAMETERS.GetSplitSheathingPartsConfigPath();
        }
    }
}
