using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Additional;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Additional
{
    /// <summary>
    /// Wraps a AdditionalBarItemInConfig; every property casts Model to that type.
    /// </summary>
    public class AdditionalBarItemInConfigVM : BarItemInConfigBaseVM
    {
        public AdditionalBarItemInConfigVM(AdditionalBarItemInConfig model, OwnerProperty owner) : base(model, owner)
        {
        }
    }
}
