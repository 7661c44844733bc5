using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.DataCollectors
{
    /// <summary>
    /// Reads element types other than the reinforcement's own into the choices of OptionProvider.
    /// </summary>
    public static class ElementTypesCollector
    {
        /// <summary>
        /// The corbel family types: the family types whose family is named a corbel.
        /// </summary>
        public static List<PersistModel> GetCorbelTypes(Document doc)
        {
            return OptionProvider.CorbelTypes = RebarBarCollector.GetTypes<FamilySymbol>(doc,
                x => x.FamilyName.IndexOf("Corbel", StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
