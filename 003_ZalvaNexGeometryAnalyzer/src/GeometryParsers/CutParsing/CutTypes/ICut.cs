namespace ZalvaNex.GeometryAnalyzer.GeometryParsers.CutParsing.CutTypes
{
    /// <summary>
    /// A machining cut computed for an element.
    /// </summary>
    public interface ICut
    {
    }
}
