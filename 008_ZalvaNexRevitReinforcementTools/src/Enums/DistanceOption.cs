/*
 * Distance choices named first, last, both and equal.
 */
namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    public enum DistanceOption
    {
        DistanceFirst,
        DistanceLast,
        DistanceBoth,
        DistanceEqual,
    }
}
