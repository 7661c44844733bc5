/*
 * Wraps the perimeter U-stirrup settings of a wall as two OneSideUStirrupSettingsVM: one for the
 * stirrups at the ends of the vertical main bars and one for those at the ends of the horizontal
 * bars.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup
{
    /// <summary>
    /// U/O-stirrups at the ends of the vertical and the horizontal main bars.
    /// </summary>
    public class PerimeterUStirrupSettingsVM : ModelWrapperSimple<PerimeterUStirrupSettings>
    {
        public PerimeterUStirrupSettingsVM(PerimeterUStirrupSettings model) : base(model)
        {
            // Vertical and horizontal get distinct owners, so their bar types carry different tags
            // even though both use the same view model class.
            VerticalPerimeterUStirrupSettings = new OneSideUStirrupSettingsVM(model.VerticalPerimeterUStirrupSettings, OwnerProperty.VerticalPerimeterUStirrup);
            HorizontalPerimeterUStirrupSettings = new OneSideUStirrupSettingsVM(model.HorizontalPerimeterUStirrupSettings, OwnerProperty.HorizontalPerimeterUStirrup);
        }

        public OneSideUStirrupSettingsVM VerticalPerimeterUStirrupSettings { get; }
        public OneSideUStirrupSettingsVM HorizontalPerimeterUStirrupSettings { get; }
    }
}
