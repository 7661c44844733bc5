using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using Ac.Mui;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Connections;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid;
using ZalvaNex.Revit.ReinforcementTools.Services;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallMainReinforcement
{
    /// <summary>
    /// Static, stateful builder like the other wall tools: the fields are overwritten by each
    /// CreateMainRebar call, so only one run may be in progress at a time.
    /// </summary>
    public class WallMainReinforcementTool
    {
        private static Document _doc;
        private static Element _wall;
        private static NumberingSchema _rebarNrSchema;

        /// <summary>Rebuilt on each run: the owner tags of each created batch, in creation order.</summary>
        public static List<List<OwnerProperty>> RebarOwners { get; private set; }

        /// <summary>
        /// Creates the vertical and horizontal main bars of each face whose bar types are set, each group of
        /// equal bars at equal spacing as one set; horizontal bars reach into the walls joined at an L. Returns
        /// one inner list per created batch, or null when the user cancels at a missing bar type. Must run
        /// inside an open Transaction.
        /// </summary>
        public static List<List<Rebar>> CreateMainRebar(UIDocument uiDoc, Element wall, WallMainReinforcementConfiguration config,
            WallConnectionsConfiguration connections, HostObjectLayerConfigVM layerInfo, CommonSettings commonSettings)
        {
            _doc = uiDoc.Document;
            _wall = wall;
            _rebarNrSchema = NumberingSchema.GetNumberingSchema(_doc, NumberingSchemaTypes.StructuralNumberingSchemas.Rebar);
            RebarOwners = new List<List<OwnerProperty>>();
            var rebarTotal = new List<List<Rebar>>();

            var layers = new[]
            {
                (LayerSideName.External, config.ExternalLayerMainBarSettings, Localization.GetString("labelMainExternal", "Main external"),
                    OwnerProperty.ExternalLayerVerticalBar, OwnerProperty.ExternalLayerHorizontalBar),
                (LayerSideName.Internal, config.InternalLayerMainBarSettings, Localization.GetString("labelMainInternal", "Main internal"),
                    OwnerProperty.InternalLayerVerticalBar, OwnerProperty.InternalLayerHorizontalBar)
            };
            foreach (var (side, settings, name, verOwner, horOwner) in layers)
            {
                // A face with neither bar type set gets no main bars.
                if (settings.VerticalBarSettings.RebarBar.RebarBarType.Id == "-1" && settings.HorizontalBarSettings.RebarBar.RebarBarType.Id == "-1")
                    continue;

                RebarBarType verType = RebarCreator.GetRebarBarType(_doc, settings.VerticalBarSettings.RebarBar.RebarBarType);
                RebarBarType horType = RebarCreator.GetRebarBarType(_doc, settings.HorizontalBarSettings.RebarBar.RebarBarType);
                if (verType is null || horType is null)
                {
                    if (MessageGenerator.ShowRebarTypeWarningCancel(name) == TaskDialogResult.Cancel)
                        return null;
                    continue;
                }

                Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> curves;
                XYZ horizontal;
                XYZ vertical;
                // The part is made only to read geometry; only the curves survive the rollback.
                using (SubTransaction st = new SubTransaction(_doc))
                {
                    st.Start();
                    Element part = CurveShapeGenerator.GetPartByElement(_doc, _wall, layerInfo);
                    var data = new WallDataCollector(part, layerInfo, side, commonSettings.RemoveInserts);
                    horizontal = data.HorizontalDirection;
                    vertical = data.VerticalDirection;
                    curves = new MainRebarCurvesCreatorBySide(part, data, settings, verType, horType, side, commonSettings,
                        GetConnectionData(data, connections)).GetMainBarMultipleCurvesGroupedOffset();
                    st.RollBack();
                }

                var rebarIds = new HashSet<ElementId>();
                List<Rebar> verRebar = GetRebarGroups(curves.Item1, verType, horizontal, rebarIds, verOwner);
                List<Rebar> horRebar = GetRebarGroups(curves.Item2, horType, vertical, rebarIds, horOwner);

                string rebarPartition = commonSettings.Partition;
                if (!string.IsNullOrWhiteSpace(rebarPartition) && NumberingSchema.IsValidPartitionName(rebarPartition, out string invalidName))
                    _rebarNrSchema.AssignElementsToSequence(rebarIds, rebarPartition);

                if (verRebar.Count != 0)
                    rebarTotal.Add(verRebar);
                if (horRebar.Count != 0)
                    rebarTotal.Add(horRebar);
            }

            if (rebarTotal.Any())
            {
                RebarCreator.SetPrefferedConstraintToHostFaceAll(rebarTotal);
                if (commonSettings.IsSolidInView)
                    RebarCreator.SetSolidIn3DViewRebar(uiDoc.ActiveView, rebarTotal);
                if (commonSettings.IsUnobscured)
                    RebarCreator.SetUnobscuredInViewRebar(uiDoc.ActiveView, rebarTotal);
            }
            return rebarTotal;
        }

        /// <summary>
        /// One bar from the first bar of each group, laid out along the layout direction as a set of the group's
        /// count at the spacing of its first two bars.
        /// </summary>
        private static List<Rebar> GetRebarGroups(List<List<List<Curve>>> groups, RebarBarType barType, XYZ layoutDirection,
            ISet<ElementId> rebarIds, OwnerProperty owner)
        {
            var rebars = new List<Rebar>();
            foreach (var group in groups)
            {
                var first = new List<List<Curve>> { group[0] };
                RebarCreator.CheckForExistingRebarInElement(_wall, first);
                if (first.Count == 0)
                    continue;
                var data = new RebarCreatorData(_wall, first, RebarStyle.Standard, barType, null, null,
                    RebarHookOrientation.Right, RebarHookOrientation.Right);
                Rebar rebar = RebarCreator.CreateRebar(_doc, data, layoutDirection)[0];
                if (group.Count > 1)
                {
                    XYZ shift = group[1][0].GetEndPoint(0) - group[0][0].GetEndPoint(0);
                    RebarCreator.SetLayoutNumberWithSpacing(rebar, group.Count, shift.GetLength(), shift.DotProduct(layoutDirection) > 0);
                }
                rebarIds.Add(rebar.Id);
                rebars.Add(rebar);
            }
            if (rebars.Count != 0)
                RebarOwners.Add(RebarCreator.SetRebarOwner(rebars, owner));
            return rebars;
        }

        /// <summary>
        /// The walls joined at an L to an end of the wall, each with the first bar item configured for its kind of
        /// corner. This wall either stops at the face of the other (B) or runs on to the corner, where the other
        /// stops at its face (L); its exterior face is on the outer side when the other runs away from it.
        /// </summary>
        private static List<(WallConnectionInfo wallConnection, LConnectionItemInConfig Lconnection)> GetConnectionData(
            WallDataCollector data, WallConnectionsConfiguration connections)
        {
            var result = new List<(WallConnectionInfo wallConnection, LConnectionItemInConfig Lconnection)>();
            var wall = (Wall)_wall;
            Curve location = ((LocationCurve)wall.Location).Curve;
            bool alongHorizontal = VectorUtils.IsVectorsEqual(location.GetVectorOfCurve(), data.HorizontalDirection);
            foreach (Wall other in new FilteredElementCollector(_doc).OfClass(typeof(Wall)).Cast<Wall>().Where(w => w.Id != wall.Id))
            {
                Curve otherLocation = ((LocationCurve)other.Location).Curve;
                if (VectorUtils.IsVectorsEqualAnySide(otherLocation.GetVectorOfCurve(), location.GetVectorOfCurve()))
                    continue;
                for (int end = 0; end < 2; end++)
                {
                    XYZ point = location.GetEndPoint(end);
                    XYZ along = (location.GetEndPoint(1 - end) - point).Normalize();
                    for (int otherEnd = 0; otherEnd < 2; otherEnd++)
                    {
                        XYZ otherPoint = otherLocation.GetEndPoint(otherEnd);
                        XYZ away = (otherLocation.GetEndPoint(1 - otherEnd) - otherPoint).Normalize();
                        bool stopsAtOther = IsAtFace(point, otherPoint, away, other.Width, wall.Width);
                        if (!stopsAtOther && !IsAtFace(otherPoint, point, along, wall.Width, other.Width))
                            continue;

                        bool outer = data.WallNormal.DotProduct(away) < 0;
                        MultipleLConnectionSettings<LConnectionItemInConfig> settings = connections.LConnectionSettings;
                        SideSettings<LConnectionItemInConfig> items = stopsAtOther
                            ? (outer ? settings.BOuter : settings.BInner)
                            : (outer ? settings.LOuter : settings.LInner);
                        LConnectionItemInConfig item = items.Items.FirstOrDefault();
                        if (item == null)
                            continue;
                        result.Add((new WallConnectionInfo
                        {
                            ConnectedEndIndex = alongHorizontal ? end : 1 - end,
                            ConnectToElementId = other.Id.IntegerValue,
                            ConnectionType = stopsAtOther
                                ? (outer ? WallConnectionType.BOuter : WallConnectionType.BInner)
                                : (outer ? WallConnectionType.LOuter : WallConnectionType.LInner),
                            ConnectedToElementWidth = other.Width,
                            ConnectedToElementDirection = away
                        }, item));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The end point of a wall's location lies on the side face of the other wall, at most the first wall's
        /// width from the other's end (the other runs from its end point along its direction).
        /// </summary>
        private static bool IsAtFace(XYZ point, XYZ otherEnd, XYZ otherDirection, double otherWidth, double width)
        {
            XYZ offset = new XYZ(point.X - otherEnd.X, point.Y - otherEnd.Y, 0);
            double along = offset.DotProduct(otherDirection);
            double across = (offset - otherDirection * along).GetLength();
            return Math.Abs(across - otherWidth / 2) < PointUtils.Tolerance && along > -PointUtils.Tolerance && along < width + PointUtils.Tolerance;
        }
    }
}
