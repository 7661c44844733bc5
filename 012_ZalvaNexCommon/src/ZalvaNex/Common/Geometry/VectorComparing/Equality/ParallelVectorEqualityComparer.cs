using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZalvaNex.Common.Geometry.VectorComparing.Equality
{
    /// <summary>
    /// Vectors are equal when they are parallel, in the same or the opposite sense, whatever their lengths.
    /// </summary>
    public class ParallelVectorEqualityComparer : IEqualityComparer<XYZ>
    {
        /// <summary>Largest sine of the angle between two vectors that still counts as parallel.</summary>
        public const double Tolerance = 1e-9;

        public bool Equals(XYZ first, XYZ second)
        {
            return first.Normalize().CrossProduct(second.Normalize()).GetLength() <= Tolerance;
        }

        /// <summary>
        /// Parallelism within a tolerance gives no hash that rounding could not split, so all vectors hash
        /// alike and Equals decides.
        /// </summary>
        public int GetHashCode(XYZ vector)
        {
            return 0;
        }
    }
}
