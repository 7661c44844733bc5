using Autodesk.Revit.DB.Structure;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup
{
    /// <summary>
    /// Bar type of U-stirrups, which are stirrup and tie bars.
    /// </summary>
    public class UStirrupBarVM : RebarBarVM
    {
        public UStirrupBarVM(PersistModel rebarBarType, OwnerProperty owner) : base(rebarBarType, owner)
        {
        }

        public RebarStyle RebarStyle => RebarStyle.StirrupTie;
    }
}
