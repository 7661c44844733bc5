using ZalvaNex.Revit.FramingExtensions4D.Classes.Mark;
using ZalvaNex.Revit.FramingExtensions4D.Forms.RP;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// The tab of one nogging block; Index counts the blocks of a tree node from 0.
    /// </summary>
    public class NoggingBlockVm : IRuleParameterExtendedProvider
    {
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
