/*
 * Extension comparisons of doubles that treat any difference below a fixed absolute tolerance as
 * no difference.
 */
using System;

namespace ZalvaNex.Utilities
{
  /// <summary>
  /// Comparisons of lengths and values within a fixed tolerance.
  /// </summary>
  public static class DoubleUtilities
  {
    public const double Tolerance = 1e-9;

    public static bool IsZero(this double value)
    {
      return Math.Abs(value) < Tolerance;
    }

    public static bool IsDoublesEqual(this double a, double b)
    {
      return Math.Abs(a - b) < Tolerance;
    }

    public static bool IsLessOrEqual(this double a, double b)
    {
      // Equality within the tolerance counts, so a = 1 + 5e-10 against b = 1 gives true even
      // though a < b is false.
      return a < b || IsDoublesEqual(a, b);
    }

    public static bool IsMoreAndNotEqual(this double a, double b)
    {
      return a > b && !IsDoublesEqual(a, b);
    }
  }
}
