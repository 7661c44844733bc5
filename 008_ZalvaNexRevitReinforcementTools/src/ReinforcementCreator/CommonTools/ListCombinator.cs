using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools
{
    public static class ListCombinator
    {
        /// <summary>The bars of all openings in one list, opening after opening.</summary>
        public static List<List<Curve>> GetOpenCurvesToSingleList(List<List<List<Curve>>> curvesByOpening)
        {
            return curvesByOpening.SelectMany(bars => bars).ToList();
        }
    }
}
