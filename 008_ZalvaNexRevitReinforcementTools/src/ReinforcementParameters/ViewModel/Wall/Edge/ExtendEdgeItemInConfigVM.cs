/*
 * Extends the shared bar-item view model with an extension choice, a wall edge and a search
 * distance range, all read and written directly on the wrapped model's fields.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    /// <summary>
    /// Wraps a ExtendEdgeItemInConfig; every property casts Model to that type.
    /// </summary>
    public class ExtendEdgeItemInConfigVM : BarItemInConfigBaseVM
    {
        public ExtendEdgeItemInConfigVM(ExtendEdgeItemInConfig model, OwnerProperty owner) : base(model, owner)
        {
        }

        /// <summary>
        /// All four properties cast Model to the extend-edge item type, which matches because the
        /// constructor takes only that type.
        /// </summary>
        public ExtensionName Extension
        {
            get => ((ExtendEdgeItemInConfig) Model).Extension;
            set => SetProperty(ref ((ExtendEdgeItemInConfig) Model).Extension, value);
        }

        public PositionName WallEdge
        {
            get => ((ExtendEdgeItemInConfig) Model).WallEdge;
            set => SetProperty(ref ((ExtendEdgeItemInConfig) Model).WallEdge, value);
        }

        /// <summary>
        /// The minimum and maximum are stored in separate fields; setting one never changes the
        /// other.
        /// </summary>
        public double MinSearchDist
        {
            get => ((ExtendEdgeItemInConfig) Model).MinSearchDist;
            set => SetProperty(ref ((ExtendEdgeItemInConfig) Model).MinSearchDist, value);
        }

        public double MaxSearchDist
        {
            get => ((ExtendEdgeItemInConfig) Model).MaxSearchDist;
            set => SetProperty(ref ((ExtendEdgeItemInConfig) Model).MaxSearchDist, value);
        }
    }
}
