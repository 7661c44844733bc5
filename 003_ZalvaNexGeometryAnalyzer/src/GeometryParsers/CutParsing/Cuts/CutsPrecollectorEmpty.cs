/*
 * Implements the cut precollector contract without reading any geometry, and returns whatever list
 * is held in Cuts, which starts empty.
 */
using System.Collections.Generic;
using ZalvaNex.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using ZalvaNex.GeometryAnalyzer.Models;

namespace ZalvaNex.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts
{
    public class CutsPrecollectorEmpty: ICutsPrecollector
    {
        public List<CutInfo> Cuts { get; set; } = new();
        public List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur)
        {
            // Both arguments are ignored; the same list instance is returned, so changes made to
            // the result also appear in Cuts.
            return Cuts;
        }

    }
}
