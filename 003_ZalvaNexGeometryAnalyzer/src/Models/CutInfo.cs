namespace ZalvaNex.GeometryAnalyzer.Models
{
    /// <summary>
    /// A candidate cut of an element, handed to the cut parsers.
    /// </summary>
    public class CutInfo
    {
    }
}
