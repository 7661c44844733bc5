using ZalvaNex.Repository.Filter;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.FramingElements;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.InputForms.ViewModel
{
    /// <summary>
    /// The editor of a horizontal additional element of a frame.
    /// </summary>
    public class HorAdditionalElementVM
    {
        public FormShowReason showReason;

        public HorAdditionalElementVM(AdditionalElementCreateData settings, TypesFilter typesFilter, bool enableFormulasForWoodElements,
            Config.ConfigurationType configurationType, TotalFrame frame)
        {
            EnableFormulasForWoodElements = enableFormulasForWoodElements;
            Frame = frame;
        }

        public bool EnableFormulasForWoodElements { get; }

        public TotalFrame Frame { get; }
    }
}
