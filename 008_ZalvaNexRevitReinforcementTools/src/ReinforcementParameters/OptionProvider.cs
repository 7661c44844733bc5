using System.Collections.Generic;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters
{
    /// <summary>
    /// The choices of the settings windows, as the collectors last read them from the document.
    /// </summary>
    public static class OptionProvider
    {
        public static List<PersistModel> RebarBarTypes { get; set; } = new List<PersistModel>();

        public static List<PersistModel> StandardHookTypes { get; set; } = new List<PersistModel>();

        public static List<PersistModel> StirrupTieHookTypes { get; set; } = new List<PersistModel>();

        public static List<PersistModel> Partitions { get; set; } = new List<PersistModel>();

        public static List<PersistModel> Couplers { get; set; } = new List<PersistModel>();

        public static List<PersistModel> FabricSheetTypes { get; set; } = new List<PersistModel>();

        public static List<PersistModel> FabricAreaTypes { get; set; } = new List<PersistModel>();

        public static List<PersistModel> Covers { get; set; } = new List<PersistModel>();

        public static List<PersistModel> CorbelTypes { get; set; } = new List<PersistModel>();

        public static List<PersistModel> GetRebarBarTypes()
        {
            return RebarBarTypes;
        }

        /// <summary>
        /// Whether the saved type is not among the choices, so that the window will reset it.
        /// </summary>
        public static bool IsMissing(List<PersistModel> choices, PersistModel saved)
        {
            return saved == null || !choices.Exists(x => x.Id == saved.Id);
        }
    }
}
