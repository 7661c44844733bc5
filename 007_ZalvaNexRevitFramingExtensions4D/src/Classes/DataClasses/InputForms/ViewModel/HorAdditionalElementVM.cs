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
            Settings = settings;
            TypesFilter = typesFilter;
            EnableFormulasForWoodElements = enableFormulasForWoodElements;
            ConfigurationType = configurationType;
            Frame = frame;
        }

        public AdditionalElementCreateData Settings { get; }

        public TypesFilter TypesFilter { get; }

        public bool EnableFormulasForWoodElements { get; }

        public Config.ConfigurationType ConfigurationType { get; }

        public TotalFrame Frame { get; }
    }
}
