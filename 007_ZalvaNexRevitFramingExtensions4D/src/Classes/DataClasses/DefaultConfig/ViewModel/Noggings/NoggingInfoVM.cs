using ZalvaNex.Revit.FramingExtensions4D.Classes.Mark;
using ZalvaNex.Revit.FramingExtensions4D.Forms.RP;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// The tab of one nogging level; Index counts the levels from 0.
    /// </summary>
    public class NoggingInfoVM : IRuleParameterExtendedProvider
    {
        private static readonly string[] RomanNumbers = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X" };

        public string TAG { get; set; }

        public string DisplayName { get; set; }

        public string GroupName { get; set; }

        public StudType StudsType { get; set; } = StudType.NoggingStud;

        public int Index { get; set; }

        /// <summary>
        /// The caption suffix of a level: " I" for the first (index 0), " II" for the second, ...
        /// </summary>
        public string GetRomanNumberFromIndex(int index)
        {
            return " " + (index >= 0 && index < RomanNumbers.Length ? RomanNumbers[index] : (index + 1).ToString());
        }
    }
}
