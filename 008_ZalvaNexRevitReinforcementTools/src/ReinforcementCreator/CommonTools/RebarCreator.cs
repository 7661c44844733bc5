using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools
{
    /// <summary>Creates bars in the document and sets what the tools set on them.</summary>
    public static class RebarCreator
    {
        /// <summary>Name of the parameter that tells which configured bar kind created a bar.</summary>
        public const string OwnerParameterName = "Rebar Owner";

        /// <summary>The bar type stored in the configuration, found by its id, else by its name; null when there is none.</summary>
        public static RebarBarType GetRebarBarType(Document doc, PersistModel rebarBarType)
        {
            if (rebarBarType == null)
                return null;
            var byId = int.TryParse(rebarBarType.Id, out int id) ? doc.GetElement(new ElementId(id)) as RebarBarType : null;
            return byId ?? new FilteredElementCollector(doc).OfClass(typeof(RebarBarType)).Cast<RebarBarType>()
                .FirstOrDefault(t => t.Name == rebarBarType.Name);
        }

        /// <summary>One bar per curve list, in the order of the lists, each normal to the given vector.</summary>
        public static List<Rebar> CreateRebar(Document doc, RebarCreatorData data, XYZ normal)
        {
            return data.Curves.Select(curves => Rebar.CreateFromCurves(doc, data.Style, data.BarType, data.StartHookType,
                data.EndHookType, data.Host, normal, curves, data.StartHookOrientation, data.EndHookOrientation, true, true)).ToList();
        }

        /// <summary>Removes, in place, the curve lists that a bar of the host already has.</summary>
        public static void CheckForExistingRebarInElement(Element host, List<List<Curve>> curves)
        {
            CheckForExistingRebarInElement(host, curves, null);
        }

        /// <summary>Removes, in place, the curve lists that a bar of the host already has, with their array lengths.</summary>
        public static void CheckForExistingRebarInElement(Element host, List<List<Curve>> curves, List<double> arrayLengths)
        {
            var existing = RebarHostData.GetRebarHostData(host).GetRebarsInHost()
                .Select(r => r.GetCenterlineCurves(false, true, true)).ToList();
            for (int i = curves.Count - 1; i >= 0; i--)
            {
                if (existing.Any(e => CurveShapeGenerator.IsSameBar(curves[i], e)))
                {
                    curves.RemoveAt(i);
                    arrayLengths?.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Pairs each external bar with its internal twin (the same curves moved along the normal). Returns the
        /// paired external bars, the external and the internal bars left unpaired, and the twins' distances.
        /// </summary>
        public static Tuple<List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<double>> GetCurvesGroupData(
            List<List<Curve>> externalCurves, List<List<Curve>> internalCurves, XYZ normal)
        {
            var paired = new List<List<Curve>>();
            var singleExternal = new List<List<Curve>>();
            var singleInternal = new List<List<Curve>>(internalCurves);
            var distances = new List<double>();
            foreach (var bar in externalCurves)
            {
                var twin = singleInternal.FirstOrDefault(other => other.Count == bar.Count && IsTwin(bar, other, normal));
                if (twin == null)
                {
                    singleExternal.Add(bar);
                    continue;
                }
                singleInternal.Remove(twin);
                paired.Add(bar);
                distances.Add(bar[0].GetEndPoint(0).DistanceTo(twin[0].GetEndPoint(0)));
            }
            return Tuple.Create(paired, singleExternal, singleInternal, distances);
        }

        private static bool IsTwin(List<Curve> bar, List<Curve> other, XYZ normal)
        {
            XYZ shift = other[0].GetEndPoint(0) - bar[0].GetEndPoint(0);
            if (shift.CrossProduct(normal.Normalize()).GetLength() > PointUtils.Tolerance)
                return false;
            return bar.Zip(other, (a, b) => (a.GetEndPoint(0) + shift).IsTwoPointsEqual(b.GetEndPoint(0))
                && (a.GetEndPoint(1) + shift).IsTwoPointsEqual(b.GetEndPoint(1))).All(x => x);
        }

        /// <summary>Lays the bar out as a set of count bars at the spacing, on the normal's side or the other.</summary>
        public static void SetLayoutNumberWithSpacing(Rebar rebar, int count, double spacing, bool barsOnNormalSide)
        {
            rebar.SetLayoutAsNumberWithSpacing(count, spacing, barsOnNormalSide, true, true);
        }

        /// <summary>Tags each bar with the configured bar kind that created it; returns the tags in bar order.</summary>
        public static List<OwnerProperty> SetRebarOwner(List<Rebar> rebars, OwnerProperty owner)
        {
            foreach (var rebar in rebars)
            {
                Parameter parameter = rebar.LookupParameter(OwnerParameterName);
                if (parameter == null)
                {
                    parameter = new Parameter { Name = OwnerParameterName };
                    rebar.Parameters.Add(parameter);
                }
                parameter.Set(owner.ToString());
            }
            return rebars.Select(r => owner).ToList();
        }

        /// <summary>
        /// Meant to constrain the bars' handles to the host's faces. The bars are created at their final
        /// positions from the host's faces; no handle constraint is set.
        /// </summary>
        public static void SetPrefferedConstraintToHostFaceAll(List<List<Rebar>> rebars)
        {
        }

        public static void SetSolidIn3DViewRebar(Autodesk.Revit.DB.View view, List<List<Rebar>> rebars)
        {
            if (view is View3D view3D)
                rebars.SelectMany(r => r).ToList().ForEach(r => r.SetSolidInView(view3D, true));
        }

        public static void SetUnobscuredInViewRebar(Autodesk.Revit.DB.View view, List<List<Rebar>> rebars)
        {
            rebars.SelectMany(r => r).ToList().ForEach(r => r.SetUnobscuredInView(view, true));
        }

        /// <summary>The stirrup hook type stored in the configuration; null for the id "-1" (no hook) or a type the document lacks.</summary>
        public static RebarHookType GetRebarStirrupHookType(Document doc, PersistModel hookType)
        {
            return hookType != null && hookType.Id != "-1" && int.TryParse(hookType.Id, out int id)
                ? doc.GetElement(new ElementId(id)) as RebarHookType
                : null;
        }

        /// <summary>Removes, in place, the curve lists that a bar of the host already has, with their counts, spacings and sides.</summary>
        public static void CheckForExistingRebarInElement(Element host, List<List<Curve>> curves, List<int> counts,
            List<double> spacings, List<bool> onNormalSide)
        {
            var existing = RebarHostData.GetRebarHostData(host).GetRebarsInHost()
                .Select(r => r.GetCenterlineCurves(false, true, true)).ToList();
            for (int i = curves.Count - 1; i >= 0; i--)
            {
                if (!existing.Any(e => CurveShapeGenerator.IsSameBar(curves[i], e)))
                    continue;
                curves.RemoveAt(i);
                if (i < counts.Count) counts.RemoveAt(i);
                if (i < spacings.Count) spacings.RemoveAt(i);
                if (i < onNormalSide.Count) onNormalSide.RemoveAt(i);
            }
        }
    }
}
