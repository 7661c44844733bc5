using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Geometry;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools
{
    /// <summary>
    /// Builds, moves and groups the curves of bars: a bar is a list of connected curves, a set is a list of bars.
    /// </summary>
    public static class CurveShapeGenerator
    {
        /// <summary>The curve moved by the distance along the direction.</summary>
        public static Curve OffsetCurveByDirection(this Curve curve, XYZ direction, double distance)
        {
            return curve.CreateTransformed(Transform.CreateTranslation(direction.Normalize() * distance));
        }

        /// <summary>The curves moved by the distance along the direction.</summary>
        public static List<Curve> GetCurvesOffsetByDirection(this List<Curve> curves, double distance, XYZ direction)
        {
            return curves.Select(c => c.OffsetCurveByDirection(direction, distance)).ToList();
        }

        /// <summary>
        /// Splits each set into runs of neighbouring bars of one length (the sum of their curves' lengths rounded
        /// to 4 places); the sets stay apart.
        /// </summary>
        public static List<List<List<Curve>>> GetCurvesGroupByLength(this List<List<List<Curve>>> sets)
        {
            var groups = new List<List<List<Curve>>>();
            foreach (var set in sets.Where(s => s.Count != 0))
            {
                var group = new List<List<Curve>> { set[0] };
                for (int i = 1; i < set.Count; i++)
                {
                    if (GetBarLength(set[i]) != GetBarLength(set[i - 1]))
                    {
                        groups.Add(group);
                        group = new List<List<Curve>>();
                    }
                    group.Add(set[i]);
                }
                groups.Add(group);
            }
            return groups;
        }

        /// <summary>
        /// As GetCurvesGroupByLength; with alongColumn the bars of each set are first ordered by height, so that
        /// runs laid down from the top of a column read upwards like the others.
        /// </summary>
        public static List<List<List<Curve>>> GetColumnCurvesGroupByLength(List<List<List<Curve>>> sets, bool alongColumn)
        {
            return alongColumn
                ? sets.Select(s => s.OrderBy(bar => Math.Round(bar[0].GetEndPoint(0).Z, 6)).ToList()).ToList().GetCurvesGroupByLength()
                : sets.GetCurvesGroupByLength();
        }

        /// <summary>
        /// Splits each group into runs of equal spacing between neighbouring bars (measured between their first
        /// curves). A first bar whose spacing differs from the next one and from the step stands alone; two bars
        /// left over stay together only when their spacing is no more than the step.
        /// </summary>
        public static List<List<List<Curve>>> GetCurvesGroupByDistance(this List<List<List<Curve>>> groups, double step)
        {
            var result = new List<List<List<Curve>>>();
            double roundStep = Math.Round(step, 4);
            foreach (var group in groups.Where(g => g.Count != 0))
            {
                var bars = group.ToList();
                for (int k = 0; k < bars.Count - 2; k++)
                {
                    double dist1 = GetBarDistance(bars[k], bars[k + 1]);
                    double dist2 = GetBarDistance(bars[k + 1], bars[k + 2]);
                    if (dist1 != dist2 && dist1 != roundStep && k == 0)
                    {
                        result.Add(new List<List<Curve>> { bars[0] });
                        bars.RemoveAt(0);
                        k = -1;
                    }
                    else if (dist1 != dist2)
                    {
                        result.Add(bars.Take(k + 2).ToList());
                        bars.RemoveRange(0, k + 2);
                        k = -1;
                    }
                }
                if (bars.Count == 2 && GetBarDistance(bars[0], bars[1]) > roundStep)
                {
                    result.Add(new List<List<Curve>> { bars[0] });
                    result.Add(new List<List<Curve>> { bars[1] });
                }
                else if (bars.Count != 0)
                {
                    result.Add(bars);
                }
            }
            return result;
        }

        private static double GetBarLength(List<Curve> bar) => bar.Sum(c => Math.Round(c.Length, 4));

        private static double GetBarDistance(List<Curve> first, List<Curve> second) =>
            Math.Round(first[0].GetDistanceBetweenParallelLines(second[0]), 4);
    }
}
