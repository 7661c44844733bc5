/*
 * Presents one bar item of a settings list to the UI, reading and writing the wrapped model's
 * fields directly, so an edit lands in the configuration object at once with no copy-back step. A
 * UI-only selection flag lets the list editor find the selected row, and IsRebarReset checks the
 * saved bar type against the choices last read from the document.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common
{
    /// <summary>
    /// One row of bars in a settings list: the fields every bar item has, the bars it belongs to,
    /// and whether the list shows it selected.
    /// </summary>
    public class BarItemInConfigBaseVM : ModelWrapperSimple<BarItemInConfigBase>, IRebarBarType
    {
        /// <summary>
        /// Kept only in this view model and not in the model, so selection is lost whenever the
        /// list editor rebuilds its rows.
        /// </summary>
        private bool _isSelectedInUi;

        public BarItemInConfigBaseVM(BarItemInConfigBase model, OwnerProperty owner) : base(model)
        {
            Owner = owner;
        }

        public OwnerProperty Owner { get; }

        /// <summary>
        /// True when the saved type is null or its Id is absent from OptionProvider.RebarBarTypes;
        /// e.g. a saved Id "-1" with no "-1" in the list gives true.
        /// </summary>
        public virtual bool IsRebarReset => OptionProvider.IsMissing(OptionProvider.RebarBarTypes, Model.RebarBarType);

        public bool IsSelectedInUi
        {
            get => _isSelectedInUi;
            set => SetProperty(ref _isSelectedInUi, value);
        }

        public int Count
        {
            get => Model.Count;
            // SetProperty takes the model's field by reference, so the new value is stored in the
            // model itself.
            set => SetProperty(ref Model.Count, value);
        }

        public PersistModel RebarBarType
        {
            get => Model.RebarBarType;
            set => SetProperty(ref Model.RebarBarType, value);
        }

        public LayerSideName LayerSide
        {
            get => Model.LayerSide;
            set => SetProperty(ref Model.LayerSide, value);
        }

        public double EdgeCover
        {
            get => Model.EdgeCover;
            set => SetProperty(ref Model.EdgeCover, value);
        }

        public double ExteriorCover
        {
            get => Model.ExteriorCover;
            set => SetProperty(ref Model.ExteriorCover, value);
        }

        public double InteriorCover
        {
            get => Model.InteriorCover;
            set => SetProperty(ref Model.InteriorCover, value);
        }

        public double EndCover
        {
            get => Model.EndCover;
            set => SetProperty(ref Model.EndCover, value);
        }
    }
}
