using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.WPFStyles.Base;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common
{
    /// <summary>
    /// The bar type of a group of bars that is not a list of items (main bars, U-stirrups).
    /// </summary>
    public class RebarBarVM : BindableBase, IRebarBarType
    {
        public RebarBarVM(PersistModel rebarBarType, OwnerProperty owner)
        {
            RebarBarType = rebarBarType;
            Owner = owner;
        }

        public OwnerProperty Owner { get; }

        public bool IsRebarReset => OptionProvider.IsMissing(OptionProvider.RebarBarTypes, RebarBarType);

        public PersistModel RebarBarType { get; }
    }
}
