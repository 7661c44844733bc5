namespace ZalvaNex.GeometryAnalyzer.ValueObjects
{
    /// <summary>
    /// The corner points of a shape in its local frame.
    /// </summary>
    public class BoundaryPointsByFrame
    {
    }
}
