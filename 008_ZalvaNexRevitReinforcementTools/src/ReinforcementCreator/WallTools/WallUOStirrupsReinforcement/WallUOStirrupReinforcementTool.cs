/*
 * Creates U and O stirrup rebar in a Revit wall in three places: around openings, along the wall
 * perimeter and at doors, each driven by its own settings. CreateUOStirrupRebar is the only public
 * entry. It copies the settings into static flag fields, resolves bar and hook types, asks the
 * user what to do when a type is missing, and switches off positions whose A segment is too short.
 * It then computes curves inside a SubTransaction that it rolls back. After that, the private
 * helpers turn each curve set into rebar, assign a numbering partition and record owners. The
 * helpers read static fields that the entry method fills, so they only work after it has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid;
using ZalvaNex.Revit.ReinforcementTools.Services;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallUOStirrupsReinforcement
{
    /// <summary>
    /// All members are static. One call of CreateUOStirrupRebar fills the fields that every private
    /// helper reads, and those values stay in place until the next call overwrites them.
    /// </summary>
    public class WallUOStirrupReinforcementTool
    {
        /// <summary>
        /// Set at the start of each CreateUOStirrupRebar call. Every helper creates its rebar in
        /// _doc and hosts it on _wall.
        /// </summary>
        private static Document _doc;
        /// <summary>
        /// Per-position switches copied from the configuration at the start of each call.
        /// Validation then clears them, for example when a bar type is missing or a segment is too
        /// short, so later steps only see positions that passed every check. Each opening side has
        /// a U flag and an O flag, and both must be cleared to skip that side.
        /// </summary>
        private static bool _createOpeningRebar;
        private static bool _createPerimRebar;
        private static bool _createOpenTopURebar;
        private static bool _createOpenBotURebar;
        private static bool _createOpenLeftURebar;
        private static bool _createOpenRightURebar;
        private static bool _createOpenTopORebar;
        private static bool _createOpenBotORebar;
        private static bool _createOpenLeftORebar;
        private static bool _createOpenRightORebar;
        private static bool _createPerimVerRebar;
        private static bool _createPerimHorRebar;
        private static bool _createPerimVerORebar;
        private static bool _createPerimHorORebar;

        /// <summary>
        /// When set, each group of stirrups becomes one rebar set through GetUORebarGroup. When
        /// clear, the non-set helpers GetOpeningUORebar and GetPerimeterUORebar build the rebar
        /// from the plain curve lists instead.
        /// </summary>
        private static bool _useOpenSet;
        private static bool _usePerimSet;

        /// <summary>
        /// Copied from the WallDataCollector during the curve step. It is the layout direction for
        /// top and bottom opening sets and for vertical perimeter sets.
        /// </summary>
        private static XYZ _wallHorizontalDirection;

        /// <summary>
        /// Copied from the same collector. It is the layout direction for left and right opening
        /// sets and for horizontal perimeter sets.
        /// </summary>
        private static XYZ _wallVerticalDirection;

        /// <summary>
        /// Taken from the most recent WallDataCollector, and the door loop overwrites it for each
        /// door item. The non-set creators CreatePerimURebar and CreateOpenURebar receive it.
        /// </summary>
        private static XYZ _wallNormal;

        /// <summary>
        /// The document's rebar numbering schema, fetched once per call. Helpers assign each new
        /// rebar to the partition named in the common settings through it.
        /// </summary>
        private static NumberingSchema _rebarNrSchema;
        private static Element _wall;

        /// <summary>
        /// Replaced at each call. A helper appends one owner list whenever it produces at least one
        /// rebar, and the entry method adds that same result to its return list only when it is not
        /// empty. Entry n here therefore belongs to entry n of the returned list.
        /// </summary>
        public static List<List<OwnerProperty>> RebarOwners { get; private set; }


        /// <summary>
        /// Returns the created rebar as one list per position and kind, or null when the user
        /// cancels a missing-type warning; an empty list means nothing was created. The steps run
        /// in a fixed order: flags and types, then validation that can only switch positions off,
        /// then curve calculation in a rolled-back SubTransaction, then rebar creation outside it,
        /// then door stirrups, and finally host-face constraints and view settings. Because it uses
        /// a SubTransaction, the caller must already have a Transaction open on the document.
        /// </summary>
        public static List<List<Rebar>> CreateUOStirrupRebar(UIDocument uiDoc, Element wall,
            WallUStirrupReinforcementConfiguration config,
            WallMainReinforcementConfiguration wallMainRebarSettings,
            HostObjectLayerConfigVM layerInfo, CommonSettings commonSettings,
            DoorCommonSettings doorSettings)
        {
            // These fields must be set before any helper runs, because the helpers read them
            // instead of taking them as parameters.
            _doc = uiDoc.Document;
            _wall = wall;
            // Looked up fresh on every call, so each run works against the numbering schema of the
            // current document.
            _rebarNrSchema =
                NumberingSchema.GetNumberingSchema(_doc, NumberingSchemaTypes.StructuralNumberingSchemas.Rebar);

            // The two master switches gate validation, curve building and creation for their whole
            // family. The per-side and per-direction flags below decide which kinds inside the
            // family are made.
            _createOpeningRebar = config.OpeningUStirrupSettings.CreateOpeningsUStirrups;
            _createPerimRebar = config.PerimeterUStirrupSettings.CreatePerimeterUStirrups;
            _createOpenTopURebar = config.OpeningUStirrupSettings.CreateTopOpeningUStirrups;
            _createOpenBotURebar = config.OpeningUStirrupSettings.CreateBottomOpeningUStirrups;
            _createOpenLeftURebar = config.OpeningUStirrupSettings.CreateLeftOpeningUStirrups;
            _createOpenRightURebar = config.OpeningUStirrupSettings.CreateRightOpeningUStirrups;
            _createOpenTopORebar = config.OpeningUStirrupSettings.CreateTopOpeningOStirrups;
            _createOpenBotORebar = config.OpeningUStirrupSettings.CreateBottomOpeningOStirrups;
            _createOpenLeftORebar = config.OpeningUStirrupSettings.CreateLeftOpeningOStirrups;
            _createOpenRightORebar = config.OpeningUStirrupSettings.CreateRightOpeningOStirrups;
            _createPerimVerRebar = config.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.CreateUStirrups;
            _createPerimHorRebar = config.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.CreateUStirrups;
            _createPerimVerORebar = config.PerimeterUStirrupSettings.CreateVerticalOStirrups;
            _createPerimHorORebar = config.PerimeterUStirrupSettings.CreateHorizontalOStirrups;

            // Set-mode perimeter curves: Item1 is vertical U, Item2 horizontal U, Item3 vertical O
            // and Item4 horizontal O, matching how the creation code reads them. perimListCurves
            // has the same order with one nesting level less.
            Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>, List<List<List<Curve>>>, List<List<List<Curve>>>> perimCurvesGroup = null;
            Tuple<List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<List<Curve>>> perimListCurves = null;

            // For each opening side, Item1 holds the U curves and Item2 the O curves. The
            // ListCurves variables are filled when _useOpenSet is clear and the CurvesGroup ones
            // when it is set; the other pair stays null.
            Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> openingTopListCurves = null;
            Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> openingBottomListCurves = null;
            Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> openingLeftListCurves = null;
            Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> openingRightListCurves = null;

            Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> openingTopCurvesGroup = null;
            Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> openingBottomCurvesGroup = null;
            Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> openingLeftCurvesGroup = null;
            Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> openingRightCurvesGroup = null;

            // These two settings choose, separately for openings and for the perimeter, between
            // set creation and per-stirrup creation.
            _useOpenSet = commonSettings.OpenStirrupSet;
            _usePerimSet = commonSettings.PerimStirrupSet;

            // Fresh lists on each call. Because RebarOwners gets a new object rather than being
            // cleared, a list a caller kept from an earlier call keeps its contents.
            List<List<Rebar>> rebars = new List<List<Rebar>>();
            RebarOwners = new List<List<OwnerProperty>>();

            // When both master switches start off, everything down to the door section is skipped,
            // with no type lookups and no warnings.
            if (_createOpeningRebar || _createPerimRebar)
            {
                // Every bar type is looked up in advance, including those of positions that are
                // off, and the checks below treat a null result as a type that was not found. The
                // external main bar types are only passed to the perimeter curve creator.
                RebarBarType extVerBarType =
                    RebarCreator.GetRebarBarType(_doc,
                        wallMainRebarSettings.ExternalLayerMainBarSettings.VerticalBarSettings.RebarBar
                            .RebarBarType);

                RebarBarType extHorBarType =
                    RebarCreator.GetRebarBarType(_doc,
                        wallMainRebarSettings.ExternalLayerMainBarSettings.HorizontalBarSettings.RebarBar
                            .RebarBarType);

                RebarBarType topOpenType =
                    RebarCreator.GetRebarBarType(_doc, config.OpeningUStirrupSettings.TopOpeningUStirrupSettings.RebarBar
                        .RebarBarType);

                RebarBarType botOpenType =
                    RebarCreator.GetRebarBarType(_doc,
                        config.OpeningUStirrupSettings.BottomOpeningUStirrupSettings.RebarBar.RebarBarType);

                RebarBarType leftOpenType =
                    RebarCreator.GetRebarBarType(_doc, config.OpeningUStirrupSettings.LeftOpeningUStirrupSettings.RebarBar
                        .RebarBarType);

                RebarBarType rightOpenType =
                    RebarCreator.GetRebarBarType(_doc, config.OpeningUStirrupSettings.RightOpeningUStirrupSettings.RebarBar
                        .RebarBarType);

                RebarBarType perimVerBarType =
                    RebarCreator.GetRebarBarType(_doc, config.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.RebarBar
                        .RebarBarType);

                RebarBarType perimHorBarType =
                    RebarCreator.GetRebarBarType(_doc, config.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.RebarBar
                        .RebarBarType);


                if (_createOpeningRebar)
                {
                    // A side in use with no bar type shows a warning. Cancel aborts the whole call
                    // and returns null. Any other answer turns off both the U and O stirrups of
                    // that side and carries on with the remaining sides.
                    if (_createOpenTopURebar || _createOpenTopORebar)
                    {
                        if (topOpenType == null)
                        {
                            if (MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString(
                                                                             "labelOpeningTopUStirrup",
                                                                             "Opening Top U-Stirrup")) ==
                                TaskDialogResult.Cancel)
                                return null;

                            _createOpenTopURebar = false;
                            _createOpenTopORebar = false;
                        }
                    }

                    // Same rule for the bottom side. The bottom type checked here can still be
                    // replaced by the top type later, when NotAsTop is clear.
                    if (_createOpenBotURebar || _createOpenBotORebar)
                    {
                        if (botOpenType == null)
                        {
                            if (MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString(
                                                                             "labelOpeningBottomUStirrup",
                                                                             "Opening Bottom U-Stirrup")) ==
                                TaskDialogResult.Cancel)
                                return null;

                            _createOpenBotURebar = false;
                            _createOpenBotORebar = false;
                        }
                    }

                    // Same rule for the left side. When NotAsLeft is clear, the type checked here
                    // later also becomes the right side's type.
                    if (_createOpenLeftURebar || _createOpenLeftORebar)
                    {
                        if (leftOpenType == null)
                        {
                            if (MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString(
                                    "labelOpeningLeftUStirrup", "Opening Left U-Stirrup")) == TaskDialogResult.Cancel)
                                return null;

                            _createOpenLeftURebar = false;
                            _createOpenLeftORebar = false;
                        }
                    }

                    // This check runs before the right side takes the left settings. If the right
                    // type is missing, the right stirrups are turned off here even when NotAsLeft
                    // later hands the right side the left type.
                    if (_createOpenRightURebar || _createOpenRightORebar)
                    {
                        if (rightOpenType == null)
                        {
                            if (MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString(
                                    "labelOpeningRightUStirrup", "Opening Right U-Stirrup")) == TaskDialogResult.Cancel)
                                return null;

                            _createOpenRightURebar = false;
                            _createOpenRightORebar = false;
                        }
                    }
                }

                // Once every side is off, the opening switch is cleared so the exit below can skip
                // opening work. The test does not read _createOpeningRebar, so it also runs when
                // opening stirrups were never requested, where it changes nothing.
                if (!_createOpenTopURebar && !_createOpenBotURebar &&
                    !_createOpenLeftURebar && !_createOpenRightURebar &&
                    !_createOpenTopORebar && !_createOpenBotORebar &&
                    !_createOpenLeftORebar && !_createOpenRightORebar)
                {
                    _createOpeningRebar = false;
                }
                
                // Perimeter type fallback: if only the vertical direction is in use, the unused
                // horizontal direction borrows its type. Example: vertical U on, horizontal off,
                // vertical type found, horizontal type null, so the horizontal type becomes the
                // vertical one and the null check below passes.
                if (_createPerimRebar)
                {
                    if (_createPerimVerRebar || _createPerimVerORebar)
                    {
                        if (!_createPerimHorRebar && !_createPerimHorORebar)
                        {
                            if (perimVerBarType != null && perimHorBarType == null)
                            {
                                perimHorBarType = perimVerBarType;
                            }
                        }
                    }

                    // The reverse case: with only horizontal stirrups in use and a horizontal type
                    // present, the vertical type copies it. When both directions are in use
                    // neither block runs, so each direction needs its own type.
                    if (_createPerimHorRebar || _createPerimHorORebar)
                    {
                        if (!_createPerimVerRebar && !_createPerimVerORebar)
                        {
                            if (perimVerBarType == null && perimHorBarType != null)
                            {
                                perimVerBarType = perimHorBarType;
                            }
                        }
                    }

                    // The main external-layer types fall back to the perimeter types. Those may
                    // already have borrowed from the other direction, and they can still be null
                    // if both were missing.
                    if (extVerBarType == null)
                    {
                        extVerBarType = perimVerBarType;
                    }

                    if (extHorBarType == null)
                    {
                        extHorBarType = perimHorBarType;
                    }
                    
                    // After the fallbacks both perimeter types must be present, whichever
                    // directions are in use. Cancel returns null. Any other answer turns off the
                    // whole perimeter family, both directions, not just the direction that lacked
                    // a type.
                    if (perimVerBarType == null || perimHorBarType == null)
                    {
                        if (MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString(
                                "labelPerimeterUStirrup", "Perimeter U-Stirrup")) == TaskDialogResult.Cancel)
                            return null;

                        _createPerimRebar = false;
                    }
                }

                // This is the first early exit. It jumps to the door stirrups, and the method then
                // returns a list, not null, so the caller can tell "nothing to create" apart from a
                // user cancel.
                if (!_createOpeningRebar && !_createPerimRebar)
                    goto DoorStirrups;

                // Each position has two hook types. The start hook from its bar settings goes with
                // the U curves, and the OStirrupHook type goes with the O curves. Each is later
                // passed as both the start and the end hook.
                RebarHookType topStartHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc,
                        config.OpeningUStirrupSettings.TopOpeningUStirrupSettings.RebarBar
                            .RebarStartHookType);

                RebarHookType topOtherHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc,
                        config.OpeningUStirrupSettings.TopOpeningUStirrupSettings.OStirrupHook.RebarHookType);

                RebarHookType botStartHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc, config.OpeningUStirrupSettings.BottomOpeningUStirrupSettings
                        .RebarBar.RebarStartHookType);
                RebarHookType botOtherHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc,
                        config.OpeningUStirrupSettings.BottomOpeningUStirrupSettings.OStirrupHook.RebarHookType);

                RebarHookType leftStartHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc, config.OpeningUStirrupSettings.LeftOpeningUStirrupSettings
                        .RebarBar.RebarStartHookType);
                RebarHookType leftOtherHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc,
                        config.OpeningUStirrupSettings.LeftOpeningUStirrupSettings.OStirrupHook.RebarHookType);

                RebarHookType rightStartHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc, config.OpeningUStirrupSettings.RightOpeningUStirrupSettings
                        .RebarBar.RebarStartHookType);
                RebarHookType rightOtherHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc,
                        config.OpeningUStirrupSettings.RightOpeningUStirrupSettings.OStirrupHook.RebarHookType);

                // The vertical perimeter start hook, used for vertical U stirrups.
                // perimVerOtherHookType below serves the vertical O stirrups.
                RebarHookType perimVarStartHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc,
                        config.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.RebarBar.RebarStartHookType);
                RebarHookType perimVerOtherHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc,
                        config.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.OStirrupHook.RebarHookType);

                RebarHookType perimHorStartHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc, config.PerimeterUStirrupSettings
                        .HorizontalPerimeterUStirrupSettings.RebarBar.RebarStartHookType);
                RebarHookType perimHorOtherHookType =
                    RebarCreator.GetRebarStirrupHookType(_doc,
                        config.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.OStirrupHook.RebarHookType);

                // If top U stirrups are on with a type, while left U stirrups are off with no
                // type, the left type takes the top type. When NotAsLeft is clear this also
                // reaches the right side through the copy below.
                if (_createOpenTopURebar && topOpenType != null && !_createOpenLeftURebar && leftOpenType == null)
                {
                    leftOpenType = topOpenType;
                }

                // The reverse case: top U off with no type and left U on with a type gives the top
                // the left type. When NotAsTop is clear, that type is then passed on to the bottom
                // side.
                if (!_createOpenTopURebar && topOpenType == null && _createOpenLeftURebar && leftOpenType != null)
                {
                    topOpenType = leftOpenType;
                }

                // When NotAsTop is false, the bottom stirrups copy the top ones. This covers the
                // bar type, the start hook, the O stirrup hook and the whole settings object, so the length check and
                // the bottom curves below both use the top values. The assignment replaces the
                // reference in config, and that change persists for the caller.
                if (!config.OpeningUStirrupSettings.NotAsTop)
                {
                    botOpenType = topOpenType;
                    botStartHookType = topStartHookType;
                    botOtherHookType = topOtherHookType;
                    config.OpeningUStirrupSettings.BottomOpeningUStirrupSettings =
                        config.OpeningUStirrupSettings.TopOpeningUStirrupSettings;
                }

                // The same mirroring as for top and bottom applies here: unless NotAsLeft is set,
                // the right side takes the left bar type, start hook, O stirrup hook and settings
                // object by reference.
                if (!config.OpeningUStirrupSettings.NotAsLeft)
                {
                    rightOpenType = leftOpenType;
                    rightStartHookType = leftStartHookType;
                    rightOtherHookType = leftOtherHookType;
                    config.OpeningUStirrupSettings.RightOpeningUStirrupSettings =
                        config.OpeningUStirrupSettings.LeftOpeningUStirrupSettings;
                }

                // An A segment no longer than either bend diameter cannot form a stirrup. This
                // check covers only the sides in use. A single
                // short side also switches off all opening rebar, not just that side.
                if (_createOpeningRebar)
                {
                    // Any exception raised while reading these lengths and diameters, for example
                    // from a side whose bar type is null, is caught and also turns off all opening
                    // stirrups.
                    try
                    {
                        // Worked example: top U on, top ASegmentLength 0.15,
                        // StirrupTieBendDiameter 0.1, StandardBendDiameter 0.2. Since 0.15 <= 0.2
                        // holds, every opening stirrup is turned off even if the other sides pass.
                        // The A segment must be longer than both diameters.
                        if (((_createOpenTopURebar || _createOpenTopORebar) &&
                             (config.OpeningUStirrupSettings.TopOpeningUStirrupSettings.UStirrupLength.ASegmentLength <= topOpenType.StirrupTieBendDiameter ||
                              config.OpeningUStirrupSettings.TopOpeningUStirrupSettings.UStirrupLength.ASegmentLength <= topOpenType.StandardBendDiameter)) ||
                            ((_createOpenBotURebar || _createOpenBotORebar) &&
                             (config.OpeningUStirrupSettings.BottomOpeningUStirrupSettings.UStirrupLength.ASegmentLength <= botOpenType.StirrupTieBendDiameter ||
                              config.OpeningUStirrupSettings.BottomOpeningUStirrupSettings.UStirrupLength.ASegmentLength <= botOpenType.StandardBendDiameter)) ||
                            ((_createOpenLeftURebar || _createOpenLeftORebar) &&
                             (config.OpeningUStirrupSettings.LeftOpeningUStirrupSettings.UStirrupLength.ASegmentLength <= leftOpenType.StirrupTieBendDiameter ||
                              config.OpeningUStirrupSettings.LeftOpeningUStirrupSettings.UStirrupLength.ASegmentLength <= leftOpenType.StandardBendDiameter)) ||
                            ((_createOpenRightURebar || _createOpenRightORebar) &&
                             (config.OpeningUStirrupSettings.RightOpeningUStirrupSettings.UStirrupLength.ASegmentLength <= rightOpenType.StirrupTieBendDiameter ||
                              config.OpeningUStirrupSettings.RightOpeningUStirrupSettings.UStirrupLength.ASegmentLength <= rightOpenType.StandardBendDiameter)))
                            _createOpeningRebar = false;
                    }
                    catch (Exception)
                    {
                        _createOpeningRebar = false;
                    }
                }

                // Perimeter directions are checked one at a time, and a short segment turns off
                // only that direction's U and O stirrups. The bar types here are not null, because
                // the null check above either returned or cleared _createPerimRebar.
                if (_createPerimRebar)
                {
                    if (_createPerimVerRebar || _createPerimVerORebar)
                    {
                        if (config.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.UStirrupLength
                            .ASegmentLength <= perimVerBarType.StirrupTieBendDiameter ||
                            config.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.UStirrupLength
                            .ASegmentLength <= perimVerBarType.StandardBendDiameter)
                        {
                            _createPerimVerRebar = false;
                            _createPerimVerORebar = false;
                        }
                    }

                    if (_createPerimHorRebar || _createPerimHorORebar)
                    {
                        if (config.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.UStirrupLength
                            .ASegmentLength <= perimHorBarType.StirrupTieBendDiameter ||
                            config.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.UStirrupLength
                                .ASegmentLength <= perimHorBarType.StandardBendDiameter)
                        {
                            _createPerimHorRebar = false;
                            _createPerimHorORebar = false;
                        }
                    }
                }

                // Clears the family switch once both directions have failed. Like the opening
                // test, it also runs when the perimeter family was already off.
                if (!_createPerimVerRebar && !_createPerimVerORebar &&
                    !_createPerimHorRebar && !_createPerimHorORebar)
                {
                    _createPerimRebar = false;
                }

                // This second exit runs after the segment-length checks have had a chance to
                // disable everything. As above, it jumps to the door stirrups.
                if (!_createOpeningRebar && !_createPerimRebar)
                    goto DoorStirrups;

                // Curves are computed inside a SubTransaction that ends in RollBack, so whatever
                // these calls change in the document is undone. Only the curve lists held in
                // locals and the wall directions copied to the static fields outlive it. Rebar is
                // created after the rollback, so the rebar is kept.
                using (SubTransaction t = new SubTransaction(_doc))
                {
                    t.Start();
                    // The part and the data collector always use the external layer side. The
                    // collector supplies the two wall directions and the normal used later for
                    // layout.
                    Element part = CurveShapeGenerator.GetPartByElement(_doc, _wall, layerInfo);

                    var dataCollector =
                        new WallDataCollector(part, layerInfo, LayerSideName.External, commonSettings.RemoveInserts);
                    _wallHorizontalDirection = dataCollector.HorizontalDirection;
                    _wallVerticalDirection = dataCollector.VerticalDirection;
                    _wallNormal = dataCollector.WallNormal;

                    if (_createPerimRebar)
                    {
                        // Besides the perimeter bar types, the creator receives the external main
                        // bar types, which may hold the fallbacks from above, and the door
                        // settings.
                        var perimCurvesCreator = new PerimeterUOStirrupCurvesCreator(part, dataCollector,
                            config.PerimeterUStirrupSettings,
                            extVerBarType,
                            extHorBarType,
                            perimVerBarType,
                            perimHorBarType,
                            commonSettings,
                            doorSettings);

                        // Only the variable for the chosen mode is filled. Creation below tests
                        // _usePerimSet again, so it always reads the variable that was filled
                        // here.
                        if (_usePerimSet)
                        {
                            perimCurvesGroup = perimCurvesCreator.GetPerimeterUOStirrupCurvesGroupedOffset();
                        }
                        else
                        {
                            perimListCurves = perimCurvesCreator.GetPerimeterMiltipleUOStirrupCurvesOffset();
                        }
                    }

                    if (_createOpeningRebar)
                    {
                        // Each side gets its own creator, with PositionName telling it which side.
                        // The bar type passed in is the value after fallbacks and copying.
                        if (_createOpenTopURebar || _createOpenTopORebar)
                        {
                            var openingTopCurves = new OpeningUOStirrupCurvesCreator(dataCollector,
                                config.OpeningUStirrupSettings.TopOpeningUStirrupSettings,
                                PositionName.Top,
                                topOpenType,
                                commonSettings,
                                doorSettings);
                            if (_useOpenSet)
                            {
                                openingTopCurvesGroup = openingTopCurves.GetOpenUOCurvesGroup();
                            }
                            else
                            {
                                openingTopListCurves = openingTopCurves.GetOpenMultipleUOCurves();
                            }
                            
                        }

                        if (_createOpenBotURebar || _createOpenBotORebar)
                        {
                            // When NotAsTop is clear, this creator receives the top settings
                            // object and the top bar type, so bottom curves follow the top
                            // settings.
                            var openingBottomCurves = new OpeningUOStirrupCurvesCreator(dataCollector,
                                                config.OpeningUStirrupSettings.BottomOpeningUStirrupSettings,
                                                PositionName.Bottom,
                                                botOpenType,
                                commonSettings, doorSettings);
                            if (_useOpenSet)
                            {
                                openingBottomCurvesGroup = openingBottomCurves.GetOpenUOCurvesGroup();
                            }
                            else
                            {
                                openingBottomListCurves = openingBottomCurves.GetOpenMultipleUOCurves();
                            }
                            
                        }

                        if (_createOpenLeftURebar || _createOpenLeftORebar)
                        {
                            var openingLeftCurves = new OpeningUOStirrupCurvesCreator(dataCollector,
                                config.OpeningUStirrupSettings.LeftOpeningUStirrupSettings,
                                PositionName.Left,
                                leftOpenType,
                                commonSettings, doorSettings);
                            if (_useOpenSet)
                            {
                                openingLeftCurvesGroup = openingLeftCurves.GetOpenUOCurvesGroup();
                            }
                            else
                            {
                                openingLeftListCurves = openingLeftCurves.GetOpenMultipleUOCurves();
                            }

                        }

                        if (_createOpenRightURebar || _createOpenRightORebar)
                        {
                            // When NotAsLeft is clear, the right creator receives the left
                            // settings object and the left bar type.
                            var openingRightCurves = new OpeningUOStirrupCurvesCreator(dataCollector,

                                config.OpeningUStirrupSettings.RightOpeningUStirrupSettings,
                                PositionName.Right,
                                rightOpenType,
                                commonSettings, doorSettings);
                            if (_useOpenSet)
                            {
                                openingRightCurvesGroup = openingRightCurves.GetOpenUOCurvesGroup();
                            }
                            else
                            {
                                openingRightListCurves = openingRightCurves.GetOpenMultipleUOCurves();
                            }

                        }
                    }

                    t.RollBack();
                }

                // The order of creation fixes the order of the returned lists. Opening sides come
                // first, top, bottom, left, right, each with U before O. Then come the perimeter
                // sets: vertical U, vertical O, horizontal U, horizontal O. Doors come last. A
                // side's U and O stirrups share one OwnerProperty and differ only in curves and
                // hook type.
                if (_createOpeningRebar)
                {
                    var partitionName = commonSettings.Partition;
                    // Top and bottom opening sets are laid out along the wall horizontal
                    // direction. Only the set path uses a layout direction; the non-set path
                    // relies on the wall normal inside the helper.
                    if (_createOpenTopURebar)
                    {
                        if (_useOpenSet)
                        {
                            var openingTopRebar = GetUORebarGroup(
                                openingTopCurvesGroup.Item1,
                                config.OpeningUStirrupSettings.TopOpeningUStirrupSettings
                                    .UStirrupLength.DistOption,
                                topOpenType,
                                topStartHookType,
                                _wallHorizontalDirection,
                                partitionName,
                                OwnerProperty.TopOpeningUStirrup);
                            if (openingTopRebar.Count != 0)
                            {
                                rebars.Add(openingTopRebar);
                            }
                        }
                        else
                        {
                            // Item1 of the list tuple is the U curves, used with the start hook.
                            // The O branch below uses Item2 with the OStirrupHook type.
                            var openingTopRebar = GetOpeningUORebar(openingTopListCurves.Item1, topOpenType, topStartHookType, partitionName,OwnerProperty.TopOpeningUStirrup);
                            if (openingTopRebar.Count != 0)
                            {
                                rebars.Add(openingTopRebar);
                            }
                        }

                    }

                    if (_createOpenTopORebar)
                    {
                        if (_useOpenSet)
                        {
                            // O stirrups read Item2 of the same group tuple and use the
                            // OStirrupHook type. The bar type and distance option still come from
                            // the top settings.
                            var openingTopO = GetUORebarGroup
                                (openingTopCurvesGroup.Item2,
                                config.OpeningUStirrupSettings.TopOpeningUStirrupSettings
                                    .UStirrupLength.DistOption,
                                topOpenType,
                                topOtherHookType,
                                _wallHorizontalDirection,
                                partitionName,
                                OwnerProperty.TopOpeningUStirrup);
                            if (openingTopO.Count != 0)
                            {
                                rebars.Add(openingTopO);
                            }
                        }
                        else
                        {
                            var openingTopRebar = GetOpeningUORebar(openingTopListCurves.Item2, topOpenType, topOtherHookType, partitionName,OwnerProperty.TopOpeningUStirrup);
                            if (openingTopRebar.Count != 0)
                            {
                                rebars.Add(openingTopRebar);
                            }
                        }
                    }

                    // Bottom stirrups use botOpenType and bottom hooks; when NotAsTop is clear,
                    // these are the top ones.
                    if (_createOpenBotURebar)
                    {
                        if (_useOpenSet)
                        {
                            var openingBotRebar = GetUORebarGroup(
                                openingBottomCurvesGroup.Item1,
                                config.OpeningUStirrupSettings.BottomOpeningUStirrupSettings
                                    .UStirrupLength.DistOption,
                                botOpenType,
                                botStartHookType,
                                _wallHorizontalDirection,
                                partitionName,
                                OwnerProperty.BottomOpeningUStirrup);

                            if (openingBotRebar.Count != 0)
                            {
                                rebars.Add(openingBotRebar);
                            }
                        }
                        else
                        {
                            var openingBotRebar = GetOpeningUORebar(openingBottomListCurves.Item1, botOpenType, botStartHookType, partitionName, OwnerProperty.BottomOpeningUStirrup);
                            if (openingBotRebar.Count != 0)
                            {
                                rebars.Add(openingBotRebar);
                            }
                        }
                    }

                    if (_createOpenBotORebar)
                    {
                        if (_useOpenSet)
                        {
                            var openingBotURebar = GetUORebarGroup(
                                            openingBottomCurvesGroup.Item2,

                                config.OpeningUStirrupSettings.BottomOpeningUStirrupSettings
                                    .UStirrupLength.DistOption,
                                botOpenType,
                                botOtherHookType,
                                _wallHorizontalDirection,
                                partitionName,
                                OwnerProperty.BottomOpeningUStirrup);
                            if (openingBotURebar.Count != 0)
                            {
                                rebars.Add(openingBotURebar);
                            }
                        }
                        else
                        {
                            var openingBotRebar = GetOpeningUORebar(openingBottomListCurves.Item2, botOpenType, botOtherHookType, partitionName, OwnerProperty.BottomOpeningUStirrup);
                            if (openingBotRebar.Count != 0)
                            {
                                rebars.Add(openingBotRebar);
                            }
                        }
                    }

                    // Left and right opening sets are laid out along the wall vertical direction
                    // instead.
                    if (_createOpenLeftURebar)
                    {
                        if (_useOpenSet)
                        {
                            var openingLeftURebar = GetUORebarGroup(
                                openingLeftCurvesGroup.Item1,
                                config.OpeningUStirrupSettings.LeftOpeningUStirrupSettings
                                    .UStirrupLength.DistOption,
                                leftOpenType,
                                leftStartHookType,
                                _wallVerticalDirection,
                                partitionName,
                                OwnerProperty.LeftOpeningUStirrup);
                            if (openingLeftURebar.Count != 0)
                            {
                                rebars.Add(openingLeftURebar);
                            }
                        }
                        else
                        {
                            var openingLeftRebar = GetOpeningUORebar(openingLeftListCurves.Item1, leftOpenType, leftStartHookType, partitionName, OwnerProperty.LeftOpeningUStirrup);
                            if (openingLeftRebar.Count != 0)
                            {
                                rebars.Add(openingLeftRebar);
                            }
                        }
                    }

                    if (_createOpenLeftORebar)
                    {
                        if (_useOpenSet)
                        {
                            var openingLeftORebar = GetUORebarGroup(
                                openingLeftCurvesGroup.Item2,
                                config.OpeningUStirrupSettings.LeftOpeningUStirrupSettings
                                    .UStirrupLength.DistOption,
                                leftOpenType,
                                leftOtherHookType,
                                _wallVerticalDirection,
                                partitionName,
                                OwnerProperty.LeftOpeningUStirrup);
                            if (openingLeftORebar.Count != 0)
                            {
                                rebars.Add(openingLeftORebar);
                            }
                        }
                        else
                        {
                            var openingLeftRebar = GetOpeningUORebar(openingLeftListCurves.Item2, leftOpenType, leftOtherHookType, partitionName, OwnerProperty.LeftOpeningUStirrup);
                            if (openingLeftRebar.Count != 0)
                            {
                                rebars.Add(openingLeftRebar);
                            }
                        }
                    }

                    if (_createOpenRightURebar)
                    {
                        if (_useOpenSet)
                        {
                            var openingRightRebar = GetUORebarGroup(
                            openingRightCurvesGroup.Item1,
                            config.OpeningUStirrupSettings.RightOpeningUStirrupSettings
                                .UStirrupLength.DistOption,
                                rightOpenType,
                                rightStartHookType,
                                _wallVerticalDirection,
                                partitionName,
                                OwnerProperty.RightOpeningUStirrup);
                            if (openingRightRebar.Count != 0)
                            {
                                rebars.Add(openingRightRebar);
                            }
                        }
                        else
                        {
                            var openingRightURebar = GetOpeningUORebar(openingRightListCurves.Item1, rightOpenType, rightStartHookType, partitionName, OwnerProperty.RightOpeningUStirrup);
                            if (openingRightURebar.Count != 0)
                            {
                                rebars.Add(openingRightURebar);
                            }
                        }
                    }

                    if (_createOpenRightORebar)
                    {
                        if (_useOpenSet)
                        {
                            var openingRightORebar = GetUORebarGroup(
                                openingRightCurvesGroup.Item2,
                                config.OpeningUStirrupSettings.RightOpeningUStirrupSettings
                                    .UStirrupLength.DistOption,
                                rightOpenType,
                                rightOtherHookType,
                                _wallVerticalDirection, partitionName,
                                OwnerProperty.RightOpeningUStirrup);
                            if (openingRightORebar.Count != 0)
                            {
                                rebars.Add(openingRightORebar);
                            }
                        }
                        else
                        {
                            var openingRightRebar = GetOpeningUORebar(openingRightListCurves.Item2, rightOpenType, rightOtherHookType, partitionName, OwnerProperty.RightOpeningUStirrup);
                            if (openingRightRebar.Count != 0)
                            {
                                rebars.Add(openingRightRebar);
                            }
                        }
                    }
                }

                if (_createPerimRebar)
                {
                    // Uses the same partition name as the opening stirrups, read again from the
                    // common settings.
                    var partitionName = commonSettings.Partition;

                    if (_createPerimVerRebar)
                    {
                        if (_usePerimSet)
                        {
                            // Vertical perimeter sets are laid out along _wallHorizontalDirection,
                            // and the horizontal sets further down along _wallVerticalDirection.
                            var perimVerURebar = GetUORebarGroup(
                                perimCurvesGroup.Item1,
                                config.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings
                                    .UStirrupLength.DistOption,
                                perimVerBarType,
                                perimVarStartHookType,
                                _wallHorizontalDirection,
                                partitionName,
                                OwnerProperty.VerticalPerimeterUStirrup);
                            if (perimVerURebar.Count != 0)
                            {
                                rebars.Add(perimVerURebar);
                            }
                        }
                        else
                        {
                            // Non-set path: the two-level list Item1 holds the vertical U curves
                            // and goes to GetPerimeterUORebar as a single batch.
                            var perimVerURebar = GetPerimeterUORebar(perimListCurves.Item1, perimVerBarType, perimVarStartHookType, partitionName, OwnerProperty.VerticalPerimeterUStirrup);
                            if (perimVerURebar.Count != 0)
                            {
                                rebars.Add(perimVerURebar);
                            }
                        }
                    }

                    if (_createPerimVerORebar)
                    {
                        if (_usePerimSet)
                        {
                            var perimVerORebar = GetUORebarGroup(
                                perimCurvesGroup.Item3,
                                config.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings
                                    .UStirrupLength.DistOption,
                                perimVerBarType,
                                perimVerOtherHookType,
                                _wallHorizontalDirection,
                                partitionName,
                                OwnerProperty.VerticalPerimeterUStirrup);
                            if (perimVerORebar.Count != 0)
                            {
                                rebars.Add(perimVerORebar);
                            }
                        }
                        else
                        {
                            var perimVerORebar = GetPerimeterUORebar(perimListCurves.Item3, perimVerBarType, perimVerOtherHookType, partitionName, OwnerProperty.VerticalPerimeterUStirrup);
                            if (perimVerORebar.Count != 0)
                            {
                                rebars.Add(perimVerORebar);
                            }
                        }
                    }

                    if (_createPerimHorRebar)
                    {
                        if (_usePerimSet)
                        {
                            var perimHorURebar = GetUORebarGroup(
                                perimCurvesGroup.Item2,
                                config.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings
                                    .UStirrupLength.DistOption,
                                perimHorBarType,
                                perimHorStartHookType,
                                _wallVerticalDirection,
                                partitionName,
                                OwnerProperty.HorizontalPerimeterUStirrup);
                            if (perimHorURebar.Count != 0)
                            {
                                rebars.Add(perimHorURebar);
                            }
                        }
                        else
                        {
                            var perimHorURebar = GetPerimeterUORebar(perimListCurves.Item2, perimHorBarType, perimHorStartHookType, partitionName, OwnerProperty.HorizontalPerimeterUStirrup);
                            if (perimHorURebar.Count != 0)
                            {
                                rebars.Add(perimHorURebar);
                            }
                        }
                    }

                    if (_createPerimHorORebar)
                    {
                        if (_usePerimSet)
                        {
                            var perimHorORebar = GetUORebarGroup(
                                perimCurvesGroup.Item4,
                                config.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings
                                    .UStirrupLength.DistOption,
                                perimHorBarType,
                                perimHorOtherHookType,
                                _wallVerticalDirection,
                                partitionName,
                                OwnerProperty.HorizontalPerimeterUStirrup);
                            if (perimHorORebar.Count != 0)
                            {
                                rebars.Add(perimHorORebar);
                            }
                        }
                        else
                        {
                            var perimHorORebar = GetPerimeterUORebar(perimListCurves.Item4, perimHorBarType, perimHorOtherHookType, partitionName, OwnerProperty.HorizontalPerimeterUStirrup);
                            if (perimHorORebar.Count != 0)
                            {
                                rebars.Add(perimHorORebar);
                            }
                        }
                    }
                }
            }

            // Door stirrups are handled outside the opening and perimeter block, so they are still
            // created when both of those are off. The early exits above jump to this point.
            DoorStirrups:
            if (config.DoorSettings.SideSettings.Items.Count != 0)
            {
                // Door items come from config.DoorSettings.SideSettings, while the on switches
                // come from the separate doorSettings argument. Door stirrups are only made when
                // items exist and at least one switch is on.
                if (doorSettings.CreatePerimeterDoorRebar || doorSettings.CreateOpeningDoorRebar)
                {
                    // Each door item is handled on its own, with its own bar type, hook type,
                    // curve SubTransaction and rebar lists.
                    foreach (var item in config.DoorSettings.SideSettings.Items)
                    {
                        RebarBarType doorRebarType =
                            RebarCreator.GetRebarBarType(_doc, item.RebarBarType);

                        // Cancel returns null. Any other answer leaves the loop through break, so
                        // this item and every later door item are skipped, while rebar from
                        // earlier items stays in the list.
                        if (doorRebarType == null)
                        {
                            if (MessageGenerator.ShowRebarTypeWarningCancel(Localization.GetString(
                                                                             "labelDoorUStirrup",
                                                                             "Door U-Stirrup")) ==
                                TaskDialogResult.Cancel)
                                return null;

                            break;
                        }

                        // The item's hook type is used only for the O stirrups; the U stirrups
                        // below are built with a null hook.
                        RebarHookType hookType = RebarCreator.GetRebarStirrupHookType(_doc, item.RebarHookType);
                        List<List<List<Curve>>> uCurves = null;
                        List<List<List<Curve>>> oCurves = null;
                        // A new part and data collector are built for every door item inside a
                        // rolled-back SubTransaction. Only _wallNormal is copied from the
                        // collector; the two wall direction fields keep their earlier values.
                        using (SubTransaction t = new SubTransaction(_doc))
                        {
                            t.Start();
                            Element part = CurveShapeGenerator.GetPartByElement(_doc, _wall, layerInfo);

                            var dataCollector =
                                new WallDataCollector(part, layerInfo, LayerSideName.External, commonSettings.RemoveInserts);
                            _wallNormal = dataCollector.WallNormal;

                            var doorCurvesCreator = new DoorUOStirrupCurvesCreator(dataCollector,
                                item,
                                doorRebarType,
                                commonSettings,
                                doorSettings);

                            // Item1 holds the U curves and Item2 the O curves, both three levels
                            // deep: per group, then per stirrup, then per segment.
                            var tuple = doorCurvesCreator.GetDoorUOCurves();
                            uCurves = tuple.Item1;
                            oCurves = tuple.Item2;


                            t.RollBack();
                        }

                        var partitionName = commonSettings.Partition;
                        var invalidNameError = Localization.GetString("labelInvalidName", "Invalid name");

                        // DoorSet chooses set creation. Either way, U and O stirrups use the
                        // item's bar type, U without a hook and O with the item's hook type, and
                        // each non-empty result is added separately.
                        if (commonSettings.DoorSet)
                        {
                            var doorUORebar =
                                GetDoorUORebarGroup(uCurves, doorRebarType, null, partitionName, OwnerProperty.DoorUStirrup);
                            var doorUOtherRebar =
                                GetDoorUORebarGroup(oCurves, doorRebarType, hookType, partitionName, OwnerProperty.DoorUStirrup);
                            if (doorUORebar.Count != 0)
                            {
                                rebars.Add(doorUORebar);
                            }

                            if (doorUOtherRebar.Count != 0)
                            {
                                rebars.Add(doorUOtherRebar);
                            }
                        }
                        else
                        {
                            var doorUORebar =
                                GetDoorUORebar(uCurves, doorRebarType, null, partitionName, OwnerProperty.DoorUStirrup);
                            var doorUOtherRebar =
                                GetDoorUORebar(oCurves, doorRebarType, hookType, partitionName, OwnerProperty.DoorUStirrup);
                            if (doorUORebar.Count != 0)
                            {
                                rebars.Add(doorUORebar);
                            }

                            if (doorUOtherRebar.Count != 0)
                            {
                                rebars.Add(doorUOtherRebar);
                            }
                        }
                    }
                }
            }

            // Post-processing runs only if at least one list was collected. An empty result skips
            // the view settings and returns the empty list.
            if (rebars.Any(x => x != null))
            {
                // Host-face constraints are applied to every collected list at once, door stirrups
                // included, after all creation has finished.
                RebarCreator.SetPrefferedConstraintToHostFaceAll(rebars);

                // Solid and unobscured display is applied in the active view of uiDoc only, each
                // controlled by its own common-settings switch.
                if (commonSettings.IsSolidInView)
                    RebarCreator.SetSolidIn3DViewRebar(uiDoc.ActiveView, rebars);

                if (commonSettings.IsUnobscured)
                    RebarCreator.SetUnobscuredInViewRebar(uiDoc.ActiveView, rebars);
            }

            // Returns the list even when it is empty; null comes only from the cancel paths above.
            return rebars;
        }

        private static (List<int>, List<double>) GetUOStirrupGroupData(List<List<List<Curve>>> uCurvesGroups)
        {
            var counts = new List<int>();
            var spacings = new List<double>();

            foreach (var uCurvesGroup in uCurvesGroups)
            {
                counts.Add(uCurvesGroup.Count);
                // A single stirrup has no neighbour to measure against, so its spacing is 0;
                // callers leave such groups as single rebar.
                if (uCurvesGroup.Count == 1)
                {
                    spacings.Add(0);
                }
                else
                {
                    // Rounding to 7 decimal places turns a measured 0.49999999997 into 0.5 before
                    // it becomes the set spacing.
                    var distance = Math.Round(CurveUtils
                        .GetDistanceBetweenParallelLines(uCurvesGroup[0][1], uCurvesGroup[1][1]), 7);
                    spacings.Add(distance);
                }
            }

            return (counts, spacings);
        }
        /// <summary>
        /// Returns one direction per group, taken from that group's first stirrup: the cross
        /// product of the vectors of its second and first segments, which is normal to both. The
        /// operand order sets the sign. With the second segment along X and the first along Y, X ×
        /// Y gives +Z; swapping them would give -Z and lay the set out the other way.
        /// </summary>
        private static List<XYZ> GetLayoutDirections(List<List<List<Curve>>> uOCurvesList)
        {
            var dirs = new List<XYZ>();
            foreach (var uCurves in uOCurvesList)
            {
                var layoutDir = VectorUtils.GetVectorOfCurve(uCurves[0][1])
                    .CrossProduct(VectorUtils.GetVectorOfCurve(uCurves[0][0]));
                dirs.Add(layoutDir);
            }

            return dirs;
        }
        #region GroupUSTIRRUP

        /// <summary>
        /// Builds one rebar per group from the group's first stirrup. When the group has more than
        /// one stirrup, that rebar becomes a set using the measured count and spacing, laid out
        /// along layoutDirect. Every rebar is placed in the partition when the name is valid. The
        /// whole result, if not empty, is recorded in RebarOwners under owner.
        /// </summary>
        private static List<Rebar> GetUORebarGroup(List<List<List<Curve>>> uOCurvesList,
            DistanceOption distOption,
            RebarBarType rebarType,
            RebarHookType hookType, XYZ layoutDirect, string partitionName,OwnerProperty owner)
        {
            var invalidNameError = Localization.GetString("labelInvalidName", "Invalid name");
            List<Rebar> rebars = new List<Rebar>();

            // Counts and spacings come from the same list that is iterated below, so index i
            // matches group i in all three.
            var groupData = GetUOStirrupGroupData(uOCurvesList);

            // Receives the whole curve list and the group data before any rebar is made in this
            // call.
            RebarCreator.CheckForExistingRebarGroupInElement
                (_wall, uOCurvesList, groupData.Item1, groupData.Item2);
            bool isNeedReversing;

            // Only DistanceLast leaves the layout unreversed; every other DistanceOption value
            // passes true to SetLayoutNumberWithSpacing.
            if (distOption == DistanceOption.DistanceLast)
                isNeedReversing = false;
            else
                isNeedReversing = true;

            for (int i = 0; i < uOCurvesList.Count; i++)

            {
                // FirstOrDefault picks the first stirrup only; the rest of the group is carried
                // only by the count and spacing. The same hook type is used for both ends.
                RebarCreatorData rebarData = new RebarCreatorData(_wall, uOCurvesList[i].FirstOrDefault(),
                    RebarStyle.StirrupTie, rebarType, hookType, hookType);

                Rebar rebar = RebarCreator.CreateSingleRebar(_doc, rebarData, layoutDirect);

                // A group of one stays a single rebar. Larger groups take their count and spacing
                // from groupData at the same index.
                if (groupData.Item1[i] > 1)
                {
                    RebarCreator.SetLayoutNumberWithSpacing(rebar, groupData.Item1[i], groupData.Item2[i], isNeedReversing);
                }

                ISet<ElementId> par = new HashSet<ElementId> { rebar.Id };

                // A blank or invalid partition name is skipped without an error, and the rebar is
                // not assigned to any sequence here.
                if (!string.IsNullOrWhiteSpace(partitionName))
                {
                    if (NumberingSchema.IsValidPartitionName(partitionName, out invalidNameError))
                    {
                        _rebarNrSchema.AssignElementsToSequence(par, partitionName);
                    }
                }

                rebars.Add(rebar);
            }

            // A call with no groups adds no owner entry, which keeps RebarOwners in step with the
            // caller's list of non-empty results.
            if (rebars.Count != 0)
            {
                RebarOwners.Add(RebarCreator.SetRebarOwner(rebars, owner));
            }

            return rebars;
        }

        /// <summary>
        /// Non-set perimeter creation. The whole two-level curve list goes into a single
        /// RebarCreatorData, and CreatePerimURebar builds the rebar from it using the wall normal
        /// from the curve step. All resulting rebar are placed in the partition together and
        /// recorded under one owner list.
        /// </summary>
        private static List<Rebar> GetPerimeterUORebar(List<List<Curve>> uOCurvesList,
            RebarBarType rebarType,
            RebarHookType hookType, string partitionName,OwnerProperty owner)
        {
            var invalidNameError = Localization.GetString("labelInvalidName", "Invalid name");

            RebarCreator.CheckForExistingRebarInElement(_wall, uOCurvesList);

            var rebarData = new RebarCreatorData(_wall, uOCurvesList, RebarStyle.StirrupTie, rebarType, hookType, hookType);

            var rebars = RebarCreator.CreatePerimURebar(_doc, rebarData, _wallNormal);

            // The IDs are collected first so the whole batch goes into the partition in one
            // AssignElementsToSequence call.
            ISet<ElementId> par = new HashSet<ElementId>();

            foreach (var rebar in rebars)
            {
                par.Add(rebar.Id);
            }

            if (!string.IsNullOrWhiteSpace(partitionName))
            {
                if (NumberingSchema.IsValidPartitionName(partitionName, out invalidNameError))
                {
                    _rebarNrSchema.AssignElementsToSequence(par, partitionName);
                }
            }

            if (rebars.Count != 0)
            {
                RebarOwners.Add(RebarCreator.SetRebarOwner(rebars, owner));
            }

            return rebars;
        }
        #endregion GroupUSTIRRUP

        /// <summary>
        /// Non-set opening creation. It works like GetPerimeterUORebar but takes the three-level
        /// list and calls CreateOpenURebar with the wall normal.
        /// </summary>
        private static List<Rebar> GetOpeningUORebar(List<List<List<Curve>>> uOCurvesList,
            RebarBarType rebarType,
            RebarHookType hookType, string partitionName, OwnerProperty owner)
        {
            var invalidNameError = Localization.GetString("labelInvalidName", "Invalid name");

            RebarCreator.CheckForExistingRebarInElement(_wall, uOCurvesList);

            var rebarData = new RebarCreatorData(_wall, uOCurvesList, RebarStyle.StirrupTie, rebarType, hookType, hookType);

            var rebars = RebarCreator.CreateOpenURebar(_doc, rebarData, _wallNormal);

            ISet<ElementId> par = new HashSet<ElementId>();

            foreach (var rebar in rebars)
            {
                par.Add(rebar.Id);
            }

            if (!string.IsNullOrWhiteSpace(partitionName))
            {
                if (NumberingSchema.IsValidPartitionName(partitionName, out invalidNameError))
                {
                    _rebarNrSchema.AssignElementsToSequence(par, partitionName);
                }
            }

            if (rebars.Count != 0)
            {
                RebarOwners.Add(RebarCreator.SetRebarOwner(rebars, owner));
            }

            return rebars;
        }

        /// <summary>
        /// Door version of GetUORebarGroup. The layout direction of each group comes from its own
        /// curves through GetLayoutDirections rather than from a wall direction. Reversing is
        /// always passed as true, so no DistanceOption is involved.
        /// </summary>
        private static List<Rebar> GetDoorUORebarGroup(List<List<List<Curve>>> uOCurvesList,
            RebarBarType rebarType,
            RebarHookType hookType, string partitionName, OwnerProperty owner)
        {
            var invalidNameError = Localization.GetString("labelInvalidName", "Invalid name");
            List<Rebar> rebars = new List<Rebar>();

            var groupData = GetUOStirrupGroupData(uOCurvesList);

            RebarCreator.CheckForExistingRebarGroupInElement
                (_wall, uOCurvesList, groupData.Item1, groupData.Item2);

            // One direction per group, read by the same index i as the curves.
            var layoutDirs = GetLayoutDirections(uOCurvesList);

            for (int i = 0; i < uOCurvesList.Count; i++)

            {
                RebarCreatorData rebarData = new RebarCreatorData(_wall, uOCurvesList[i].FirstOrDefault(),
                    RebarStyle.StirrupTie, rebarType, hookType, hookType);

                Rebar rebar = RebarCreator.CreateSingleRebar(_doc, rebarData, layoutDirs[i]);

                if (groupData.Item1[i] > 1)
                {
                    // The count and spacing come from GetUOStirrupGroupData, as in
                    // GetUORebarGroup; only the reversing flag is fixed.
                    RebarCreator.SetLayoutNumberWithSpacing(rebar, groupData.Item1[i], groupData.Item2[i], true);
                }

                ISet<ElementId> par = new HashSet<ElementId> { rebar.Id };

                if (!string.IsNullOrWhiteSpace(partitionName))
                {
                    if (NumberingSchema.IsValidPartitionName(partitionName, out invalidNameError))
                    {
                        _rebarNrSchema.AssignElementsToSequence(par, partitionName);
                    }
                }

                rebars.Add(rebar);
            }
            if (rebars.Count != 0)
            {
                RebarOwners.Add(RebarCreator.SetRebarOwner(rebars, owner));
            }
            return rebars;
        }

        /// <summary>
        /// Door version without sets. The whole curve list of each group goes to CreateRebar with
        /// that group's layout direction. CreateRebar returns a list, so one group can yield
        /// several rebar. The rebar of each group are placed in the partition together and added in
        /// group order.
        /// </summary>
        private static List<Rebar> GetDoorUORebar(List<List<List<Curve>>> uOCurvesList,
            RebarBarType rebarType,
            RebarHookType hookType, string partitionName, OwnerProperty owner)
        {
            var invalidNameError = Localization.GetString("labelInvalidName", "Invalid name");
            List<Rebar> rebars = new List<Rebar>();

            RebarCreator.CheckForExistingRebarInElement(_wall, uOCurvesList);

            var layoutDirs = GetLayoutDirections(uOCurvesList);

            for (int i = 0; i < uOCurvesList.Count; i++)

            {
                // Unlike the set path, the full group is passed here, not just its first stirrup.
                RebarCreatorData rebarData = new RebarCreatorData(_wall, uOCurvesList[i],
                    RebarStyle.StirrupTie, rebarType, hookType, hookType);

                var rebarList = RebarCreator.CreateRebar(_doc, rebarData, layoutDirs[i]);

                ISet<ElementId> par = new HashSet<ElementId>();

                foreach (var rebar in rebarList)
                {
                    par.Add(rebar.Id);
                }

                if (!string.IsNullOrWhiteSpace(partitionName))
                {
                    if (NumberingSchema.IsValidPartitionName(partitionName, out invalidNameError))
                    {
                        _rebarNrSchema.AssignElementsToSequence(par, partitionName);
                    }
                }

                rebars.AddRange(rebarList);
            }
            if (rebars.Count != 0)
            {
                // One owner list covers the rebar of every group in this call, and it is added
                // only when something was created.
                RebarOwners.Add(RebarCreator.SetRebarOwner(rebars, owner));
            }
            return rebars;
        }
    }
}
