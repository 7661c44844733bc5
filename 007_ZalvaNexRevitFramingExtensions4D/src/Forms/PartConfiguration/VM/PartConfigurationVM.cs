using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.SheetingDimensions;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// A configuration of walls split into parts (one layer): part sizes, layout, special layout,
    /// marks and opening offsets, and how the parts meet at wall connections and ends.
    /// </summary>
    public class PartConfigurationVM : PartOrSheathingConfigurationBase<PartConfigurationVM>
    {
        private SheatingDimensions _sheatingDimensionSettings = new SheatingDimensions();
        private SheathingLayerLayout _sheatingLayoutSettings = new SheathingLayerLayout();
        private PartSplitSettings _splitSettings = new PartSplitSettings();
        private SheathingLayerMark _sheatingMarkSettings = new SheathingLayerMark();
        private OpeningOffsets _additionalOpeningOffsets = new OpeningOffsets();
        private PartCornerConnectionSettings _lConnectionSettings = new PartCornerConnectionSettings();
        private PartCornerConnectionSettings _vConnectionSettings = new PartCornerConnectionSettings();
        private TConnectionSet _tConnectionSettings = new TConnectionSet();
        private PartFreeEndConnectionSettings _freeEndConnectionSettings = new PartFreeEndConnectionSettings();
        private CncNailingSettings _cncNailingSettings = new CncNailingSettings();

        public SheatingDimensions SheatingDimensionSettings { get => _sheatingDimensionSettings; set => Set(ref _sheatingDimensionSettings, value); }

        public SheathingLayerLayout SheatingLayoutSettings { get => _sheatingLayoutSettings; set => Set(ref _sheatingLayoutSettings, value); }

        public PartSplitSettings SplitSettings { get => _splitSettings; set => Set(ref _splitSettings, value); }

        public SheathingLayerMark SheatingMarkSettings { get => _sheatingMarkSettings; set => Set(ref _sheatingMarkSettings, value); }

        public OpeningOffsets AdditionalOpeningOffsets { get => _additionalOpeningOffsets; set => Set(ref _additionalOpeningOffsets, value); }

        public PartCornerConnectionSettings LConnectionSettings { get => _lConnectionSettings; set => Set(ref _lConnectionSettings, value); }

        public PartCornerConnectionSettings VConnectionSettings { get => _vConnectionSettings; set => Set(ref _vConnectionSettings, value); }

        public TConnectionSet TConnectionSettings { get => _tConnectionSettings; set => Set(ref _tConnectionSettings, value); }

        public PartFreeEndConnectionSettings FreeEndConnectionSettings { get => _freeEndConnectionSettings; set => Set(ref _freeEndConnectionSettings, value); }

        public CncNailingSettings CncNailingSettings { get => _cncNailingSettings; set => Set(ref _cncNailingSettings, value); }

        /// <summary>
        /// Captions are not saved, so they are set after loading.
        /// </summary>
        public void InitDisplayAttributes()
        {
            SheatingDimensionSettings.InitDisplayAttributes(true);
            LConnectionSettings.InitDisplayAttributes(false);
            VConnectionSettings.InitDisplayAttributes(true);
            TConnectionSettings.InitDisplayAttributes();
            FreeEndConnectionSettings.InitDisplayAttributes();
        }

        protected override string GetDefaultPath()
        {
            return GLOBAL_PARAMETERS.GetSplitPartsConfigPath();
        }
    }
}
