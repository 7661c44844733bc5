using System.Windows;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common
{
    /// <summary>
    /// Settings shared by the wall tools; a window that edits covers shows the minimal cover.
    /// </summary>
    public class CommonSettingsVM : ModelWrapperSimple<CommonSettings>
    {
        private Visibility _minCoverVisibility = Visibility.Collapsed;

        public CommonSettingsVM(CommonSettings model) : base(model)
        {
        }

        public Visibility MinCoverVisibility
        {
            get => _minCoverVisibility;
            set => SetProperty(ref _minCoverVisibility, value);
        }
    }
}
