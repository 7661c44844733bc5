using System.Collections.Generic;
using ZalvaNex.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using ZalvaNex.GeometryAnalyzer.Models;

namespace ZalvaNex.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts
{
    /// <summary>
    /// Collects the cuts that may apply to an element before its cuts are parsed.
    /// </summary>
    public interface ICutsPrecollector
    {
        List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur);
    }
}
