/*
 * Creates Revit fabric areas on a wall, one for each fabric sheet item in a configuration, and
 * returns them to the caller. State is held in static fields that CreateRebar resets on each call.
 * CreateRebar therefore has to run before FabricOwners is read, and concurrent calls would
 * overwrite each other. For each item, the placement is computed inside a rolled-back
 * sub-transaction. The area is then created, its cover and layout settings are applied around a
 * transaction commit, and it may be assigned to a numbering partition.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using Ac.Mui;
using ZalvaNex.ElementExtentions;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.FabricSheet;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid;
using ZalvaNex.Revit.ReinforcementTools.Services;
using ZalvaNex.Utilities;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.FabricSheet
{
    public class WallFabricSheetReinforcementTool
    {
        #region -   Private fields    -
        private static Document _doc;
        private static Element _wall;
        private static HostObjectLayerConfigVM _layerInfo;
        private static LayerSideName _layerSide;
        private static NumberingSchema _rebarNrSchema;
        private static string _partitionName;
        private static FabricSheetType _fabricSheetType;
        private static List<FabricArea> _fabricAreas;
        #endregion

        #region -   Public properties    -

        /// <summary>
        /// Parallel to the returned list: each successfully created area adds one owner entry at
        /// the same index.
        /// </summary>
        public static List<OwnerProperty> FabricOwners { get; private set; }

        #endregion

        /// <summary>
        /// Returns null only when the user cancels the missing-sheet-type warning. An empty item
        /// list yields Failed inside, but this method still returns the empty list.
        /// </summary>
        public static List<FabricArea> CreateRebar(UIDocument uiDoc, Element wall, WallFabricSheetReinfConfiguration config, HostObjectLayerConfigVM layerInfo, CommonSettings commonSettings)
        {
            _doc = uiDoc.Document;
            _wall = wall;
            _layerInfo = layerInfo;
            _rebarNrSchema = NumberingSchema.GetNumberingSchema(_doc, NumberingSchemaTypes.StructuralNumberingSchemas.Rebar);
            _partitionName = commonSettings.Partition;

            _fabricAreas = new List<FabricArea>();
            FabricOwners = new List<OwnerProperty>();

            if (GetFabricSheetArea(config.AreaFabricSheetSettings.SideSettings.Items, commonSettings,
                    OwnerProperty.StructuralFabricArea, uiDoc.Application) == Result.Cancelled)
            {
                return null;
            }

            return _fabricAreas;
        }

        private static Result GetFabricSheetArea(List<FabricSheetItemInConfig> configItems, CommonSettings commonSettings,
             OwnerProperty owner, UIApplication uIApp)
        {
            // An empty list returns Failed. Otherwise the method returns Succeeded even if the
            // loop stopped early.
            if (configItems.Count != 0)
            {
                foreach (FabricSheetItemInConfig config in configItems)
                {
                    _fabricSheetType = RebarCreator.GetFabricSheetType(_doc, config.RebarBarType);

                    var fabricAreaType = RebarCreator.GetFabricAreaType(_doc);

                    // When the sheet type is not found, Cancel aborts the whole call. Any other
                    // answer stops processing this item and all remaining items, while keeping the
                    // areas already created.
                    if (_fabricSheetType == null)
                    {
                        if (MessageGenerator.ShowFabricSheetWarningCancel(owner.ToString()) == TaskDialogResult.Cancel)
                        {
                            return Result.Cancelled;
                        }
                        else
                        {
                            break;
                        }
                    }

                    #region -   Connected to revit document   -

                    FabricSheetCreator fabricSheetCreator = null;

                    
                    // The wall part built for measuring exists only inside this sub-transaction.
                    // The rollback discards it, while the creator keeps the curves, points and
                    // numbers it computed.
                    using (SubTransaction subTransaction = new SubTransaction(_doc))
                    {
                        subTransaction.Start();

                        // The same zero test as in FabricSheetCreator: no exterior cover means the
                        // interior layer side is measured.
                        _layerSide = DoubleUtilities.IsZero(config.ExteriorCover) ? LayerSideName.Internal : LayerSideName.External;

                        fabricSheetCreator = new FabricSheetCreator(
                            new WallDataCollector(CurveShapeGenerator.GetPartByElement(_doc, _wall, _layerInfo), _layerInfo, _layerSide, commonSettings.RemoveInserts), 
                            config, _fabricSheetType, commonSettings);
                        fabricSheetCreator.GetPerimeterCurvesAndStartPt();

                        subTransaction.RollBack();
                    }

                    DocumentContainer container = GlobalToolHelper.DocContainer;

                    FabricArea fabricArea = RebarCreator.CreateFabricSheetArea(_doc, _wall, fabricSheetCreator.LayoutLoops,
                         fabricSheetCreator.SheetDirection, fabricSheetCreator.OriginPt, fabricAreaType.Id, _fabricSheetType.Id);

                    // Location, lap position and cover offset are set before the surrounding
                    // transaction is committed and a new one started. Alignments and lap lengths
                    // are set only after that restart.
                    fabricArea.FabricLocation = fabricSheetCreator.SheetLocation;
                    fabricArea.LapSplicePosition = config.LapSplicePosition;

                    // The offset is applied only when the fabric area accepts it, and otherwise
                    // the area keeps its default cover offset.
                    if (fabricArea.IsCoverOffsetValid(fabricSheetCreator.AdditionalOffset))
                    {
                        fabricArea.CoverOffset = fabricSheetCreator.AdditionalOffset;
                    }

                    container.CommitTransaction(false, false);
                    container.StartTransaction("FabricArea transaction", null, null);

                    fabricArea.MajorSheetAlignment = fabricSheetCreator.HorLayoutRule;
                    fabricArea.MinorSheetAlignment = fabricSheetCreator.VerLayoutRule;

                    if (fabricArea.IsValidMajorLapSplice(config.MajorLapSpliceLength))
                    {
                        fabricArea.MajorLapSpliceLength = config.MajorLapSpliceLength;
                    }

                    if (fabricArea.IsValidMinorLapSplice(config.MinorLapSpliceLength))
                    {
                        fabricArea.MinorLapSpliceLength = config.MinorLapSpliceLength;
                    }

                    string str = Localization.GetString("labelInvalidName", "Invalid name");
                    // IsValidPartitionName overwrites str through its out parameter. Assignment is
                    // attempted only for a non-blank name that passes the check. Any exception
                    // from the assignment is discarded, and the area is still returned.
                    if (!string.IsNullOrWhiteSpace(_partitionName) && NumberingSchema.IsValidPartitionName(_partitionName, out str))
                    {
                        try
                        {
                            _rebarNrSchema.AssignElementsToSequence(new HashSet<ElementId>() { fabricArea.Id }, _partitionName);
                        }
                        catch
                        {
                        }
                    }
                    #endregion

                    if (fabricArea != null)
                    {
                        FabricOwners.Add(owner);
                        _fabricAreas.Add(fabricArea);
                    }
                }
                return Result.Succeeded;
            }
            else
            {
                return Result.Failed;
            }
        }
    }
}
