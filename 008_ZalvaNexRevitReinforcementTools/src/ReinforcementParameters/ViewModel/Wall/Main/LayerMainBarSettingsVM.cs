/*
 * Wraps the main bar settings of one wall face and splits them into a vertical and a horizontal
 * MainBarSettingsVM, each built from its own part of the model.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Main
{
    /// <summary>
    /// Main bars of one face of the wall.
    /// </summary>
    public class LayerMainBarSettingsVM : ModelWrapperSimple<LayerMainBarSettings>
    {
        /// <summary>
        /// The two owners come from the caller, so this class serves both the external and the
        /// internal face, and each direction gets its own owner tag.
        /// </summary>
        public LayerMainBarSettingsVM(LayerMainBarSettings model, OwnerProperty verticalOwner, OwnerProperty horizontalOwner) : base(model)
        {
            VerticalBarSettings = new MainBarSettingsVM(model.VerticalBarSettings, verticalOwner);
            HorizontalBarSettings = new MainBarSettingsVM(model.HorizontalBarSettings, horizontalOwner);
        }

        public MainBarSettingsVM VerticalBarSettings { get; }

        public MainBarSettingsVM HorizontalBarSettings { get; }
    }
}
