namespace ZalvaNex.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces
{
    /// <summary>
    /// The geometry of a beam or part as the parsers read it.
    /// </summary>
    public interface IParsedElement
    {
    }
}
