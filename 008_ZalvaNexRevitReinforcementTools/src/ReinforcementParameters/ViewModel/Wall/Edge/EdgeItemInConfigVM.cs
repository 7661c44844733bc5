/*
 * Extends the shared bar-item view model with an edge bar's anchorage length and L-shape leg
 * length, both read and written directly on the wrapped model's fields.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    /// <summary>
    /// Wraps a EdgeItemInConfig; every property casts Model to that type.
    /// </summary>
    public class EdgeItemInConfigVM : BarItemInConfigBaseVM
    {
        public EdgeItemInConfigVM(EdgeItemInConfig model, OwnerProperty owner) : base(model, owner)
        {
        }

        public double AnchorageLength
        {
            // The cast matches because the constructor only takes an edge item; the value goes
            // straight into the model field.
            get => ((EdgeItemInConfig) Model).AnchorageLength;
            set => SetProperty(ref ((EdgeItemInConfig) Model).AnchorageLength, value);
        }

        public double LShapeLegLength
        {
            get => ((EdgeItemInConfig) Model).LShapeLegLength;
            set => SetProperty(ref ((EdgeItemInConfig) Model).LShapeLegLength, value);
        }
    }
}
