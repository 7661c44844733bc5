/*
 * Wraps an L-connection settings model for binding by giving each of its four sides (outer and
 * inner, for L and for B) its own OneSideLConnectionSettingsVM. Each side view model gets the
 * matching part of the model and the OwnerProperty tag of the same name, so every side knows which
 * one it edits.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Connections;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Connections
{
    public class LConnectionSettingsVM : ModelWrapperSimple<MultipleLConnectionSettings<LConnectionItemInConfig>>
    {
        #region Public Properties
        public OneSideLConnectionSettingsVM LOuter { get; set; }
        public OneSideLConnectionSettingsVM BOuter { get; set; }
        public OneSideLConnectionSettingsVM LInner { get; set; }
        public OneSideLConnectionSettingsVM BInner { get; set; }
        #endregion
        
        /// <summary>
        /// The four side wrappers are built only here, from the model passed in; if the model's
        /// side objects are later replaced, these properties still hold wrappers of the old ones.
        /// </summary>
        public LConnectionSettingsVM(MultipleLConnectionSettings<LConnectionItemInConfig> model) : base(model)
        {
            LOuter = new OneSideLConnectionSettingsVM(
                model.LOuter, OwnerProperty.LOuter);
            BOuter = new OneSideLConnectionSettingsVM(
                model.BOuter, OwnerProperty.BOuter);
            LInner = new OneSideLConnectionSettingsVM(
                model.LInner, OwnerProperty.LInner);
            BInner = new OneSideLConnectionSettingsVM(
                model.BInner, OwnerProperty.BInner);
        }
    }
}
