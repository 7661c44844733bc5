using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    /// <summary>
    /// Dimensioning settings of the Smart Assemblies (shop drawing) dialog, whose tabs draw their
    /// pictures from them.
    /// </summary>
    public class SmartAssembliesSettingsVM : INotifyPropertyChanged
    {
        private DimensionPositioningRules _positioningRule;
        private bool _joinOpeningsInOneLine;
        private bool _joinStandartCuts;
        private bool _joinStandartAndNonStandartCuts;
        private double _cutIsOpeningIfBiggerThen;
        private bool _hostedOnlyTotalDimensionSteel;
        private bool _hostedOnlyTotalDimensionConrete;
        private bool _hostedLinesInGeometryArePrioritySteel;

        private VisibilityVM _visibilitySteelDetails;
        private VisibilityVM _visibilityConcreteDetails;
        private SplitOnEqualitySettings _hostedSteelSplitOnEquality;
        private SplitOnEqualitySettings _hostedConcreteSplitOnEquality;
        private SplitOnEqualitySettings _mainElementSplitOnEquality;
        private SplitOnEqualitySettings _rebarsSplitOnEquality;

        public SmartAssembliesSettingsVM()
        {
            VisibilitySteelDetails = new VisibilityVM();
            VisibilityConcreteDetails = new VisibilityVM();
            HostedSteelSplitOnEquality = new SplitOnEqualitySettings();
            HostedConcreteSplitOnEquality = new SplitOnEqualitySettings();
            MainElementSplitOnEquality = new SplitOnEqualitySettings();
            RebarsSplitOnEquality = new SplitOnEqualitySettings();
        }

        /// <summary>
        /// A view flag that changes keeps the flag rules of VisibilityVM and is told on as a change
        /// of this settings object, as the changes of the split settings are.
        /// </summary>
        public VisibilityVM VisibilitySteelDetails { get => _visibilitySteelDetails; set => SetPart(ref _visibilitySteelDetails, value); }

        public VisibilityVM VisibilityConcreteDetails { get => _visibilityConcreteDetails; set => SetPart(ref _visibilityConcreteDetails, value); }

        public SplitOnEqualitySettings HostedSteelSplitOnEquality { get => _hostedSteelSplitOnEquality; set => SetPart(ref _hostedSteelSplitOnEquality, value); }

        public SplitOnEqualitySettings HostedConcreteSplitOnEquality { get => _hostedConcreteSplitOnEquality; set => SetPart(ref _hostedConcreteSplitOnEquality, value); }

        public SplitOnEqualitySettings MainElementSplitOnEquality { get => _mainElementSplitOnEquality; set => SetPart(ref _mainElementSplitOnEquality, value); }

        public SplitOnEqualitySettings RebarsSplitOnEquality { get => _rebarsSplitOnEquality; set => SetPart(ref _rebarsSplitOnEquality, value); }

        public SmartAssembliesAdditionalOpeningSettings AdditionalOpeningSettings { get; set; } = new SmartAssembliesAdditionalOpeningSettings();

        public StandardAndNonStandardCutsAdditionalSettings CutsAdditionalSettings { get; set; } = new StandardAndNonStandardCutsAdditionalSettings();

        /// <summary>
        /// Turning to TopLeftBottomRight switches the horizontal and vertical dimensions of
        /// openings and cuts on again.
        /// </summary>
        public DimensionPositioningRules PositioningRule
        {
            get => _positioningRule;
            set
            {
                if (Set(ref _positioningRule, value) && value == DimensionPositioningRules.TopLeftBottomRight)
                {
                    AdditionalOpeningSettings.PositioningRuleChangedToTopLeftBottomRight();
                    CutsAdditionalSettings.PositioningRuleChangedToTopLeftBottomRight();
                }
            }
        }

        public bool JoinOpeningsInOneLine { get => _joinOpeningsInOneLine; set => Set(ref _joinOpeningsInOneLine, value); }

        public bool JoinStandartCuts { get => _joinStandartCuts; set => Set(ref _joinStandartCuts, value); }

        public bool JoinStandartAndNonStandartCuts { get => _joinStandartAndNonStandartCuts; set => Set(ref _joinStandartAndNonStandartCuts, value); }

        public double CutIsOpeningIfBiggerThen { get => _cutIsOpeningIfBiggerThen; set => Set(ref _cutIsOpeningIfBiggerThen, value); }

        public bool HostedOnlyTotalDimensionSteel { get => _hostedOnlyTotalDimensionSteel; set => Set(ref _hostedOnlyTotalDimensionSteel, value); }

        public bool HostedOnlyTotalDimensionConrete { get => _hostedOnlyTotalDimensionConrete; set => Set(ref _hostedOnlyTotalDimensionConrete, value); }

        public bool HostedLinesInGeometryArePrioritySteel { get => _hostedLinesInGeometryArePrioritySteel; set => Set(ref _hostedLinesInGeometryArePrioritySteel, value); }

        public event PropertyChangedEventHandler PropertyChanged;

        private void SetPart<T>(ref T field, T value, [CallerMemberName] string name = null) where T : class, INotifyPropertyChanged
        {
            if (field != null)
            {
                field.PropertyChanged -= OnPartChanged;
                if (field is VisibilityVM old)
                {
                    old.PropertyChanged -= old.SettingsChangeed;
                }
            }
            field = value;
            if (field is VisibilityVM visibility)
            {
                visibility.PropertyChanged += visibility.SettingsChangeed;
            }
            if (field != null)
            {
                field.PropertyChanged += OnPartChanged;
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private void OnPartChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }

        private bool Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (Equals(field, value))
            {
                return false;
            }
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            return true;
        }
    }
}
