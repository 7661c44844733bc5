/*
 * Separates Beam from Dummy marking; Beam, listed first, is the default value.
 */
namespace ZalvaNex.GeometryAnalyzer.Models
{
    public enum MarkingInfoType
    {
        Beam,
        Dummy
    }
}
