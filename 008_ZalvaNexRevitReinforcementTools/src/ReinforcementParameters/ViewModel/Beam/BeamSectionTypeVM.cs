using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.WPFStyles.Base;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Beam
{
    /// <summary>
    /// The section shape picked in the section picker.
    /// </summary>
    public class BeamSectionTypeVM : BindableBase
    {
        private SectionShape _bType;

        public SectionShape BType
        {
            get => _bType;
            set => SetProperty(ref _bType, value);
        }
    }
}
