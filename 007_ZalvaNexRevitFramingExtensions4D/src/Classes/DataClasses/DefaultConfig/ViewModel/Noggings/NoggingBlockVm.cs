using Autodesk.Revit.DB;
using Prism.Events;
using ZalvaNex.Repository.Filter;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.InputForms.ViewModel;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Mark;
using ZalvaNex.Revit.FramingExtensions4D.Forms.RP;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// The tab of one nogging block; Index counts the blocks of a tree node from 0.
    /// </summary>
    public class NoggingBlockVm : IRuleParameterExtendedProvider
    {
        public NoggingBlockVm()
        {
        }

        /// <summary>
        /// The slots that a horizontal additional block leaves empty (null) belong to the other
        /// kinds of nogging and are not kept here.
        /// </summary>
        public NoggingBlockVm(object level, object levelBlocks, NoggingBlock block, bool extendEndsEnabled, StudType studType,
            Config.ConfigurationType configurationType, bool multipleNoggingsModel, TypesFilter typesFilter, Document doc,
            TypeOfNogging typeOfNogging, IEventAggregator eventAggregator, object elementBefore, HorAdditionalElementVM horAdditionalElement,
            object elementAfter)
        {
            Block = block;
            StudsType = studType;
            ConfigurationType = configurationType;
            MultipleNoggingsModel = multipleNoggingsModel;
            TypeOfNogging = typeOfNogging;
            HorAdditionalElement = horAdditionalElement;
        }

        public NoggingBlock Block { get; }

        public Config.ConfigurationType ConfigurationType { get; }

        /// <summary>The block models a set of repeated noggings, not a single piece.</summary>
        public bool MultipleNoggingsModel { get; }

        public TypeOfNogging TypeOfNogging { get; }

        public HorAdditionalElementVM HorAdditionalElement { get; }

        public string TAG { get; set; }

        public string DisplayName { get; set; }

        public string GroupName { get; set; }

        public StudType StudsType { get; set; } = StudType.Nogging;

        public int Index { get; set; }

        /// <summary>
        /// The caption suffix of a block: " 1" for the first (index 0), " 2" for the second, ...
        /// </summary>
        public string GetIndexString()
        {
            return " " + (Index + 1);
        }
    }
}
