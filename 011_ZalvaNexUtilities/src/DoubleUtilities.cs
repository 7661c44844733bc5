using System;

namespace ZalvaNex.Utilities
{
    /// <summary>Comparisons of lengths (Revit feet) within a tolerance.</summary>
    public static class DoubleUtilities
    {
        public const double Tolerance = 1e-6;

        public static bool IsZero(this double value, double tolerance = Tolerance)
        {
            return Math.Abs(value) < tolerance;
        }
    }
}
