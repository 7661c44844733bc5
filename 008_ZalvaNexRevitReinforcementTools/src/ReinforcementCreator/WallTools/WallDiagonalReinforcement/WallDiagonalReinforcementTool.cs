/*
 * Creates diagonal reinforcement around wall openings, along the wall perimeter and at doors, and
 * returns the created bars grouped by creation call. Each configured item first builds its bar
 * curves inside a sub-transaction that is always rolled back; the bars are then created outside
 * it, so only the final rebar stays in the document. The public entry point stores the document,
 * wall, bar type and wall directions in static fields, and the private helpers read those fields
 * when they create bars. Once all three item groups are done, the collected groups are shifted
 * where bars intersect, constrained to the host, and given their view settings.
 */
using Ac.Mui;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Diagonal;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid;
using ZalvaNex.Revit.ReinforcementTools.Services;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System.Collections.Generic;


namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallDiagonalReinforcement
{
    /// <summary>
    /// Stateless between calls only in the sense that each call to CreateDiagonalRebar overwrites
    /// the static fields; the helpers must run after those fields are set within the same call.
    /// </summary>
    public class WallDiagonalReinforcementTool
    {
        #region Fields

        /// <summary>
        /// Document of the active UI document, set at the start of each CreateDiagonalRebar call
        /// and used by every creation helper.
        /// </summary>
        private static Document _doc;
        /// <summary>
        /// Host wall passed to CreateDiagonalRebar; GetRebar and GetRebarGroup create every bar on
        /// this element.
        /// </summary>
        private static Element _wall;
        /// <summary>
        /// Layer configuration used to pick the wall part and to build each WallDataCollector.
        /// </summary>
        private static HostObjectLayerConfigVM _layerInfo;

        /// <summary>
        /// Wall normal and south-west direction come from the last WallDataCollector that ran on an
        /// external or single side. Internal-only collectors built in the two-sided branches never
        /// set them.
        /// </summary>
        private static XYZ _wallNormal = null;
        /// <summary>
        /// Passed to MoveDiagonalRebarByDiameterIfIntersects after all groups are created, so only
        /// the value from the last processed item is used there.
        /// </summary>
        private static XYZ _southWestDirect = null;

        /// <summary>
        /// Rebar numbering schema of the document; GetDiagonalRebar assigns new bar IDs to a
        /// partition through it.
        /// </summary>
        private static NumberingSchema _rebarNrSchema = null;

        /// <summary>
        /// Style, hook types and hook orientations stay fixed for all diagonal bars; only
        /// _rebarBarType changes per configured item.
        /// </summary>
        private static RebarStyle _rebarStyle = RebarStyle.Standard;
        /// <summary>
        /// Overwritten for each configured item before its curves are built, so GetRebar and
        /// GetRebarGroup always use the current item's bar type.
        /// </summary>
        private static RebarBarType _rebarBarType = null;
        private static RebarHookType _rebarStartHookType = null;
        private static RebarHookType _rebarEndHookType = null;
        private static RebarHookOrientation _rebarStartHookOrient = RebarHookOrientation.Right;
        private static RebarHookOrientation _rebarEndHookOrient = RebarHookOrientation.Right;

        /// <summary>
        /// One entry is added per helper call that created at least one bar, holding the owner tags
        /// of those bars; reset at the start of every CreateDiagonalRebar call.
        /// </summary>
        public static List<List<OwnerProperty>> RebarOwners { get; private set; }
        /// <summary>
        /// Accumulates every non-empty bar group created during one call; this is the list that is
        /// returned and post-processed.
        /// </summary>
        private static List<List<Rebar>> _diagonalRebar;
        #endregion
        /// <summary>
        /// Returns null if the user cancels a missing-bar-type warning; otherwise returns the list
        /// of non-empty bar groups, which is empty when no item has a nonzero count. Opening,
        /// perimeter and door items are processed in that order, and each follows the same
        /// curve-building and rebar-creation steps.
        /// </summary>
        public static List<List<Rebar>> CreateDiagonalRebar(UIDocument uiDoc, Element wall, 
            WallDiagReinforcementConfiguration config, HostObjectLayerConfigVM layerInfo, CommonSettings commonSettings, DoorCommonSettings doorSettings)
        {
            // These assignments must come before any helper call, because GetRebar and
            // GetRebarGroup read _doc and _wall from the static fields.
            _doc = uiDoc.Document;
            _wall = wall;
            _layerInfo = layerInfo;

            _rebarNrSchema = NumberingSchema.GetNumberingSchema(_doc, NumberingSchemaTypes.StructuralNumberingSchemas.Rebar);

            Curve wallCenterCurve = null;

            // Both result lists are recreated here, so groups and owner tags from an earlier call
            // never carry over.
            _diagonalRebar = new List<List<Rebar>>();
            RebarOwners = new List<List<OwnerProperty>>();

            // Each opening item is handled on its own: it gets its own bar type, curves and
            // creation call, with the opening-diagonal set flag and owner tag.
            if (config.OpeningSettings.SideSettings.Items.Count != 0)
            {
                foreach (DiagItemInConfig opeRebarConfig in config.OpeningSettings.SideSettings.Items)
                {
                    // Any item shorter than this length threshold is forced to zero count, which
                    // changes the configuration object itself and skips the item below.
                    if (opeRebarConfig.BarLength < 0.000328084)
                        opeRebarConfig.Count = 0;
                    if (opeRebarConfig.Count != 0)
                    {
                        // The bar type is looked up by the configured name; a null result means
                        // the document has no matching type.
                        _rebarBarType = RebarCreator.GetRebarBarType(_doc, opeRebarConfig.RebarBarType);
                        if (_rebarBarType == null)
                        {
                            // Cancel aborts the whole method with null. Any other answer breaks
                            // out of the opening loop only, so later opening items are skipped
                            // while the perimeter and door groups still run.
                            if (MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString("labelOpeningDiagonal", "Opening Diagonal")) == TaskDialogResult.Cancel)
                                return null;
                            break;
                        }

                        List<List<Curve>> diagRebarCrv = null;
                        List<List<Curve>> diagExteRebarCrv = null;
                        List<List<Curve>> diagInteRebarCrv = null;

                        // Curve building runs inside a sub-transaction that is rolled back
                        // afterwards. Whatever GetPartByElement and the collectors change in the
                        // document is undone, and the computed curves remain usable as plain
                        // geometry objects.
                        using (SubTransaction transaction = new SubTransaction(_doc))
                        {
                            transaction.Start();

                            // The wall part is resolved inside the sub-transaction because it only
                            // has to exist while the collectors read its geometry.
                            Element wallPart = CurveShapeGenerator.GetPartByElement(_doc, wall, _layerInfo);

                            // A count of 1 means one layer of bars on a single side. Center and
                            // External both use the external face; any other side uses the
                            // internal face. Example: Count 1 with LayerSide Center produces
                            // curves from the External collector in diagRebarCrv.
                            if (opeRebarConfig.Count == 1)
                            {
                                if (opeRebarConfig.LayerSide == LayerSideName.Center ||
                                    opeRebarConfig.LayerSide == LayerSideName.External)
                                {
                                    WallDataCollector wallData = new WallDataCollector(wallPart, _layerInfo, LayerSideName.External,
                                        commonSettings.RemoveInserts);
                                    OpeningDiagonalRebarCurvesCreator rebarCreator = new OpeningDiagonalRebarCurvesCreator(
                                        wallData, opeRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                    diagRebarCrv = rebarCreator.GetDiagonalCurves();
                                    _wallNormal = wallData.WallNormal;
                                    _southWestDirect = wallData.SouthWestDirection;
                                    wallCenterCurve = wallData.GetLayerCenterCurve();
                                }
                                else
                                {
                                    WallDataCollector wallData = new WallDataCollector(wallPart, _layerInfo, LayerSideName.Internal,
                                        commonSettings.RemoveInserts);
                                    OpeningDiagonalRebarCurvesCreator rebarCreator = new OpeningDiagonalRebarCurvesCreator(
                                        wallData, opeRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                    diagRebarCrv = rebarCreator.GetDiagonalCurves();
                                    _wallNormal = wallData.WallNormal;
                                    _southWestDirect = wallData.SouthWestDirection;
                                    wallCenterCurve = wallData.GetLayerCenterCurve();
                                }
                            }
                            else
                            {
                                // Any count other than 0 or 1 builds two curve sets, one from the
                                // external face and one from the internal face, stored in
                                // diagExteRebarCrv and diagInteRebarCrv.
                                WallDataCollector wallData = new WallDataCollector(wallPart, _layerInfo, LayerSideName.External,
                                    commonSettings.RemoveInserts);
                                OpeningDiagonalRebarCurvesCreator rebarCreator = new OpeningDiagonalRebarCurvesCreator(
                                    wallData, opeRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                diagExteRebarCrv = rebarCreator.GetDiagonalCurves();
                                _wallNormal = wallData.WallNormal;
                                _southWestDirect = wallData.SouthWestDirection;
                                wallCenterCurve = wallData.GetLayerCenterCurve();

                                // The internal collector is built after the external values have
                                // been stored, so the normal, direction and center curve still
                                // come from the external side.
                                WallDataCollector wallData2 = new WallDataCollector(wallPart, _layerInfo, LayerSideName.Internal,
                                    commonSettings.RemoveInserts);
                                // The item's LayerSide is set to Internal before the second
                                // creator reads it, and the change stays on the configuration item
                                // after this method returns.
                                opeRebarConfig.LayerSide = LayerSideName.Internal;
                                OpeningDiagonalRebarCurvesCreator rebarCreator2 = new OpeningDiagonalRebarCurvesCreator(
                                    wallData2, opeRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                diagInteRebarCrv = rebarCreator2.GetDiagonalCurves();
                            }

                            // The rollback has to finish before GetDiagonalRebar runs; otherwise
                            // the created bars would be undone together with the temporary
                            // document changes.
                            transaction.RollBack();
                        }

                        // Only the curve lists filled for this count are non-null: diagRebarCrv
                        // for count 1, the exterior and interior lists otherwise.
                        GetDiagonalRebar(diagRebarCrv, diagExteRebarCrv, diagInteRebarCrv, opeRebarConfig.Count,
                            commonSettings.Partition, commonSettings.OpenDiagonalSet, OwnerProperty.OpeningDiagonalEdgeBar);
                    }
                }
            }

            // Perimeter items follow the same steps as opening items, but use the perimeter curve
            // creator, the perimeter set flag and the perimeter owner tag.
            if (config.PerimeterSettings.SideSettings.Items.Count != 0)
            {
                foreach (DiagItemInConfig perimRebarConfig in config.PerimeterSettings.SideSettings.Items)
                {
                    if (perimRebarConfig.BarLength < 0.000328084)
                        perimRebarConfig.Count = 0;
                    if (perimRebarConfig.Count != 0)
                    {
                        _rebarBarType = RebarCreator.GetRebarBarType(_doc, perimRebarConfig.RebarBarType);
                        if (_rebarBarType == null)
                        {
                            // Cancel returns null and discards the rest of the work, but bars
                            // created for earlier opening items stay in the document.
                            if (MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString("labelPerimeterDiagonal", "Perimeter Diagonal")) == TaskDialogResult.Cancel)
                                return null;
                            break;
                        }

                        List<List<Curve>> diagRebarCrv = null;
                        List<List<Curve>> diagExteRebarCrv = null;
                        List<List<Curve>> diagInteRebarCrv = null;

                        using (SubTransaction transaction = new SubTransaction(_doc))
                        {
                            transaction.Start();

                            Element wallPart = CurveShapeGenerator.GetPartByElement(_doc, wall, _layerInfo);

                            if (perimRebarConfig.Count == 1)
                            {
                                if (perimRebarConfig.LayerSide == LayerSideName.Center ||
                                    perimRebarConfig.LayerSide == LayerSideName.External)
                                {
                                    WallDataCollector wallData = new WallDataCollector(wallPart, _layerInfo, LayerSideName.External,
                                        commonSettings.RemoveInserts);
                                    PerimeterDiagonalRebarCurvesCreator rebarCreator = new PerimeterDiagonalRebarCurvesCreator(
                                        wallData, perimRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                    diagRebarCrv = rebarCreator.GetDiagonalCurves();
                                    _wallNormal = wallData.WallNormal;
                                    _southWestDirect = wallData.SouthWestDirection;
                                    wallCenterCurve = wallData.GetLayerCenterCurve();
                                }
                                else
                                {
                                    WallDataCollector wallData = new WallDataCollector(wallPart, _layerInfo, LayerSideName.Internal,
                                        commonSettings.RemoveInserts);
                                    PerimeterDiagonalRebarCurvesCreator rebarCreator = new PerimeterDiagonalRebarCurvesCreator(
                                        wallData, perimRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                    diagRebarCrv = rebarCreator.GetDiagonalCurves();
                                    _wallNormal = wallData.WallNormal;
                                    _southWestDirect = wallData.SouthWestDirection;
                                    wallCenterCurve = wallData.GetLayerCenterCurve();
                                }
                            }
                            else
                            {
                                WallDataCollector wallData = new WallDataCollector(wallPart, _layerInfo, LayerSideName.External,
                                    commonSettings.RemoveInserts);
                                PerimeterDiagonalRebarCurvesCreator rebarCreator = new PerimeterDiagonalRebarCurvesCreator(
                                    wallData, perimRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                diagExteRebarCrv = rebarCreator.GetDiagonalCurves();
                                _wallNormal = wallData.WallNormal;
                                _southWestDirect = wallData.SouthWestDirection;
                                wallCenterCurve = wallData.GetLayerCenterCurve();

                                WallDataCollector wallData2 = new WallDataCollector(wallPart, _layerInfo, LayerSideName.Internal,
                                    commonSettings.RemoveInserts);
                                // Same as in the opening branch: the perimeter item keeps
                                // LayerSide Internal after this call.
                                perimRebarConfig.LayerSide = LayerSideName.Internal;
                                PerimeterDiagonalRebarCurvesCreator rebarCreator2 = new PerimeterDiagonalRebarCurvesCreator(
                                    wallData2, perimRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                diagInteRebarCrv = rebarCreator2.GetDiagonalCurves();
                            }

                            transaction.RollBack();
                        }

                        // Perimeter bars are added to the same _diagonalRebar list, after any
                        // opening groups.
                        GetDiagonalRebar(diagRebarCrv, diagExteRebarCrv, diagInteRebarCrv, perimRebarConfig.Count,
                            commonSettings.Partition, commonSettings.PerimDiagonalSet, OwnerProperty.PerimeterDiagonal);
                    }
                }
            }

            // Door items are processed only when the configuration has door items and at least one
            // of the two door creation flags is set.
            if (config.DoorSettings.SideSettings.Items.Count != 0)
            {
                if (doorSettings.CreatePerimeterDoorRebar || doorSettings.CreateOpeningDoorRebar)
                {
                    foreach (DiagItemInConfig doorRebarConfig in config.DoorSettings.SideSettings.Items)
                    {
                        if (doorRebarConfig.BarLength < 0.000328084)
                            doorRebarConfig.Count = 0;
                        if (doorRebarConfig.Count != 0)
                        {
                            _rebarBarType = RebarCreator.GetRebarBarType(_doc, doorRebarConfig.RebarBarType);
                            if (_rebarBarType == null)
                            {
                                if (MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString("labelDoorDiagonal", "Door Diagonal")) == TaskDialogResult.Cancel)
                                    return null;
                                // Leaves only the door item loop; the post-processing below still
                                // runs on everything created so far.
                                break;
                            }

                            List<List<Curve>> diagRebarCrv = null;
                            List<List<Curve>> diagExteRebarCrv = null;
                            List<List<Curve>> diagInteRebarCrv = null;

                            using (SubTransaction transaction = new SubTransaction(_doc))
                            {
                                transaction.Start();

                                Element wallPart = CurveShapeGenerator.GetPartByElement(_doc, wall, _layerInfo);

                                if (doorRebarConfig.Count == 1)
                                {
                                    if (doorRebarConfig.LayerSide == LayerSideName.Center ||
                                        doorRebarConfig.LayerSide == LayerSideName.External)
                                    {
                                        WallDataCollector wallData = new WallDataCollector(wallPart, _layerInfo, LayerSideName.External,
                                            commonSettings.RemoveInserts);
                                        DoorDiagonalRebarCurvesCreator rebarCreator = new DoorDiagonalRebarCurvesCreator(
                                            wallData, doorRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                        diagRebarCrv = rebarCreator.GetDiagonalCurves();
                                        _wallNormal = wallData.WallNormal;
                                        _southWestDirect = wallData.SouthWestDirection;
                                        wallCenterCurve = wallData.GetLayerCenterCurve();
                                    }
                                    else
                                    {
                                        WallDataCollector wallData = new WallDataCollector(wallPart, _layerInfo, LayerSideName.Internal,
                                            commonSettings.RemoveInserts);
                                        DoorDiagonalRebarCurvesCreator rebarCreator = new DoorDiagonalRebarCurvesCreator(
                                            wallData, doorRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                        diagRebarCrv = rebarCreator.GetDiagonalCurves();
                                        _wallNormal = wallData.WallNormal;
                                        _southWestDirect = wallData.SouthWestDirection;
                                        wallCenterCurve = wallData.GetLayerCenterCurve();
                                    }
                                }
                                else
                                {
                                    WallDataCollector wallData = new WallDataCollector(wallPart, _layerInfo, LayerSideName.External,
                                        commonSettings.RemoveInserts);
                                    DoorDiagonalRebarCurvesCreator rebarCreator = new DoorDiagonalRebarCurvesCreator(
                                        wallData, doorRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                    diagExteRebarCrv = rebarCreator.GetDiagonalCurves();
                                    _wallNormal = wallData.WallNormal;
                                    _southWestDirect = wallData.SouthWestDirection;
                                    wallCenterCurve = wallData.GetLayerCenterCurve();

                                    WallDataCollector wallData2 = new WallDataCollector(wallPart, _layerInfo, LayerSideName.Internal,
                                        commonSettings.RemoveInserts);
                                    // The door item keeps LayerSide Internal after this call, as
                                    // in the other two groups.
                                    doorRebarConfig.LayerSide = LayerSideName.Internal;
                                    DoorDiagonalRebarCurvesCreator rebarCreator2 = new DoorDiagonalRebarCurvesCreator(
                                        wallData2, doorRebarConfig, _rebarBarType, commonSettings, doorSettings);
                                    diagInteRebarCrv = rebarCreator2.GetDiagonalCurves();
                                }

                                transaction.RollBack();
                            }

                            // Door bars use the DoorSet flag and the door owner tag, and are added
                            // after the opening and perimeter groups.
                            GetDiagonalRebar(diagRebarCrv, diagExteRebarCrv, diagInteRebarCrv, doorRebarConfig.Count,
                                commonSettings.Partition, commonSettings.DoorSet, OwnerProperty.DoorDiagonal);
                        }
                    }
                }
            }

            // Runs once over all groups from every item group. It uses the direction, normal and
            // center curve left by the last processed item, and wallCenterCurve is null if no item
            // reached curve building.
            RebarCreator.MoveDiagonalRebarByDiameterIfIntersects(_doc, _diagonalRebar, _southWestDirect, _wallNormal,
                wallCenterCurve, wall, _rebarNrSchema);

            // Constraint and view settings are applied after the intersection move, so they act on
            // the final bar positions.
            RebarCreator.SetPrefferedConstraintToHostFacePlaneEdge(_diagonalRebar);

            if (commonSettings.IsSolidInView)
                RebarCreator.SetSolidIn3DViewRebar(uiDoc.ActiveView, _diagonalRebar);

            if (commonSettings.IsUnobscured)
                RebarCreator.SetUnobscuredInViewRebar(uiDoc.ActiveView, _diagonalRebar);

            // The returned list is the static field itself, so a later call replaces the contents
            // of the static field but not this list object.
            return _diagonalRebar;
        }

        /// <summary>
        /// Creates the arrayed part of a set: each created bar gets a layout with the given count
        /// and its own array length. arrayLengths[j] is paired with the j-th created bar, so there
        /// must be at least as many lengths as bars created. IDs are added to rebarIds so the
        /// caller can assign the partition once for all bars.
        /// </summary>
        private static List<Rebar> GetRebarGroup(List<List<Curve>> rebarCurves, List<double> arrayLengths, ISet<ElementId> rebarIds,
            int count, OwnerProperty owner)
        {
            // Called before the bars are created, with the curves and array lengths.
            RebarCreator.CheckForExistingRebarInElement(_wall, rebarCurves, arrayLengths);
            RebarCreatorData rebarData = new RebarCreatorData(_wall, rebarCurves, _rebarStyle, _rebarBarType,
                _rebarStartHookType, _rebarEndHookType, _rebarStartHookOrient, _rebarEndHookOrient);

            // The wall normal from the last collector sets the bar orientation, so it must be set
            // before this call.
            List<Rebar> newRebars = RebarCreator.CreateRebar(_doc, rebarData, _wallNormal);

            // An owner entry is added only when bars were created, so RebarOwners can have fewer
            // entries than helper calls.
            if (newRebars.Count != 0)
                RebarOwners.Add(RebarCreator.SetRebarOwner(newRebars, owner));

            for (int j = 0; j < newRebars.Count; j++)
            {
                rebarIds.Add(newRebars[j].Id);
                // Example: count 3 with arrayLengths[j] of 0.5 lays out bar j as three bars across
                // 0.5 in internal units.
                RebarCreator.SetLayoutNumberWithSpacing(newRebars[j], count, arrayLengths[j], false);
            }

            return newRebars;
        }

        /// <summary>
        /// Creates single, non-arrayed bars from the given curve lists, tags them with the owner
        /// and adds their IDs to the shared ID set.
        /// </summary>
        private static List<Rebar> GetRebar(List<List<Curve>> rebarCurves, ISet<ElementId> rebarIds, OwnerProperty owner)
        {
            RebarCreator.CheckForExistingRebarInElement(_wall, rebarCurves);
            RebarCreatorData rebarData = new RebarCreatorData(_wall, rebarCurves, _rebarStyle, _rebarBarType,
                _rebarStartHookType, _rebarEndHookType, _rebarStartHookOrient, _rebarEndHookOrient);

            List<Rebar> newRebars = RebarCreator.CreateRebar(_doc, rebarData, _wallNormal);

            if (newRebars.Count != 0)
                RebarOwners.Add(RebarCreator.SetRebarOwner(newRebars, owner));

            foreach (Rebar rebar in newRebars)
                rebarIds.Add(rebar.Id);

            return newRebars;
        }

        /// <summary>
        /// Chooses how to turn the curves into bars from the count and the set flag, then assigns
        /// all new bar IDs to the numbering partition in one step. Count 1 reads only
        /// diagonalCurves; any other count reads only the exterior and interior lists.
        /// </summary>
        private static void GetDiagonalRebar(List<List<Curve>> diagonalCurves, List<List<Curve>> diagonalExteCurves,
            List<List<Curve>> diagonalInteCurves, int count, string partitionName, bool useSet, OwnerProperty owner)
        {
            string label = Localization.GetString("labelInvalidName", Localization.GetString("labelInvalidName", "Invalid name"));
            // Collects the IDs from every helper call in this method, so a single
            // AssignElementsToSequence covers all bars of the item.
            ISet<ElementId> rebarIds = new HashSet<ElementId>();

            if (count == 1)
            {
                List<Rebar> newRebars = GetRebar(diagonalCurves, rebarIds, owner);
                // The partition is assigned only when the name is not blank and passes the
                // schema's validity check; otherwise the bars keep their default numbering.
                if (!string.IsNullOrWhiteSpace(partitionName))
                    if (NumberingSchema.IsValidPartitionName(partitionName, out label))
                        _rebarNrSchema.AssignElementsToSequence(rebarIds, partitionName);

                if (newRebars.Count != 0)
                    _diagonalRebar.Add(newRebars);
            }
            else
            {
                // With sets enabled, GetCurvesGroupData splits the exterior and interior curves
                // into three curve sets and one list of array lengths, all computed with the wall
                // normal.
                if (useSet)
                {
                    (List<List<Curve>> rebarCrv, List<List<Curve>> rebarCrvE,
                        List<List<Curve>> rebarCrvI, List<double> arrayLengths) = RebarCreator.GetCurvesGroupData(
                            diagonalExteCurves, diagonalInteCurves, _wallNormal);

                    // The first curve set is created as arrayed bars with the item's count; the
                    // exterior and interior sets are created as single bars.
                    List<Rebar> newRebarsM = GetRebarGroup(rebarCrv, arrayLengths, rebarIds, count,
                        owner);
                    List<Rebar> newRebarsE = GetRebar(rebarCrvE, rebarIds, owner);
                    List<Rebar> newRebarsI = GetRebar(rebarCrvI, rebarIds, owner);
                    // The partition is assigned after all three creation calls, so every bar of
                    // the set ends up in the same sequence.
                    if (!string.IsNullOrWhiteSpace(partitionName))
                        if (NumberingSchema.IsValidPartitionName(partitionName, out label))
                            _rebarNrSchema.AssignElementsToSequence(rebarIds, partitionName);

                    // Non-empty results are added in middle, exterior, interior order, so each
                    // becomes its own group in the returned list.
                    if (newRebarsM.Count != 0)
                        _diagonalRebar.Add(newRebarsM);
                    if (newRebarsE.Count != 0)
                        _diagonalRebar.Add(newRebarsE);
                    if (newRebarsI.Count != 0)
                        _diagonalRebar.Add(newRebarsI);
                }
                else
                {
                    // Without sets, each exterior and interior curve becomes a single bar, and the
                    // item's count is not used for layout.
                    List<Rebar> newRebarsE = GetRebar(diagonalExteCurves, rebarIds, owner);
                    List<Rebar> newRebarsI = GetRebar(diagonalInteCurves, rebarIds, owner);
                    if (!string.IsNullOrWhiteSpace(partitionName))
                        if (NumberingSchema.IsValidPartitionName(partitionName, out label))
                            _rebarNrSchema.AssignElementsToSequence(rebarIds, partitionName);

                    if (newRebarsE.Count != 0)
                        _diagonalRebar.Add(newRebarsE);
                    if (newRebarsI.Count != 0)
                        _diagonalRebar.Add(newRebarsI);
                }
            }
        }
    }
}
