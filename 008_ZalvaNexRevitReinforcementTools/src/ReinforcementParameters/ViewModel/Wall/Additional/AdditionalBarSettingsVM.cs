/*
 * Presents the wall's additional bars as one editable list; the model's single side settings are
 * wrapped once, at construction, in a list editor.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Additional;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Additional
{
    /// <summary>
    /// Additional bars of a wall.
    /// </summary>
    public class AdditionalBarSettingsVM : ModelWrapperSimple<SingleSideSettings<AdditionalBarItemInConfig>>
    {
        public OneSideAdditionalBarSettingsVM SideSettings { get; set; }

        public AdditionalBarSettingsVM(SingleSideSettings<AdditionalBarItemInConfig> model) : base(model)
        {
            // The owner tag AdditionalBar is fixed here and is handed to every row the list editor
            // creates.
            SideSettings = new OneSideAdditionalBarSettingsVM(model.SideSettings, OwnerProperty.AdditionalBar);
        }
    }
}
