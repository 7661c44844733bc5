/*
 * Wraps the perimeter edge-bar settings for binding by exposing the model's single side as a
 * OneSideEdgeSettingsVM tagged with OwnerProperty.PerimeterEdge, built once in the constructor;
 * the public setter lets a caller swap that wrapper without changing the model.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    public class PerimeterEdgeSettingsVM : ModelWrapperSimple<SingleSideSettings<EdgeItemInConfig>>
    {
        #region Public Properties
        public OneSideEdgeSettingsVM SideSettings { get; set; }
        #endregion
        
        
        public PerimeterEdgeSettingsVM(SingleSideSettings<EdgeItemInConfig> model) : base(model)
        {
            SideSettings = new OneSideEdgeSettingsVM(
                model.SideSettings, OwnerProperty.PerimeterEdge);    
        }
    }
}
