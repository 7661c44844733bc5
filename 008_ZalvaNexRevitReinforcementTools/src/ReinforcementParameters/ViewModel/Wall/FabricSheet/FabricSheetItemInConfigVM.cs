using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.FabricSheet;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.FabricSheet
{
    /// <summary>
    /// Wraps a FabricSheetItemInConfig; every property casts Model to that type.
    /// </summary>
    public class FabricSheetItemInConfigVM : BarItemInConfigBaseVM
    {
        public FabricSheetItemInConfigVM(FabricSheetItemInConfig model, OwnerProperty owner) : base(model, owner)
        {
        }

        /// <summary>
        /// The item's type is a fabric sheet type, so it is looked for among those.
        /// </summary>
        public override bool IsRebarReset => OptionProvider.IsMissing(OptionProvider.FabricSheetTypes, Model.RebarBarType);
    }
}
