using System;
using System.Collections;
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
            return GetTypeById<RebarBarType>(doc, rebarBarType) ?? new FilteredElementCollector(doc).OfClass(typeof(RebarBarType)).Cast<RebarBarType>()
                .FirstOrDefault(t => t.Name == rebarBarType.Name);
        }

        /// <summary>One bar per curve list, in the order of the lists, each normal to the given vector.</summary>
        public static List<Rebar> CreateRebar(Document doc, RebarCreatorData data, XYZ normal)
        {
            return data.Curves.Select(curves => Rebar.CreateFromCurves(doc, data.Style, data.BarType, data.StartHookType,
                data.EndHookType, data.Host, normal, curves, data.StartHookOrientation, data.EndHookOrientation, true, true)).ToList();
        }

        /// <summary>Removes, in place, the curve lists that a bar of the host already has, with the items at their places in the other lists.</summary>
        public static void CheckForExistingRebarInElement(Element host, List<List<Curve>> curves, params IList[] others)
        {
            RemoveExisting(host, curves.ToList(), others.Prepend(curves));
        }

        /// <summary>Removes, in place, the items at the places whose bar the host already has (a null bar is kept).</summary>
        private static void RemoveExisting(Element host, List<List<Curve>> bars, IEnumerable<IList> lists)
        {
            var existing = RebarHostData.GetRebarHostData(host).GetRebarsInHost()
                .Select(r => r.GetCenterlineCurves(false, true, true, MultiplanarOption.IncludeOnlyPlanarCurves, 0)).ToList();
            for (int i = bars.Count - 1; i >= 0; i--)
            {
                if (bars[i] != null && existing.Any(e => CurveShapeGenerator.IsSameBar(bars[i], e)))
                {
                    foreach (IList list in lists.Where(l => i < l.Count))
                        list.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Pairs each external bar with its internal twin (the same curves moved along the normal). Returns the
        /// paired external bars, the external and the internal bars left unpaired, and the twins' distances.
        /// </summary>
        public static (List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<double>) GetCurvesGroupData(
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
            return (paired, singleExternal, singleInternal, distances);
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
            rebar.GetShapeDrivenAccessor().SetLayoutAsNumberWithSpacing(count, spacing, barsOnNormalSide, true, true);
        }

        /// <summary>
        /// Tags each bar with the configured bar kind that created it, in the parameter the project binds to bars;
        /// returns the tags in bar order.
        /// </summary>
        public static List<OwnerProperty> SetRebarOwner(List<Rebar> rebars, OwnerProperty owner)
        {
            foreach (var rebar in rebars)
            {
                rebar.LookupParameter(OwnerParameterName)?.Set(owner.ToString());
            }
            return rebars.Select(r => owner).ToList();
        }

        /// <summary>Makes, for every handle of every bar, its candidate constraint to the host's face or cover the preferred one.</summary>
        public static void SetPrefferedConstraintToHostFaceAll(List<List<Rebar>> rebars)
        {
            SetPrefferedConstraintToHostFace(rebars, handle => true);
        }

        /// <summary>For each handle the filter takes, its candidate to the host's face or cover becomes the preferred constraint; a handle without one keeps what it has.</summary>
        private static void SetPrefferedConstraintToHostFace(List<List<Rebar>> rebars, Func<RebarConstrainedHandle, bool> isConstrained)
        {
            foreach (RebarConstraintsManager manager in rebars.SelectMany(r => r).Select(r => r.GetRebarConstraintsManager()))
            {
                foreach (RebarConstrainedHandle handle in manager.GetAllHandles().Where(isConstrained))
                {
                    RebarConstraint constraint = manager.GetConstraintCandidatesForHandle(handle).FirstOrDefault(c => c.IsToHostFaceOrCover());
                    if (constraint != null)
                        manager.SetPreferredConstraintForHandle(handle, constraint);
                }
            }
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
            return GetTypeById<RebarHookType>(doc, hookType);
        }

        /// <summary>The element of the type with the id stored in the configuration, else null.</summary>
        private static T GetTypeById<T>(Document doc, PersistModel type) where T : Element
        {
            return type != null && int.TryParse(type.Id, out int id) ? doc.GetElement(new ElementId(id)) as T : null;
        }

        /// <summary>One bar from the first curve list, normal to the given vector.</summary>
        public static Rebar CreateSingleRebar(Document doc, RebarCreatorData data, XYZ normal)
        {
            return CreateRebar(doc, new RebarCreatorData(data.Host, data.Curves.Take(1).ToList(), data.Style, data.BarType,
                data.StartHookType, data.EndHookType, data.StartHookOrientation, data.EndHookOrientation), normal)[0];
        }

        /// <summary>
        /// One stirrup per non-empty curve list, each normal to its own plane (that of its first two legs that are
        /// not parallel); a straight one is normal to the wall normal.
        /// </summary>
        public static List<Rebar> CreatePerimURebar(Document doc, RebarCreatorData data, XYZ wallNormal)
        {
            return data.Curves.Where(c => c.Count > 0).Select(curves => Rebar.CreateFromCurves(doc, data.Style, data.BarType,
                data.StartHookType, data.EndHookType, data.Host, GetPlaneNormal(curves) ?? wallNormal, curves,
                data.StartHookOrientation, data.EndHookOrientation, true, true)).ToList();
        }

        /// <summary>The stirrups of all openings (the data's groups), each normal to its own plane; empty places are skipped.</summary>
        public static List<Rebar> CreateOpenURebar(Document doc, RebarCreatorData data, XYZ wallNormal)
        {
            return CreatePerimURebar(doc, data, wallNormal);
        }

        internal static XYZ GetPlaneNormal(List<Curve> curves)
        {
            for (int i = 1; i < curves.Count; i++)
            {
                XYZ normal = curves[i].GetVectorOfCurve().CrossProduct(curves[i - 1].GetVectorOfCurve());
                if (normal.GetLength() > VectorUtils.Tolerance)
                    return normal.Normalize();
            }
            return null;
        }

        /// <summary>Removes, in place, the curve lists of each group that a bar of the host already has.</summary>
        public static void CheckForExistingRebarInElement(Element host, List<List<List<Curve>>> curves)
        {
            curves.ForEach(c => CheckForExistingRebarInElement(host, c));
        }

        /// <summary>Removes, in place, the groups whose first bar the host already has, with their counts and spacings.</summary>
        public static void CheckForExistingRebarGroupInElement(Element host, List<List<List<Curve>>> groups, List<int> counts, List<double> spacings)
        {
            RemoveExisting(host, groups.Select(g => g.FirstOrDefault()).ToList(), new IList[] { groups, counts, spacings });
        }

        /// <summary>
        /// Where two diagonal bars cross, moves the one that runs along the south-west direction by its bar diameter
        /// along the wall normal, towards the layer's centre curve, so that the two no longer meet.
        /// </summary>
        public static void MoveDiagonalRebarByDiameterIfIntersects(Document doc, List<List<Rebar>> rebars, XYZ southWestDirection,
            XYZ wallNormal, Curve wallCenterCurve, Element wall, NumberingSchema rebarNumberingSchema)
        {
            var bars = rebars.SelectMany(r => r).ToList();
            var moving = new HashSet<Rebar>();
            for (int i = 0; i < bars.Count; i++)
            {
                for (int j = i + 1; j < bars.Count; j++)
                {
                    var first = bars[i].GetCenterlineCurves(false, true, true, MultiplanarOption.IncludeOnlyPlanarCurves, 0);
                    var second = bars[j].GetCenterlineCurves(false, true, true, MultiplanarOption.IncludeOnlyPlanarCurves, 0);
                    if (!first.Any(a => second.Any(b => a.GetCurvesIntersectionPoint(b) != null)))
                        continue;
                    bool firstAlongSouthWest = first[0].GetVectorOfCurve().CrossProduct(southWestDirection).GetLength() < VectorUtils.Tolerance;
                    moving.Add(firstAlongSouthWest ? bars[i] : bars[j]);
                }
            }
            foreach (Rebar rebar in moving)
            {
                XYZ point = rebar.GetCenterlineCurves(false, true, true, MultiplanarOption.IncludeOnlyPlanarCurves, 0)[0].GetEndPoint(0);
                double side = (wallCenterCurve.GetEndPoint(0) - point).DotProduct(wallNormal) >= 0 ? 1 : -1;
                double diameter = ((RebarBarType)doc.GetElement(rebar.GetTypeId())).BarDiameter;
                ElementTransformUtils.MoveElement(doc, rebar.Id, wallNormal.Normalize() * (side * diameter));
            }
        }

        /// <summary>Makes, for the plane and edge handles of every bar, its candidate constraint to the host's face or cover the preferred one.</summary>
        public static void SetPrefferedConstraintToHostFacePlaneEdge(List<List<Rebar>> rebars)
        {
            SetPrefferedConstraintToHostFace(rebars, handle => handle.GetHandleType() == RebarHandleType.RebarPlane
                || handle.GetHandleType() == RebarHandleType.Edge);
        }

        /// <summary>The fabric sheet type stored in the configuration, or null when the document has none with its id.</summary>
        public static FabricSheetType GetFabricSheetType(Document doc, PersistModel fabricSheetType)
        {
            return GetTypeById<FabricSheetType>(doc, fabricSheetType);
        }

        /// <summary>The document's first fabric area type.</summary>
        public static FabricAreaType GetFabricAreaType(Document doc)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(FabricAreaType)).Cast<FabricAreaType>().FirstOrDefault();
        }

        /// <summary>A fabric area on the host bounded by the loops (the outline first), its sheets laid from the origin along the direction.</summary>
        public static FabricArea CreateFabricSheetArea(Document doc, Element host, List<CurveLoop> loops, XYZ majorDirection, XYZ origin,
            ElementId areaTypeId, ElementId sheetTypeId)
        {
            return FabricArea.Create(doc, host, loops, majorDirection, origin, areaTypeId, sheetTypeId);
        }
    }
}
