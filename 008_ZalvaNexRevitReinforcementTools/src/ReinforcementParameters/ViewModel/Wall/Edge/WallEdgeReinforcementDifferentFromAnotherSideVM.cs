/*
 * Exposes the edge-reinforcement model's two flags, NotAsTop and NotAsLeft, as bindable
 * properties.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    public class WallEdgeReinforcementDifferentFromAnotherSideVM : ModelWrapperSimple<WallEdgeReinforcementDifferentFromAnotherSide>
    {
        #region Public Properties
        /// <summary>
        /// Each flag passes the model's field to SetProperty by ref, so a change is written into
        /// the model itself with no separate copy step.
        /// </summary>
        public bool NotAsTop
        {
            get => Model.NotAsTop;
            set => SetProperty(ref Model.NotAsTop, value);
        }

        public bool NotAsLeft
        {
            get => Model.NotAsLeft;
            set => SetProperty(ref Model.NotAsLeft, value);
        }
        #endregion

        public WallEdgeReinforcementDifferentFromAnotherSideVM(
            WallEdgeReinforcementDifferentFromAnotherSide model) 
            : base(model)
        {
        }
    }
}
