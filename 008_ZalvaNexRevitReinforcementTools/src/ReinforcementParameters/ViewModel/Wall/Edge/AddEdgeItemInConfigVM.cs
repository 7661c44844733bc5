/*
 * Extends the shared bar-item view model with the additional edge bar's shape, its wall edge and a
 * search distance range, each read and written straight on the wrapped model's fields.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    /// <summary>
    /// Wraps a AddEdgeItemInConfig; every property casts Model to that type.
    /// </summary>
    public class AddEdgeItemInConfigVM : BarItemInConfigBaseVM
    {
        public AddEdgeItemInConfigVM(AddEdgeItemInConfig model, OwnerProperty owner) : base(model, owner)
        {
        }

        /// <summary>
        /// Every property here casts Model to the additional-edge item type; the constructor only
        /// accepts that type, so the cast matches.
        /// </summary>
        public BarShape BarShape
        {
            get => ((AddEdgeItemInConfig) Model).BarShape;
            set => SetProperty(ref ((AddEdgeItemInConfig) Model).BarShape, value);
        }

        public PositionName WallEdge
        {
            get => ((AddEdgeItemInConfig) Model).WallEdge;
            set => SetProperty(ref ((AddEdgeItemInConfig) Model).WallEdge, value);
        }

        /// <summary>
        /// The minimum and maximum are stored in separate fields; setting one never changes the
        /// other.
        /// </summary>
        public double MinSearchDist
        {
            get => ((AddEdgeItemInConfig) Model).MinSearchDist;
            set => SetProperty(ref ((AddEdgeItemInConfig) Model).MinSearchDist, value);
        }

        public double MaxSearchDist
        {
            get => ((AddEdgeItemInConfig) Model).MaxSearchDist;
            set => SetProperty(ref ((AddEdgeItemInConfig) Model).MaxSearchDist, value);
        }
    }
}
