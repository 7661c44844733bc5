/*
 * Turns the document's rebar types and its bars' partition values into PersistModel choice lists.
 * Each public method runs one FilteredElementCollector query and stores the list in its
 * OptionProvider property, replacing the earlier one. It then returns that same list instance.
 * Type lists go through GetTypes, which sorts them by name and keys each entry by its element id
 * as text; WithNone then puts a leading None entry on the hook and coupler lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.DataCollectors
{
    /// <summary>
    /// Reads the document's bar, hook, fabric and cover types and partitions into the choices of
    /// OptionProvider, sorted by name; hook lists begin with "None" (id "-1").
    /// </summary>
    public static class RebarBarCollector
    {
        public static List<PersistModel> GetRebarBarTypes(Document doc)
        {
            return OptionProvider.RebarBarTypes = GetTypes<RebarBarType>(doc, x => true);
        }

        public static List<PersistModel> GetRebarStandardHookTypes(Document doc)
        {
            // Only hooks of Standard style go here and only StirrupTie hooks go into the other
            // list, so a hook type lands in at most one of the two.
            return OptionProvider.StandardHookTypes = WithNone(GetTypes<RebarHookType>(doc, x => x.Style == RebarStyle.Standard));
        }

        public static List<PersistModel> GetRebarStirrupTieHookTypes(Document doc)
        {
            return OptionProvider.StirrupTieHookTypes = WithNone(GetTypes<RebarHookType>(doc, x => x.Style == RebarStyle.StirrupTie));
        }

        /// <summary>
        /// The partitions the document's bars are put in.
        /// </summary>
        public static List<PersistModel> GetRebarPartitions(Document doc)
        {
            // The text comes from each bar's "Partition" parameter. Missing or empty values are
            // skipped and duplicates collapse. The text serves as both Id and Name, so bars with
            // "P1", "", "P1" and "A" give A and P1.
            return OptionProvider.Partitions = new FilteredElementCollector(doc).OfClass(typeof(Rebar))
                .Select(x => x.LookupParameter("Partition")?.AsString())
                .Where(x => !string.IsNullOrEmpty(x)).Distinct().OrderBy(x => x)
                .Select(x => new PersistModel { Id = x, Name = x }).ToList();
        }

        /// <summary>
        /// The coupler family types: the family types whose family is named a coupler.
        /// </summary>
        public static List<PersistModel> GetRebarCouplers(Document doc)
        {
            // The family name is matched as a case-insensitive substring, so "rebar coupler"
            // qualifies. Unlike the corbel list, this list starts with None.
            return OptionProvider.Couplers = WithNone(GetTypes<FamilySymbol>(doc,
                x => x.FamilyName.IndexOf("Coupler", StringComparison.OrdinalIgnoreCase) >= 0));
        }

        public static List<PersistModel> GetFabricSheetTypes(Document doc)
        {
            return OptionProvider.FabricSheetTypes = GetTypes<FabricSheetType>(doc, x => true);
        }

        public static List<PersistModel> GetFabricAreaTypes(Document doc)
        {
            return OptionProvider.FabricAreaTypes = GetTypes<FabricAreaType>(doc, x => true);
        }

        public static List<PersistModel> GetRebarCovers(Document doc)
        {
            return OptionProvider.Covers = GetTypes<RebarCoverType>(doc, x => true);
        }

        internal static List<PersistModel> GetTypes<T>(Document doc, Func<T, bool> filter) where T : Element
        {
            return new FilteredElementCollector(doc).OfClass(typeof(T)).OfType<T>().Where(filter)
                .OrderBy(x => x.Name)
                .Select(x => new PersistModel { Id = x.Id.IntegerValue.ToString(), Name = x.Name }).ToList();
        }

        private static List<PersistModel> WithNone(List<PersistModel> types)
        {
            // None is inserted after sorting, so it stays first whatever the type names are. The
            // list passed in is changed and returned.
            types.Insert(0, new PersistModel { Id = "-1", Name = Localization.GetString("labelNone", "None") });
            return types;
        }
    }
}
