/*
 * Creates Revit rebar along a wall's edges from an edge reinforcement configuration: around
 * openings (top, bottom, left, right sides), along the perimeter, along additional edges and
 * around doors. CreateStraightEdgeRebar first stores the document, wall and layer info in static
 * fields. For each configured item it computes bar curves inside a sub-transaction that is rolled
 * back, creates the bars through GetRebar or GetRebarGroup, and puts the item's bar ids into the
 * configured numbering partition. The bar type and wall normal are static fields that each item
 * overwrites and that both creation helpers read, so an item's curves must be computed before its
 * bars are created. RebarOwners keeps one owner list for each non-empty batch created in the
 * latest run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZalvaNex.Revit.ReinforcementTools.Services;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;

using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.Enums;

using Ac.Mui;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallEdgeReinforcement
{
    /// <summary>
    /// All state is held in static fields, so each run of CreateStraightEdgeRebar overwrites what
    /// the previous run left, and the helpers always read the values set by the item being
    /// processed.
    /// </summary>
    public class WallEdgeReinforcementTool
    {
        /// <summary>
        /// Document of the active UI document, set at the start of each run and used for every
        /// sub-transaction, bar type lookup, numbering call and rebar creation.
        /// </summary>
        private static Document _doc;
        /// <summary>
        /// Host element for every created bar and the element passed to the existing-rebar check
        /// before each creation.
        /// </summary>
        private static Element _wall;
        /// <summary>
        /// Taken from a WallDataCollector while an item's curves are computed, from the External
        /// collector when both faces are used. It is then used to group curves and to orient the
        /// bars of that same item.
        /// </summary>
        private static XYZ _wallNormal = null;

        /// <summary>
        /// Structural rebar numbering schema, fetched once per run; each item's bar ids are
        /// assigned to a partition sequence through it.
        /// </summary>
        private static NumberingSchema _rebarNrSchema = null;

        /// <summary>
        /// Every bar in this class is created with the Standard style; nothing else assigns this
        /// private field.
        /// </summary>
        private static RebarStyle _rebarStyle = RebarStyle.Standard;
        /// <summary>
        /// Resolved from the current item's bar type name just before that item's curves are
        /// computed. Both the curve creators and the creation helpers use it, so it must stay
        /// unchanged between those two steps.
        /// </summary>
        private static RebarBarType _rebarBarType = null;
        /// <summary>
        /// Start and end hook types are never assigned, so every bar is handed to RebarCreatorData
        /// with null hook types.
        /// </summary>
        private static RebarHookType _rebarStartHookType = null;
        private static RebarHookType _rebarEndHookType = null;
        /// <summary>
        /// Both hook orientations stay Right and are passed unchanged with every bar.
        /// </summary>
        private static RebarHookOrientation _rebarStartHookOrient = RebarHookOrientation.Right;
        private static RebarHookOrientation _rebarEndHookOrient = RebarHookOrientation.Right;
        /// <summary>
        /// Layer configuration used to look up the wall part and to build each WallDataCollector.
        /// </summary>
        private static HostObjectLayerConfigVM _layerInfo;

        /// <summary>
        /// Each GetRebar or GetRebarGroup call that creates at least one bar appends the list
        /// returned by RebarCreator.SetRebarOwner. The list is replaced at the start of every run,
        /// so it describes only the latest run.
        /// </summary>
        public static List<List<OwnerProperty>> RebarOwners { get; private set; }

        #region Main method

        /// <summary>
        /// Builds all edge bars of one wall in a fixed order: opening top, bottom, left and right,
        /// then perimeter, additional and door items. It returns null as soon as the user cancels a
        /// missing-bar-type warning in any group. Otherwise it returns every non-empty batch, which
        /// may be an empty list. It uses SubTransaction, which the Revit API only allows while a
        /// Transaction is open, so the caller must have one started.
        /// </summary>
        public static List<List<Rebar>> CreateStraightEdgeRebar(
            UIDocument uiDoc,
            Element wall,
            WallEdgeReinforcementConfiguration config,
            HostObjectLayerConfigVM layerInfo,
            CommonSettings commonSettings,
            DoorCommonSettings doorSettings)
        {
            // These fields must be set before any helper runs, because GetOpenEdgeRebar, GetRebar
            // and GetRebarGroup read them instead of taking parameters.
            _doc = uiDoc.Document;
            _wall = wall;
            _layerInfo = layerInfo;
            // Fetched once per run and reused by every partition assignment below.
            _rebarNrSchema = NumberingSchema.GetNumberingSchema(_doc, NumberingSchemaTypes.StructuralNumberingSchemas.Rebar);
            var rebarTotal = new List<List<Rebar>>();
            // A fresh list, so owner entries from an earlier run are not mixed in.
            RebarOwners = new List<List<OwnerProperty>>();

            // Each side is built by GetOpenEdgeRebar with its own localized label, owner tag and
            // position.
            var rebarOpenTop = GetOpenEdgeRebar(
                config.OpeningSettings.TopSettings,
                commonSettings,
                doorSettings,
                Localization.GetString("labelTop", "Top"),
                OwnerProperty.OpeningTopEdgeBar,
                PositionName.Top);
            // Null means the user chose Cancel on the bar type warning, and the run stops at once.
            // Bars already created by earlier groups are not removed here.
            if (rebarOpenTop == null)
                return null;

            // Unless bottom is set to differ, the bottom items are replaced with the top items
            // before the bottom bars are built. This writes into the passed configuration, so the
            // caller's bottom settings change too. For example, with NotAsTop false and one top
            // item of count 2, bottom also gets that item and produces matching bars.
            if (!config.OpeningSettings.NotAsTop)
                config.OpeningSettings.BottomSettings.Items = config.OpeningSettings.TopSettings.Items;

            // Runs after the copy above, so it sees either its own items or the top items.
            var rebarOpenBottom = GetOpenEdgeRebar(
                config.OpeningSettings.BottomSettings,
                commonSettings,
                doorSettings,
                Localization.GetString("labelBottom", "Bottom"),
                OwnerProperty.OpeningBottomEdgeBar,
                PositionName.Bottom);
            // Same cancel rule as for the top side.
            if (rebarOpenBottom == null)
                return null;

            var rebarOpenLeft = GetOpenEdgeRebar(
                config.OpeningSettings.LeftSettings,
                commonSettings,
                doorSettings,
                Localization.GetString("labelLeft", "Left"),
                OwnerProperty.OpeningLeftEdgeBar,
                PositionName.Left);
            if (rebarOpenLeft == null)
                return null;

            // Same rule for the right side: it takes the left side's items unless NotAsLeft is
            // set.
            if (!config.OpeningSettings.NotAsLeft)
                config.OpeningSettings.RightSettings.Items = config.OpeningSettings.LeftSettings.Items;

            var rebarOpenRight = GetOpenEdgeRebar(
                config.OpeningSettings.RightSettings,
                commonSettings,
                doorSettings,
                Localization.GetString("labelRight", "Right"),
                OwnerProperty.OpeningRightEdgeBar,
                PositionName.Right);
            // Same cancel rule; past this point all four opening results are non-null lists.
            if (rebarOpenRight == null)
                return null;

            // Opening batches are appended whole in top, bottom, left, right order. Empty side
            // results add nothing.
            if (rebarOpenTop.Count != 0)
                rebarTotal.AddRange(rebarOpenTop);
            if (rebarOpenBottom.Count != 0)
                rebarTotal.AddRange(rebarOpenBottom);
            if (rebarOpenLeft.Count != 0)
                rebarTotal.AddRange(rebarOpenLeft);
            if (rebarOpenRight.Count != 0)
                rebarTotal.AddRange(rebarOpenRight);

            // Perimeter items: each item with a non-zero count gives bars on one face or on both
            // faces, depending on its count.
            if (config.PerimeterSettings.SideSettings.Items.Count != 0)
            {
                foreach (var item in config.PerimeterSettings.SideSettings.Items)
                {
                    // A zero count produces no bars and skips the bar type lookup.
                    if (item.Count == 0)
                        continue;

                    _rebarBarType = RebarCreator.GetRebarBarType(_doc, item.RebarBarType);
                    // On a missing bar type a warning is shown. Cancel aborts the whole run with
                    // null. Any other answer breaks out of the perimeter loop, so later perimeter
                    // items are skipped and processing moves on to the additional edge items.
                    if (_rebarBarType is null)
                    {
                        TaskDialogResult dialog = MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString("labelPerimeterEdge", "Perimeter Edge"));
                        if (dialog == TaskDialogResult.Cancel)
                            return null;
                        break;
                    }

                    // Only the branch chosen by the item's count fills these holders; the others
                    // stay null and are not read by the matching creation branch below.
                    List<List<Curve>> curvesOffsetOne = null;
                    List<List<Curve>> curvesOffsetTwo = null;
                    List<List<Curve>> curvesOffsetOrigin = null;

                    // Each tuple carries two curve sets from GetPerimeterLUShapeCurvesOffset, read
                    // later as Item1 and Item2.
                    Tuple<List<List<Curve>>, List<List<Curve>>> lUShapeCurvesOne = null;
                    Tuple<List<List<Curve>>, List<List<Curve>>> lUShapeCurvesTwo = null;
                    Tuple<List<List<Curve>>, List<List<Curve>>> lUShapeCurvesOrigin = null;

                    PerimeterEdgeRebarCurvesCreator perimeterEdgeCurvesCreatorOne;
                    PerimeterEdgeRebarCurvesCreator perimeterEdgeCurvesCreatorTwo;
                    PerimeterEdgeRebarCurvesCreator perimeterEdgeCurvesCreatorOrigin;
                    // Geometry is gathered inside a sub-transaction that is always rolled back, so
                    // model changes made while finding the part and its faces are discarded. The
                    // computed curves remain as in-memory objects for the creation step after the
                    // rollback.
                    using (SubTransaction st = new SubTransaction(_doc))
                    {
                        st.Start();

                        // Fetched inside the sub-transaction so that whatever the lookup changes
                        // in the model is undone by the rollback.
                        Element part = CurveShapeGenerator.GetPartByElement(_doc, _wall, _layerInfo);

                        // A count of 1 puts bars on one face only: Center and External both map to
                        // the External face, and any other side maps to Internal. Any other
                        // non-zero count builds curves on both faces.
                        if (item.Count == 1)
                        {
                            if (item.LayerSide == LayerSideName.Center ||
                                item.LayerSide == LayerSideName.External)
                            {
                                var data = new WallDataCollector(
                                    part,
                                    _layerInfo,
                                    LayerSideName.External,
                                    commonSettings.RemoveInserts);

                                // The creator gets the current item and bar type, so curve offsets
                                // are computed for that bar type.
                                perimeterEdgeCurvesCreatorOne = new PerimeterEdgeRebarCurvesCreator(
                                    data,
                                    item,
                                    _rebarBarType,
                                    commonSettings,
                                    doorSettings);

                                curvesOffsetOne = perimeterEdgeCurvesCreatorOne.GetPerimeterEdgeCurvesOffset();
                                lUShapeCurvesOne = perimeterEdgeCurvesCreatorOne.GetPerimeterLUShapeCurvesOffset();
                                // The normal comes from the same collector whose curves are used,
                                // so the bars are oriented to match that face.
                                _wallNormal = data.WallNormal;
                            }
                            else
                            {
                                var data = new WallDataCollector(
                                    part,
                                    _layerInfo,
                                    LayerSideName.Internal,
                                    commonSettings.RemoveInserts);

                                perimeterEdgeCurvesCreatorOne = new PerimeterEdgeRebarCurvesCreator(
                                    data,
                                    item,
                                    _rebarBarType,
                                    commonSettings,
                                    doorSettings);

                                curvesOffsetOne = perimeterEdgeCurvesCreatorOne.GetPerimeterEdgeCurvesOffset();
                                lUShapeCurvesOne = perimeterEdgeCurvesCreatorOne.GetPerimeterLUShapeCurvesOffset();
                                _wallNormal = data.WallNormal;
                            }
                        }
                        else
                        {
                            // Both faces: the External data gives the origin set and the wall
                            // normal used for grouping and creation, and the Internal data gives
                            // the second set.
                            var dataOrigin = new WallDataCollector(
                                part,
                                _layerInfo,
                                LayerSideName.External,
                                commonSettings.RemoveInserts);

                            perimeterEdgeCurvesCreatorOrigin = new PerimeterEdgeRebarCurvesCreator(
                                dataOrigin,
                                item,
                                _rebarBarType,
                                commonSettings,
                                doorSettings);

                            curvesOffsetOrigin = perimeterEdgeCurvesCreatorOrigin.GetPerimeterEdgeCurvesOffset();
                            lUShapeCurvesOrigin = perimeterEdgeCurvesCreatorOrigin.GetPerimeterLUShapeCurvesOffset();
                            _wallNormal = dataOrigin.WallNormal;

                            // Same part and layer info, only the side differs, so both curve sets
                            // describe the same wall.
                            var dataOne = new WallDataCollector(
                                part,
                                _layerInfo,
                                LayerSideName.Internal,
                                commonSettings.RemoveInserts);

                            perimeterEdgeCurvesCreatorTwo = new PerimeterEdgeRebarCurvesCreator(
                                dataOne,
                                item,
                                _rebarBarType,
                                commonSettings,
                                doorSettings);

                            curvesOffsetTwo = perimeterEdgeCurvesCreatorTwo.GetPerimeterEdgeCurvesOffset();
                            lUShapeCurvesTwo = perimeterEdgeCurvesCreatorTwo.GetPerimeterLUShapeCurvesOffset();
                        }
                        // The rollback must come after all curves and the normal have been read,
                        // because the curves are used after the sub-transaction is closed.
                        st.RollBack();
                    }

                    //Get the specified rebar partition to divide level of rebar
                    string rebarPartition = commonSettings.Partition;
                    string invalidName = Localization.GetString("labelInvalidName", "Invalid name");
                    // Collects the ids of every bar made for this item so they can be put into the
                    // partition in one call.
                    HashSet<ElementId> perimeterRebarIds = new HashSet<ElementId>();

                    // One face gives up to three batches: the straight perimeter curves plus the
                    // two lUShape curve sets.
                    if (item.Count == 1)
                    {
                        var lUShapeCurvesOffset = lUShapeCurvesOne.Item1;
                        var lUShapeCurvesOffsetSecond = lUShapeCurvesOne.Item2;

                        // All three calls share the same id set and owner tag.
                        List<Rebar> perimRebarList = GetRebar(
                                curvesOffsetOne, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                        List<Rebar> rebarLUShapeOffset = GetRebar(
                                lUShapeCurvesOffset, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                        List<Rebar> rebarLUShapeOffsetSecond = GetRebar(
                                lUShapeCurvesOffsetSecond, perimeterRebarIds, OwnerProperty.PerimeterEdge);

                        // The partition is assigned only when a non-blank name is given and the
                        // schema accepts it. A rejected name is skipped without any message.
                        if (!string.IsNullOrWhiteSpace(rebarPartition))
                            if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                _rebarNrSchema.AssignElementsToSequence(
                                    perimeterRebarIds, rebarPartition);

                        // Empty batches are dropped so rebarTotal holds only lists with at least
                        // one bar.
                        if (perimRebarList.Count != 0)
                            rebarTotal.Add(perimRebarList);
                        if (rebarLUShapeOffset.Count != 0)
                            rebarTotal.Add(rebarLUShapeOffset);
                        if (rebarLUShapeOffsetSecond.Count != 0)
                            rebarTotal.Add(rebarLUShapeOffsetSecond);
                    }
                    else
                    {
                        // Both faces: unpacks the External (origin) and Internal (second) lUShape
                        // tuples so that matching sets from each face can be paired.
                        var lUShapeCurvesOffsetOne = lUShapeCurvesOrigin.Item1;
                        var lUShapeCurvesOffsetSecondOne = lUShapeCurvesOrigin.Item2;
                        var lUShapeCurvesOffsetTwo = lUShapeCurvesTwo.Item1;
                        var lUShapeCurvesOffsetSecondTwo = lUShapeCurvesTwo.Item2;

                        // With PerimEdgeSet on, each pair of face curve sets goes through
                        // GetCurvesGroupData: the straight set and each of the two lUShape sets.
                        // Item1 curves with their Item4 lengths become laid-out bars through
                        // GetRebarGroup. Item2 and Item3 curves become plain bars through
                        // GetRebar.
                        if (commonSettings.PerimEdgeSet)
                        {
                            // The External normal stored above is the one used to pair the two
                            // faces.
                            var rebarGroupCurves = RebarCreator.GetCurvesGroupData(
                        curvesOffsetOrigin, curvesOffsetTwo, _wallNormal);

                            var rebarGroupCurvesOne = RebarCreator.GetCurvesGroupData(
                                lUShapeCurvesOffsetOne, lUShapeCurvesOffsetTwo, _wallNormal);

                            var rebarGroupCurvesTwo = RebarCreator.GetCurvesGroupData(
                                lUShapeCurvesOffsetSecondOne, lUShapeCurvesOffsetSecondTwo, _wallNormal);

                            // The item count is passed to GetRebarGroup as the layout count for
                            // every grouped bar. For example, with a count of 2 and Item4 lengths
                            // {a, b}, the first bar gets (2, a) and the second gets (2, b).
                            List<Rebar> perimRebarList = GetRebarGroup(
                                rebarGroupCurves.Item1, rebarGroupCurves.Item4, perimeterRebarIds, item.Count, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarListOne = GetRebarGroup(
                                rebarGroupCurvesOne.Item1, rebarGroupCurvesOne.Item4, perimeterRebarIds, item.Count, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarListTwo = GetRebarGroup(
                                rebarGroupCurvesTwo.Item1, rebarGroupCurvesTwo.Item4, perimeterRebarIds, item.Count, OwnerProperty.PerimeterEdge);

                            // Item2 of each grouping becomes its own batch of bars without a
                            // layout.
                            List<Rebar> perimRebarListMain = GetRebar(
                                rebarGroupCurves.Item2, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarListMainOne = GetRebar(
                                rebarGroupCurvesOne.Item2, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarListMainTwo = GetRebar(
                                rebarGroupCurvesTwo.Item2, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                            // Item3 of each grouping becomes a further batch without a layout.
                            List<Rebar> perimRebarListSecond = GetRebar(
                                rebarGroupCurves.Item3, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarListSecondOne = GetRebar(
                                rebarGroupCurvesOne.Item3, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarListSecondTwo = GetRebar(
                                rebarGroupCurvesTwo.Item3, perimeterRebarIds, OwnerProperty.PerimeterEdge);

                            // All nine batches share one id set, so the whole item goes into the
                            // partition in one call.
                            if (!string.IsNullOrWhiteSpace(rebarPartition))
                                if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                    _rebarNrSchema.AssignElementsToSequence(
                                        perimeterRebarIds, rebarPartition);

                            // Batches are appended in creation order: the three grouped lists,
                            // then the Item2 lists, then the Item3 lists.
                            if (perimRebarList.Count != 0)
                                rebarTotal.Add(perimRebarList);
                            if (perimRebarListOne.Count != 0)
                                rebarTotal.Add(perimRebarListOne);
                            if (perimRebarListTwo.Count != 0)
                                rebarTotal.Add(perimRebarListTwo);
                            if (perimRebarListMain.Count != 0)
                                rebarTotal.Add(perimRebarListMain);
                            if (perimRebarListMainOne.Count != 0)
                                rebarTotal.Add(perimRebarListMainOne);
                            if (perimRebarListMainTwo.Count != 0)
                                rebarTotal.Add(perimRebarListMainTwo);
                            if (perimRebarListSecond.Count != 0)
                                rebarTotal.Add(perimRebarListSecond);
                            if (perimRebarListSecondOne.Count != 0)
                                rebarTotal.Add(perimRebarListSecondOne);
                            if (perimRebarListSecondTwo.Count != 0)
                                rebarTotal.Add(perimRebarListSecondTwo);
                        }
                        else
                        {
                            // Without grouping, the six curve sets (straight plus two lUShape sets
                            // per face) each become separate plain bars, External face first.
                            List<Rebar> perimRebarValue = GetRebar(
                                curvesOffsetOrigin, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarValueOne = GetRebar(
                                lUShapeCurvesOffsetOne, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarValueTwo = GetRebar(
                                lUShapeCurvesOffsetSecondOne, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarValueThree = GetRebar(
                                curvesOffsetTwo, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarValueFour = GetRebar(
                                lUShapeCurvesOffsetTwo, perimeterRebarIds, OwnerProperty.PerimeterEdge);
                            List<Rebar> perimRebarValueFive = GetRebar(
                                lUShapeCurvesOffsetSecondTwo, perimeterRebarIds, OwnerProperty.PerimeterEdge);

                            // Same partition rule, applied once to all six batches of the item.
                            if (!string.IsNullOrWhiteSpace(rebarPartition))
                                if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                    _rebarNrSchema.AssignElementsToSequence(
                                        perimeterRebarIds, rebarPartition);

                            if (perimRebarValue.Count != 0)
                                rebarTotal.Add(perimRebarValue);
                            if (perimRebarValueOne.Count != 0)
                                rebarTotal.Add(perimRebarValueOne);
                            if (perimRebarValueTwo.Count != 0)
                                rebarTotal.Add(perimRebarValueTwo);
                            if (perimRebarValueThree.Count != 0)
                                rebarTotal.Add(perimRebarValueThree);
                            if (perimRebarValueFour.Count != 0)
                                rebarTotal.Add(perimRebarValueFour);
                            if (perimRebarValueFive.Count != 0)
                                rebarTotal.Add(perimRebarValueFive);
                        }
                    }
                }
            }

            // Additional edge items follow the perimeter pattern, but with one curve set per face
            // and no lUShape sets.
            if (config.AdditionalSettings.SideSettings.Items.Count != 0)
            {
                foreach (var item in config.AdditionalSettings.SideSettings.Items)
                {
                    if (item.Count == 0)
                        continue;

                    _rebarBarType = RebarCreator.GetRebarBarType(_doc, item.RebarBarType);
                    // Cancel aborts the run with null. Any other answer skips the remaining
                    // additional items and continues with the door items.
                    if (_rebarBarType is null)
                    {
                        TaskDialogResult dialog = MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString("labelAdditionalEdge", "Additional Edge"));
                        if (dialog == TaskDialogResult.Cancel)
                            return null;
                        break;
                    }

                    List<List<Curve>> curvesOffsetOne = null;
                    List<List<Curve>> curvesOffsetTwo = null;
                    List<List<Curve>> curvesOffsetOrigin = null;

                    AdditionalEdgeRebarCurvesCreator additionalEdgeCurvesCreatorOne;
                    AdditionalEdgeRebarCurvesCreator additionalEdgeCurvesCreatorTwo;
                    AdditionalEdgeRebarCurvesCreator additionalEdgeCurvesCreatorOrigin;
                    // Same rolled-back sub-transaction as for perimeter items; only the curves and
                    // the normal are kept.
                    using (SubTransaction st = new SubTransaction(_doc))
                    {
                        st.Start();

                        Element part = CurveShapeGenerator.GetPartByElement(_doc, _wall, _layerInfo);

                        // Same face choice: a count of 1 means one face (Center counts as
                        // External), any other count means both faces.
                        if (item.Count == 1)
                        {
                            if (item.LayerSide == LayerSideName.Center ||
                                item.LayerSide == LayerSideName.External)
                            {
                                var data = new WallDataCollector(
                                    part,
                                    _layerInfo,
                                    LayerSideName.External,
                                    commonSettings.RemoveInserts);

                                additionalEdgeCurvesCreatorOne = new AdditionalEdgeRebarCurvesCreator(
                                    data,
                                    item,
                                    _rebarBarType,
                                    commonSettings,
                                    doorSettings);

                                curvesOffsetOne = additionalEdgeCurvesCreatorOne.GetAdditionalEdgeCurvesOffset();
                                _wallNormal = data.WallNormal;
                            }
                            else
                            {
                                var data = new WallDataCollector(
                                    part,
                                    _layerInfo,
                                    LayerSideName.Internal,
                                    commonSettings.RemoveInserts);

                                additionalEdgeCurvesCreatorOne = new AdditionalEdgeRebarCurvesCreator(
                                    data,
                                    item,
                                    _rebarBarType,
                                    commonSettings,
                                    doorSettings);

                                curvesOffsetOne = additionalEdgeCurvesCreatorOne.GetAdditionalEdgeCurvesOffset();
                                _wallNormal = data.WallNormal;
                            }
                        }
                        else
                        {
                            // External data gives the origin curves and the normal; the Internal
                            // data below gives the second set.
                            var data = new WallDataCollector(
                                part,
                                _layerInfo,
                                LayerSideName.External,
                                commonSettings.RemoveInserts);

                            additionalEdgeCurvesCreatorOrigin = new AdditionalEdgeRebarCurvesCreator(
                                data,
                                item,
                                _rebarBarType,
                                commonSettings,
                                doorSettings);

                            curvesOffsetOrigin = additionalEdgeCurvesCreatorOrigin.GetAdditionalEdgeCurvesOffset();
                            _wallNormal = data.WallNormal;

                            var dataOne = new WallDataCollector(
                                part,
                                _layerInfo,
                                LayerSideName.Internal,
                                commonSettings.RemoveInserts);

                            additionalEdgeCurvesCreatorTwo = new AdditionalEdgeRebarCurvesCreator(
                                dataOne,
                                item,
                                _rebarBarType,
                                commonSettings,
                                doorSettings);

                            curvesOffsetTwo = additionalEdgeCurvesCreatorTwo.GetAdditionalEdgeCurvesOffset();
                        }
                        // Rolled back after both curve sets are read, as in the perimeter step.
                        st.RollBack();
                    }

                    //Get the specified rebar partition to divide level of rebar
                    string rebarPartition = commonSettings.Partition;
                    string invalidName = Localization.GetString("labelInvalidName", "Invalid name");
                    // A fresh id set per item, so each item is assigned to the partition
                    // separately.
                    HashSet<ElementId> additionalRebarIds = new HashSet<ElementId>();

                    // One face gives a single batch.
                    if (item.Count == 1)
                    {
                        List<Rebar> additionalRebarList = GetRebar(
                        curvesOffsetOne, additionalRebarIds, OwnerProperty.AdditionalEdge);

                        if (!string.IsNullOrWhiteSpace(rebarPartition))
                            if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                _rebarNrSchema.AssignElementsToSequence(
                                    additionalRebarIds, rebarPartition);

                        if (additionalRebarList.Count != 0)
                            rebarTotal.Add(additionalRebarList);
                    }
                    else if (commonSettings.PerimEdgeSet)
                    {
                        // Item1 with Item4 lengths becomes laid-out bars; Item2 and Item3 become
                        // plain bars.
                        var rebarGroupCurves = RebarCreator.GetCurvesGroupData(
                        curvesOffsetOrigin, curvesOffsetTwo, _wallNormal);

                        List<Rebar> additionalRebarList = GetRebarGroup(
                            rebarGroupCurves.Item1, rebarGroupCurves.Item4, additionalRebarIds, item.Count, OwnerProperty.AdditionalEdge);
                        List<Rebar> additionalRebarListMain = GetRebar(
                            rebarGroupCurves.Item2, additionalRebarIds, OwnerProperty.AdditionalEdge);
                        List<Rebar> additionalRebarListSecond = GetRebar(
                            rebarGroupCurves.Item3, additionalRebarIds, OwnerProperty.AdditionalEdge);

                        if (!string.IsNullOrWhiteSpace(rebarPartition))
                            if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                _rebarNrSchema.AssignElementsToSequence(
                                    additionalRebarIds, rebarPartition);

                        if (additionalRebarList.Count != 0)
                            rebarTotal.Add(additionalRebarList);
                        if (additionalRebarListMain.Count != 0)
                            rebarTotal.Add(additionalRebarListMain);
                        if (additionalRebarListSecond.Count != 0)
                            rebarTotal.Add(additionalRebarListSecond);
                    }
                    else
                    {
                        // Without grouping, External bars are created before Internal bars, each
                        // as its own batch.
                        List<Rebar> additionalRebarValue = GetRebar(
                            curvesOffsetOrigin, additionalRebarIds, OwnerProperty.AdditionalEdge);
                        List<Rebar> additionalRebarValueOne = GetRebar(
                            curvesOffsetTwo, additionalRebarIds, OwnerProperty.AdditionalEdge);

                        // Partition assignment covers both faces' bars together.
                        if (!string.IsNullOrWhiteSpace(rebarPartition))
                            if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                _rebarNrSchema.AssignElementsToSequence(
                                    additionalRebarIds, rebarPartition);

                        if (additionalRebarValue.Count != 0)
                            rebarTotal.Add(additionalRebarValue);
                        if (additionalRebarValueOne.Count != 0)
                            rebarTotal.Add(additionalRebarValueOne);
                    }
                }
            }

            // Door items are processed only when at least one of the two door creation options is
            // on, even if items are configured.
            if (config.DoorSettings.SideSettings.Items.Count != 0)
            {
                if (doorSettings.CreatePerimeterDoorRebar ||
                    doorSettings.CreateOpeningDoorRebar)
                {
                    foreach (var item in config.DoorSettings.SideSettings.Items)
                    {
                        // Zero-count door items are skipped without looking up a bar type.
                        if (item.Count == 0)
                            continue;

                        _rebarBarType = RebarCreator.GetRebarBarType(_doc, item.RebarBarType);
                        // Cancel returns null. Any other answer leaves the door loop, and the run
                        // goes straight to the final view settings.
                        if (_rebarBarType is null)
                        {
                            TaskDialogResult dialog = MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString("labelDoorEdge", "Door Edge"));
                            if (dialog == TaskDialogResult.Cancel)
                                return null;
                            break;
                        }

                        List<List<Curve>> curvesOffsetOne = null;
                        List<List<Curve>> curvesOffsetTwo = null;
                        List<List<Curve>> curvesOffsetOrigin = null;

                        DoorEdgeRebarCurvesCreator doorEdgeCurvesCreatorOne;
                        DoorEdgeRebarCurvesCreator doorEdgeCurvesCreatorTwo;
                        DoorEdgeRebarCurvesCreator doorEdgeCurvesCreatorOrigin;
                        // Door curves are also gathered in a sub-transaction that is always rolled
                        // back, so only the in-memory curves survive.
                        using (SubTransaction st = new SubTransaction(_doc))
                        {
                            st.Start();

                            Element part = CurveShapeGenerator.GetPartByElement(_doc, _wall, _layerInfo);

                            // Same face choice as the other groups, with GetDoorCurves supplying
                            // the curves.
                            if (item.Count == 1)
                            {
                                if (item.LayerSide == LayerSideName.Center ||
                                    item.LayerSide == LayerSideName.External)
                                {
                                    var data = new WallDataCollector(
                                        part,
                                        _layerInfo,
                                        LayerSideName.External,
                                        commonSettings.RemoveInserts);

                                    doorEdgeCurvesCreatorOne = new DoorEdgeRebarCurvesCreator(
                                        data,
                                        item,
                                        _rebarBarType,
                                        commonSettings,
                                        doorSettings);

                                    curvesOffsetOne = doorEdgeCurvesCreatorOne.GetDoorCurves();
                                    _wallNormal = data.WallNormal;
                                }
                                else
                                {
                                    var data = new WallDataCollector(
                                        part,
                                        _layerInfo,
                                        LayerSideName.Internal,
                                        commonSettings.RemoveInserts);

                                    doorEdgeCurvesCreatorOne = new DoorEdgeRebarCurvesCreator(
                                        data,
                                        item,
                                        _rebarBarType,
                                        commonSettings,
                                        doorSettings);

                                    curvesOffsetOne = doorEdgeCurvesCreatorOne.GetDoorCurves();
                                    _wallNormal = data.WallNormal;
                                }
                            }
                            else
                            {
                                // Both faces: External gives the origin curves and the normal, and
                                // Internal gives the second set.
                                var dataOrigin = new WallDataCollector(
                                    part,
                                    _layerInfo,
                                    LayerSideName.External,
                                    commonSettings.RemoveInserts);

                                doorEdgeCurvesCreatorOrigin = new DoorEdgeRebarCurvesCreator(
                                    dataOrigin,
                                    item,
                                    _rebarBarType,
                                    commonSettings,
                                    doorSettings);

                                curvesOffsetOrigin = doorEdgeCurvesCreatorOrigin.GetDoorCurves();
                                _wallNormal = dataOrigin.WallNormal;

                                var dataOne = new WallDataCollector(
                                    part,
                                    _layerInfo,
                                    LayerSideName.Internal,
                                    commonSettings.RemoveInserts);

                                doorEdgeCurvesCreatorTwo = new DoorEdgeRebarCurvesCreator(
                                    dataOne,
                                    item,
                                    _rebarBarType,
                                    commonSettings,
                                    doorSettings);

                                curvesOffsetTwo = doorEdgeCurvesCreatorTwo.GetDoorCurves();
                            }
                            // Rolled back only after both face curve sets have been read.
                            st.RollBack();
                        }

                        //Get the specified rebar partition to divide level of rebar
                        string rebarPartition = commonSettings.Partition;
                        string invalidName = Localization.GetString("labelInvalidName", "Invalid name");
                        HashSet<ElementId> doorRebarIds = new HashSet<ElementId>();

                        // One face gives one batch of door bars.
                        if (item.Count == 1)
                        {
                            List<Rebar> rebarList = GetRebar(
                                curvesOffsetOne, doorRebarIds, OwnerProperty.DoorEdge);

                            if (!string.IsNullOrWhiteSpace(rebarPartition))
                                if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                    _rebarNrSchema.AssignElementsToSequence(
                                        doorRebarIds, rebarPartition);

                            if (rebarList.Count != 0)
                                rebarTotal.Add(rebarList);
                        }
                        else if (commonSettings.DoorSet)
                        {
                            var rebarGroupCurves = RebarCreator.GetCurvesGroupData(
                            curvesOffsetOrigin, curvesOffsetTwo, _wallNormal);

                            // Grouped door bars get the item count and their matching Item4 length
                            // through GetRebarGroup.
                            List<Rebar> doorRebarList = GetRebarGroup(
                                rebarGroupCurves.Item1, rebarGroupCurves.Item4, doorRebarIds, item.Count, OwnerProperty.DoorEdge);
                            List<Rebar> doorRebarListMain = GetRebar(
                                rebarGroupCurves.Item2, doorRebarIds, OwnerProperty.DoorEdge);
                            List<Rebar> doorRebarListSecond = GetRebar(
                                rebarGroupCurves.Item3, doorRebarIds, OwnerProperty.DoorEdge);

                            if (!string.IsNullOrWhiteSpace(rebarPartition))
                                if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                    _rebarNrSchema.AssignElementsToSequence(
                                        doorRebarIds, rebarPartition);

                            if (doorRebarList.Count != 0)
                                rebarTotal.Add(doorRebarList);
                            if (doorRebarListMain.Count != 0)
                                rebarTotal.Add(doorRebarListMain);
                            if (doorRebarListSecond.Count != 0)
                                rebarTotal.Add(doorRebarListSecond);
                        }
                        else
                        {
                            // Without grouping, the External and Internal door curves become
                            // separate batches, External first.
                            List<Rebar> doorRebarValue = GetRebar(
                                curvesOffsetOrigin, doorRebarIds, OwnerProperty.DoorEdge);
                            List<Rebar> doorRebarValueOne = GetRebar(
                                curvesOffsetTwo, doorRebarIds, OwnerProperty.DoorEdge);

                            if (!string.IsNullOrWhiteSpace(rebarPartition))
                                if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                    _rebarNrSchema.AssignElementsToSequence(
                                        doorRebarIds, rebarPartition);

                            if (doorRebarValue.Count != 0)
                                rebarTotal.Add(doorRebarValue);
                            if (doorRebarValueOne.Count != 0)
                                rebarTotal.Add(doorRebarValueOne);
                        }
                    }
                }
            }

            // Post-processing runs only when some bar was created, and it covers every batch,
            // including the opening bars.
            if (rebarTotal.Any())
            {
                // Applied to all collected bars in one call, after every group has been created.
                RebarCreator.SetPrefferedConstraintToHostFaceAll(rebarTotal);

                // Both view options act only on the active view of the passed UI document.
                if (commonSettings.IsSolidInView)
                    RebarCreator.SetSolidIn3DViewRebar(uiDoc.ActiveView, rebarTotal);

                if (commonSettings.IsUnobscured)
                    RebarCreator.SetUnobscuredInViewRebar(uiDoc.ActiveView, rebarTotal);
            }

            // Without a cancel, the result is a list that may be empty but is never null.
            return rebarTotal;
        }

        /// <summary>
        /// Builds the bars for one edge of all openings (given by pos) and tags them with owner. It
        /// returns null if the user cancels a missing-bar-type warning, and otherwise a list of
        /// non-empty batches, which is empty when no item has a count. Any answer other than Cancel
        /// stops at that item and returns the batches built so far.
        /// </summary>
        private static List<List<Rebar>> GetOpenEdgeRebar(
            SideSettings<EdgeItemInConfig> openConfigItems,
            CommonSettings commonSettings,
            DoorCommonSettings doorSettings,
            string openName,
            OwnerProperty owner,
            PositionName pos)
        {
            List<List<Rebar>> openRebarTotal = new List<List<Rebar>>();
            // With no items, the empty list is returned, so the caller sees success with nothing
            // to add.
            if (openConfigItems.Items.Count != 0)
            {
                foreach (var item in openConfigItems.Items)
                {
                    if (item.Count == 0)
                        continue;

                    _rebarBarType = RebarCreator.GetRebarBarType(_doc, item.RebarBarType);
                    if (_rebarBarType is null)
                    {
                        // openName is put in front of the warning text so the user can see which
                        // opening side lacks a bar type.
                        TaskDialogResult dialog = MessageGenerator.ShowRebarTypeWarningCancel(openName + " " + Localization.GetString("labeloOpeningEdge", "Opening Edge"));
                        if (dialog == TaskDialogResult.Cancel)
                            return null;
                        break;
                    }

                    // Opening curves come nested three levels deep and are flattened with
                    // ListCombinator.GetOpenCurvesToSingleList before bars are created. They start
                    // as empty lists, so flattening never gets null.
                    List<List<List<Curve>>> openingCurves = new List<List<List<Curve>>>();
                    List<List<List<Curve>>> openingCurvesOriginal = new List<List<List<Curve>>>();
                    List<List<List<Curve>>> openingCurvesSecond = new List<List<List<Curve>>>();

                    OpeningEdgeRebarCurvesCreator openingEdgeCurvesCreatorOne;
                    OpeningEdgeRebarCurvesCreator openingEdgeCurvesCreatorOriginal;
                    OpeningEdgeRebarCurvesCreator openingEdgeCurvesCreatorSecond;
                    // Same rolled-back sub-transaction pattern as the other groups; the opening
                    // curves and the normal outlive it.
                    using (SubTransaction st = new SubTransaction(_doc))
                    {
                        st.Start();

                        Element part = CurveShapeGenerator.GetPartByElement(_doc, _wall, _layerInfo);

                        // A count of 1 builds curves on one face (Center counts as External); any
                        // other count builds them on both faces.
                        if (item.Count == 1)
                        {
                            if (item.LayerSide == LayerSideName.Center ||
                                item.LayerSide == LayerSideName.External)
                            {
                                var data = new WallDataCollector(
                                    part,
                                    _layerInfo,
                                    LayerSideName.External,
                                    commonSettings.RemoveInserts);

                                // pos tells the creator which edge of the openings to produce
                                // curves for; the same value is passed for both faces.
                                openingEdgeCurvesCreatorOne = new OpeningEdgeRebarCurvesCreator(
                                    data,
                                    item,
                                    _rebarBarType,
                                    pos,
                                    commonSettings,
                                    doorSettings);

                                openingCurves = openingEdgeCurvesCreatorOne.GetOpeningsEdgeCurves();
                                _wallNormal = data.WallNormal;
                            }
                            else
                            {
                                var data = new WallDataCollector(
                                    part,
                                    _layerInfo,
                                    LayerSideName.Internal,
                                    commonSettings.RemoveInserts);

                                openingEdgeCurvesCreatorOne = new OpeningEdgeRebarCurvesCreator(
                                    data,
                                    item,
                                    _rebarBarType,
                                    pos,
                                    commonSettings,
                                    doorSettings);

                                openingCurves = openingEdgeCurvesCreatorOne.GetOpeningsEdgeCurves();
                                _wallNormal = data.WallNormal;
                            }
                        }
                        else
                        {
                            // External data gives the original curves and the normal used later
                            // for grouping and creation.
                            var dataOrigin = new WallDataCollector(
                                part,
                                _layerInfo,
                                LayerSideName.External,
                                commonSettings.RemoveInserts);

                            openingEdgeCurvesCreatorOriginal = new OpeningEdgeRebarCurvesCreator(
                                dataOrigin,
                                item,
                                _rebarBarType,
                                pos,
                                commonSettings,
                                doorSettings);

                            openingCurvesOriginal = openingEdgeCurvesCreatorOriginal.GetOpeningsEdgeCurves();
                            _wallNormal = dataOrigin.WallNormal;

                            // Internal data for the second face, built from the same part and
                            // layer info.
                            var dataOneSecond = new WallDataCollector(
                                part,
                                _layerInfo,
                                LayerSideName.Internal,
                                commonSettings.RemoveInserts);

                            openingEdgeCurvesCreatorSecond = new OpeningEdgeRebarCurvesCreator(
                                dataOneSecond,
                                item,
                                _rebarBarType,
                                pos,
                                commonSettings,
                                doorSettings);

                            openingCurvesSecond = openingEdgeCurvesCreatorSecond.GetOpeningsEdgeCurves();
                        }
                        // Rolled back once both faces' curves are stored in the local lists.
                        st.RollBack();
                    }

                    //Get the specified rebar partition to divide level of rebar
                    string rebarPartition = commonSettings.Partition;
                    string invalidName = Localization.GetString("labelInvalidName", "Invalid name");
                    // Per-item id set for the partition call below.
                    HashSet<ElementId> openingRebarIds = new HashSet<ElementId>();

                    // One face: the curves are flattened and become one batch tagged with the
                    // side's owner.
                    if (item.Count == 1)
                    {
                        List<List<Curve>> openingCurvesValues = ListCombinator.GetOpenCurvesToSingleList(openingCurves);
                        List<Rebar> openingRebarList = GetRebar(
                            openingCurvesValues, openingRebarIds, owner);

                        if (!string.IsNullOrWhiteSpace(rebarPartition))
                            if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                _rebarNrSchema.AssignElementsToSequence(
                                    openingRebarIds, rebarPartition);

                        if (openingRebarList.Count != 0)
                            openRebarTotal.Add(openingRebarList);
                    }
                    else if (commonSettings.OpenEdgeSet)
                    {
                        List<List<Curve>> openingCurvesValueOriginal = ListCombinator.GetOpenCurvesToSingleList(openingCurvesOriginal);
                        List<List<Curve>> openingCurvesValueSecond = ListCombinator.GetOpenCurvesToSingleList(openingCurvesSecond);

                        // Both faces are flattened first so that GetCurvesGroupData gets two plain
                        // lists of curve lists.
                        var rebarGroup = RebarCreator.GetCurvesGroupData(
                        openingCurvesValueOriginal, openingCurvesValueSecond, _wallNormal);

                        // Item1 with its Item4 lengths becomes laid-out bars; Item2 and Item3
                        // become plain batches.
                        List<Rebar> openingRebarList = GetRebarGroup(
                            rebarGroup.Item1, rebarGroup.Item4, openingRebarIds, item.Count, owner);
                        List<Rebar> openingRebarListMain = GetRebar(
                                rebarGroup.Item2, openingRebarIds, owner);
                        List<Rebar> openingRebarListSecond = GetRebar
                            (rebarGroup.Item3, openingRebarIds, owner);

                        if (!string.IsNullOrWhiteSpace(rebarPartition))
                            if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                _rebarNrSchema.AssignElementsToSequence(
                                    openingRebarIds, rebarPartition);

                        if (openingRebarList.Count != 0)
                            openRebarTotal.Add(openingRebarList);
                        if (openingRebarListMain.Count != 0)
                            openRebarTotal.Add(openingRebarListMain);
                        if (openingRebarListSecond.Count != 0)
                            openRebarTotal.Add(openingRebarListSecond);
                    }
                    else
                    {
                        // Without grouping, each face is flattened and turned into its own batch,
                        // External first.
                        List<List<Curve>> openingCurvesValueOriginal = ListCombinator.GetOpenCurvesToSingleList(openingCurvesOriginal);
                        List<List<Curve>> openingCurvesValueSecond = ListCombinator.GetOpenCurvesToSingleList(openingCurvesSecond);

                        List<Rebar> openingRebarValue = GetRebar(
                            openingCurvesValueOriginal, openingRebarIds, owner);
                        List<Rebar> openingRebarValueOne = GetRebar(
                            openingCurvesValueSecond, openingRebarIds, owner);

                        if (!string.IsNullOrWhiteSpace(rebarPartition))
                            if (NumberingSchema.IsValidPartitionName(rebarPartition, out invalidName))
                                _rebarNrSchema.AssignElementsToSequence(
                                    openingRebarIds, rebarPartition);

                        if (openingRebarValue.Count != 0)
                            openRebarTotal.Add(openingRebarValue);
                        if (openingRebarValueOne.Count != 0)
                            openRebarTotal.Add(openingRebarValueOne);
                    }
                }
            }

            // Only non-empty batches were added, so each entry holds at least one bar.
            return openRebarTotal;
        }

        /// <summary>
        /// Creates bars from the given curves with the shared static bar type, hook settings and
        /// wall normal, then sets a layout on each bar. rebarList[i] is paired with arrayLengths[i]
        /// by index. Each new bar id is added to rebarIds so the caller can assign the partition
        /// afterwards.
        /// </summary>
        private static List<Rebar> GetRebarGroup(
            List<List<Curve>> rebarCurves,
            List<double> arrayLengths,
            ISet<ElementId> rebarIds,
            int count,
            OwnerProperty owner)
        {
            // Runs on the wall with the same curves and lengths before any bar is created.
            RebarCreator.CheckForExistingRebarInElement(_wall, rebarCurves, arrayLengths);
            // The hook fields and style are fixed, so only the curves, the wall and the current
            // bar type differ from call to call.
            RebarCreatorData data = new RebarCreatorData(
                _wall,
                rebarCurves,
                _rebarStyle,
                _rebarBarType,
                _rebarStartHookType,
                _rebarEndHookType,
                _rebarStartHookOrient,
                _rebarEndHookOrient);

            // Bars are oriented with the normal stored while this item's curves were computed.
            var rebarList = RebarCreator.CreateRebar(_doc, data, _wallNormal);
            // An owner entry is recorded only for a non-empty result, so RebarOwners gains one
            // list per non-empty batch.
            if (rebarList.Count != 0)
                RebarOwners.Add(RebarCreator.SetRebarOwner(rebarList, owner));

            // Each bar's layout gets the item count and its own array length; the last argument is
            // always false here.
            for (int i = 0; i < rebarList.Count; i++)
            {
                rebarIds.Add(rebarList[i].Id);
                RebarCreator.SetLayoutNumberWithSpacing(rebarList[i], count, arrayLengths[i], false);
            }

            return rebarList;
        }

        /// <summary>
        /// Same as GetRebarGroup without a layout step: it checks, creates and tags the bars, then
        /// adds their ids to the caller's set for the later partition assignment.
        /// </summary>
        private static List<Rebar> GetRebar(
            List<List<Curve>> rebarCurves,
            ISet<ElementId> rebarIds,
            OwnerProperty owner)
        {
            // This overload of the existing-rebar check gets only the wall and the curves, since
            // no array lengths are involved.
            RebarCreator.CheckForExistingRebarInElement(_wall, rebarCurves);
            RebarCreatorData data = new RebarCreatorData(
                _wall,
                rebarCurves,
                _rebarStyle,
                _rebarBarType,
                _rebarStartHookType,
                _rebarEndHookType,
                _rebarStartHookOrient,
                _rebarEndHookOrient);

            // Uses the bar type and normal set for the current item, so it must run after that
            // item's curve step.
            var rebarList = RebarCreator.CreateRebar(_doc, data, _wallNormal);
            if (rebarList.Count != 0)
                RebarOwners.Add(RebarCreator.SetRebarOwner(rebarList, owner));

            // No layout is applied here, so these bars keep whatever CreateRebar gave them.
            foreach (var rebar in rebarList)
                rebarIds.Add(rebar.Id);

            return rebarList;
        }

        #endregion
    }
}
