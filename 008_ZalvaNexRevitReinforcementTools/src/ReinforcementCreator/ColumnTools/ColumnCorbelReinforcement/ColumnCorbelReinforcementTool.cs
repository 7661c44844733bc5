/*
 * Reinforces the corbels hosted by a column. Each corbel gets the bars of every configured corbel
 * item, unless it was already taken as the pair of an earlier corbel.
 * ColumnCorbelRebarCurvesCreator builds the bars, and
 * ColumnStirrupReinforcementTool.CreateRebarByGroups turns them into rebar sets hosted by the
 * corbel. After all corbels are done, every created set gets its host-face constraints and the
 * configured view settings in the active view.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Ac.Mui;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.ColumnTools.ColumnStirrupReinforcement;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;
using ZalvaNex.Revit.ReinforcementTools.Services;
using ZalvaNex.Utilities;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.ColumnTools.ColumnCorbelReinforcement
{
    public class ColumnCorbelReinforcementTool
    {
        /// <summary>
        /// Creates the bars of every corbel on the column, hosted by the corbel. Two corbels facing away from each
        /// other at one level are a pair: their bars run through the column once, from the first of them.
        /// Needs an open transaction.
        /// </summary>
        public static List<List<Rebar>> CreateCorbelRebar(UIDocument uiDoc, Element column, ColumnReinforcementConfig rebarConfig)
        {
            var doc = uiDoc.Document;
            var creationRebars = new List<List<Rebar>>();
            var columnData = new ColumnDataCollector(column, 0.5, true);
            // The corbels are the family instances whose host is the column, and their collector
            // order decides which corbel of a pair is reinforced.
            var corbels = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(x => x.Host?.Id == column.Id).ToList();
            var pairedCorbels = new List<FamilyInstance>();

            foreach (var corbel in corbels)
            {
                // A corbel recorded as an earlier corbel's pair is skipped, so a pair is
                // reinforced only once.
                if (pairedCorbels.Contains(corbel))
                {
                    continue;
                }
                var corbelData = new CorbelDataCollector(corbel);
                // The pair faces against this corbel's normal and stands at the same height, with
                // the Z values compared by IsDoublesEqual.
                var pair = corbels.FirstOrDefault(x => x != corbel && VectorUtils.IsVectorsEqual(x.FacingOrientation, corbelData.Normal.Negate())
                    && (x.Location as LocationPoint).Point.Z.IsDoublesEqual((corbel.Location as LocationPoint).Point.Z));
                if (pair != null)
                {
                    pairedCorbels.Add(pair);
                }
                foreach (var item in rebarConfig.CorbelBarConfig.Items)
                {
                    var rebarBarType = RebarCreator.GetRebarBarType(doc, item.RebarBarType);
                    if (rebarBarType == null)
                    {
                        MessageGenerator.ShowRebarTypeWarning(rebarConfig.ConfigurationName + " -> " + Localization.GetString("labelCorbels", "Corbels"));
                        MessageGenerator.WarningCount++;
                        // The empty list means sets already made in this call, for earlier corbels
                        // or items, are not handed back, and no constraints or view settings are
                        // applied to them.
                        return new List<List<Rebar>>();
                    }
                    var curvesCreator = new ColumnCorbelRebarCurvesCreator(column, corbelData, columnData, item, rebarConfig.ColumnCovers,
                        rebarBarType, pair != null);
                    // Straight bars of a group take the corbel's facing direction as their normal,
                    // and no hooks are set.
                    creationRebars.AddRange(ColumnStirrupReinforcementTool.CreateRebarByGroups(doc, corbel, curvesCreator.GetMultipleCurvesGrouped(),
                        RebarStyle.Standard, rebarBarType, null, null, corbelData.FacingDirect, rebarConfig.CorbelBarConfig.CommonSettings.Partition));
                }
            }
            RebarCreator.SetPrefferedConstraintToHostFaceAll(creationRebars);
            ColumnStirrupReinforcementTool.SetViewSettings(uiDoc, creationRebars, rebarConfig.CorbelBarConfig.CommonSettings);
            return creationRebars;
        }
    }
}
