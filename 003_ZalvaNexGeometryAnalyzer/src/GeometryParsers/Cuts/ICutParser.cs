/*
 * Declares the single step that turns a parsed element and its cut information into a list of
 * cuts; IChainedCutParser links hold one in CutParser.
 */
using ZalvaNex.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using ZalvaNex.GeometryAnalyzer.GeometryParsers.CutParsing.CutTypes;
using ZalvaNex.GeometryAnalyzer.Models;
using System.Collections.Generic;

namespace ZalvaNex.GeometryAnalyzer.GeometryParsers.Cuts
{
    public interface ICutParser
    {
        /// <summary>
        /// ビーム加工情報を算出する
        /// </summary>
        /// <param name="element">ビーム</param>
        /// <param name="cutInfo">切断情報</param>
        /// <returns></returns>
        List<ICut> Calculate(IParsedElement element, CutInfo cutInfo);
    }
}
