/*
 * Adds the row position of an L-connection bar item to the shared bar-item view model.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Connections;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Connections
{
    /// <summary>
    /// Wraps a LConnectionItemInConfig; every property casts Model to that type.
    /// </summary>
    public class LConnectionItemInConfigVM : BarItemInConfigBaseVM
    {
        public LConnectionItemInConfigVM(LConnectionItemInConfig model, OwnerProperty owner) : base(model, owner)
        {
        }

        public RowPosition RowPos
        {
            get => ((LConnectionItemInConfig) Model).RowPos;
            // The constructor only accepts an L-connection item, so this cast matches the wrapped
            // model, and the value goes straight into its field.
            set => SetProperty(ref ((LConnectionItemInConfig) Model).RowPos, value);
        }
    }
}
