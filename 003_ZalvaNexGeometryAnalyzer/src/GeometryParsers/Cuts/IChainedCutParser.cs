/*
 * Declares one link of a cut parser chain. Each link pairs a condition on an element and its cut
 * information with an ICutParser, and holds a Next link of the same type so links can be strung
 * together. Calculate returns the cuts for a beam.
 */
using ZalvaNex.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using ZalvaNex.GeometryAnalyzer.GeometryParsers.CutParsing.CutTypes;
using ZalvaNex.GeometryAnalyzer.Models;
using System;
using System.Collections.Generic;

namespace ZalvaNex.GeometryAnalyzer.GeometryParsers.Cuts
{
    /// <summary>
    /// The interface fixes no order for checking Predicate, calling CutParser or moving to Next;
    /// implementations decide that.
    /// </summary>
    public interface IChainedCutParser
    {
        /// <summary>
        /// 切断条件
        /// </summary>
        Func<IParsedElement, CutInfo, bool> Predicate { get; set; }

        /// <summary>
        /// 次の試行
        /// </summary>
        IChainedCutParser Next { get; set; }

        /// <summary>
        /// 切断パーサー
        /// </summary>
        ICutParser CutParser { get; set; }

        /// <summary>
        /// ビーム加工情報を算出する
        /// </summary>
        /// <param name="beam">ビーム</param>
        /// <param name="cutInfo">切断情報</param>
        /// <returns></returns>
        List<ICut> Calculate(IParsedElement beam, CutInfo cutInfo);
    }
}
