namespace ZalvaNex.GeometryAnalyzer.ValueObjects
{
    /// <summary>
    /// An outline profile given by vectors.
    /// </summary>
    public class ProfileByVectors
    {
    }
}
