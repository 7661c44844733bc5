/*
 * Wraps a wall edge-reinforcement configuration for binding by building, once in the constructor,
 * a view model for each of its four groups: opening, perimeter, additional and door settings.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    public class WallEdgeReinforcementConfigurationVM : ModelWrapperSimple<WallEdgeReinforcementConfiguration>
    {
        #region Public Properties
        public OpeningEdgeSettingsVM OpeningSettings { get; set; }
        public PerimeterEdgeSettingsVM PerimeterSettings { get; set; }
        public AddEdgeSettingsVM AdditionalSettings { get; set; }
        public ExtendEdgeSettingsVM DoorSettings { get; set; }
        #endregion
        
        /// <summary>
        /// The door group is wrapped by ExtendEdgeSettingsVM, while the other three each get a
        /// wrapper of their own type; all four take their part of the model passed in.
        /// </summary>
        public WallEdgeReinforcementConfigurationVM(WallEdgeReinforcementConfiguration model) 
            : base(model)
        {
            OpeningSettings = new OpeningEdgeSettingsVM(model.OpeningSettings);
            PerimeterSettings = new PerimeterEdgeSettingsVM(model.PerimeterSettings);
            AdditionalSettings = new AddEdgeSettingsVM(model.AdditionalSettings);
            DoorSettings = new ExtendEdgeSettingsVM(model.DoorSettings);
        }
    }
}
