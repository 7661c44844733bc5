using ZalvaNex.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using ZalvaNex.GeometryAnalyzer.GeometryParsers.CutParsing.CutTypes;
using ZalvaNex.GeometryAnalyzer.Models;
using ZalvaNex.GeometryAnalyzer.ValueObjects;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace ZalvaNex.GeometryAnalyzer.GeometryParsers.PartParsers
{
    /// <summary>
    /// シート形状のインタフェース
    /// </summary>
    public interface IParsedSheat: IParsedElement
    {
        /// <summary>
        /// 輪郭線
        /// </summary>
        ProfileByVectors ProfileContour { get; set; }

        /// <summary>
        /// 四隅の座標
        /// </summary>
        BoundaryPointsByFrame CornerPoints { get; set; }

        /// <summary>
        /// 切断情報
        /// </summary>
        List<ICut> Cuts { get; set; }

    }
}
