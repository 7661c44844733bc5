/*
 * Three connection cases; None, listed first, is the enum's default value.
 */
namespace ZalvaNex.GeometryAnalyzer.Models
{
    /// <summary>
    /// Curve同士の接続関係を表す列挙体
    /// </summary>
    public enum CurvesConnectionType
    {
        None,
        AreEqual,
        Common
    }
}
