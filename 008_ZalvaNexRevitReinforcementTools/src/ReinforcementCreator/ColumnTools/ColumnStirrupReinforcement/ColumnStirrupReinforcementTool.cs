/*
 * Builds the ties of a column item by item. For each item it resolves the bar type and takes the
 * main-bar offsets of the item's row from ColumnMainReinforcementTool. ColumnStirrupCurvesCreator
 * then builds the curves in groups, and each group becomes one laid-out rebar set. Every item's
 * curves creator also gets the largest and smallest resolved bar types of all items.
 * CreateRebarByGroups and SetViewSettings are shared with the corbel tool.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Ac.Mui;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.ColumnTools.ColumnMainReinforcement;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;
using ZalvaNex.Revit.ReinforcementTools.Services;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.ColumnTools.ColumnStirrupReinforcement
{
    public class ColumnStirrupReinforcementTool
    {
        /// <summary>
        /// Creates the stirrups and ties of a column, one rebar set a group of equal bars at equal spacing.
        /// Needs an open transaction.
        /// </summary>
        public static List<List<Rebar>> CreateStirrupRebar(UIDocument uiDoc, Element column, ColumnReinforcementConfig rebarConfig)
        {
            var doc = uiDoc.Document;
            var creationRebars = new List<List<Rebar>>();
            var columnData = new ColumnDataCollector(column, 0.5, true);
            // Unresolved bar types are left out here. minRebarBarType is null only when no item's
            // type resolves, and then the first item returns at the check below before it is used.
            var barTypes = rebarConfig.StirrupBarConfig.Items.Select(x => RebarCreator.GetRebarBarType(doc, x.RebarBarType)).Where(x => x != null).ToList();
            var maxRebarBarType = barTypes.OrderByDescending(x => x.BarDiameter).FirstOrDefault();
            var minRebarBarType = barTypes.OrderBy(x => x.BarDiameter).FirstOrDefault();

            foreach (var stirrup in rebarConfig.StirrupBarConfig.Items)
            {
                var rebarBarType = RebarCreator.GetRebarBarType(doc, stirrup.RebarBarType);
                if (rebarBarType == null)
                {
                    MessageGenerator.ShowRebarTypeWarning(rebarConfig.ConfigurationName + " -> " + Localization.GetString("labelStirrups", "Stirrups"));
                    MessageGenerator.WarningCount++;
                    // Returning here drops the sets made for earlier items from the result, and
                    // constraints and view settings are not applied to them.
                    return new List<List<Rebar>>();
                }
                var mainBarData = ColumnMainReinforcementTool.GetMainBarDataByRowPos(stirrup.RowPos, column, columnData, rebarConfig);
                // Ties by bar position wrap main bars, so a row with no main bar data is skipped.
                if (stirrup.RowPos != RowPosition.Every && mainBarData.Item1.Count == 0)
                {
                    continue;
                }
                var curvesCreator = new ColumnStirrupCurvesCreator(column, columnData, stirrup, rebarConfig.ColumnCovers, rebarBarType,
                    maxRebarBarType, mainBarData, (minRebarBarType, minRebarBarType.StirrupTieBendDiameter));

                // Ties use the StirrupTie style with the item's start and end hook types. The
                // column normal is used only for a one-bar group of straight curves.
                creationRebars.AddRange(CreateRebarByGroups(doc, column, curvesCreator.GetStirrupMultipleCurvesGrouped(), RebarStyle.StirrupTie,
                    rebarBarType, RebarCreator.GetRebarStirrupHookType(doc, stirrup.StartHookType),
                    RebarCreator.GetRebarStirrupHookType(doc, stirrup.EndHookType), columnData.Normal, rebarConfig.StirrupBarConfig.CommonSettings.Partition));
            }
            // Constraints are set once, after every item's sets exist.
            RebarCreator.SetPrefferedConstraintToHostFaceAll(creationRebars);
            SetViewSettings(uiDoc, creationRebars, rebarConfig.StirrupBarConfig.CommonSettings);
            return creationRebars;
        }

        /// <summary>
        /// One rebar a group (bars of one shape, each a copy of the first moved by one spacing): the first bar laid
        /// out as the group's count at that spacing. A single bar's normal is its plane's, or the given one for a
        /// straight bar. A bar the host already has is not made again; the bars go into the partition when its name
        /// is valid.
        /// </summary>
        internal static List<List<Rebar>> CreateRebarByGroups(Document doc, Element host, List<List<List<Curve>>> groups, RebarStyle style,
            RebarBarType barType, RebarHookType startHook, RebarHookType endHook, XYZ straightBarNormal, string partition)
        {
            var creationRebars = new List<List<Rebar>>();
            var numberingSchema = NumberingSchema.GetNumberingSchema(doc, NumberingSchemaTypes.StructuralNumberingSchemas.Rebar);
            foreach (var group in groups)
            {
                // The step is the vector between the starts of the first curves of the first two
                // bars. For example, bars starting at z 0 and 0.5 give (0, 0, 0.5), a set laid out
                // upwards at 0.5.
                XYZ step = group.Count > 1 ? group[1][0].GetEndPoint(0) - group[0][0].GetEndPoint(0) : null;
                // Without a step, the normal is the cross product of the first curve's direction
                // with the first later curve whose product is longer than the tolerance.
                XYZ normal = step?.Normalize() ?? group[0].Skip(1).Select(c => group[0][0].GetVectorOfCurve().CrossProduct(c.GetVectorOfCurve()))
                    .FirstOrDefault(n => n.GetLength() > VectorUtils.Tolerance)?.Normalize() ?? straightBarNormal;
                var curves = new List<List<Curve>> { group[0] };
                RebarCreator.CheckForExistingRebarInElement(host, curves);
                // Only the first bar is checked, so when the host already has it the whole group
                // is skipped.
                if (curves.Count == 0)
                {
                    continue;
                }
                var rebarCreatorData = new RebarCreatorData(host, curves, style, barType, startHook, endHook,
                    RebarHookOrientation.Left, RebarHookOrientation.Left);
                List<Rebar> rebars = RebarCreator.CreateRebar(doc, rebarCreatorData, normal);
                if (rebars.Count == 0)
                {
                    continue;
                }
                // The first bar becomes the set: the count is the group size and the spacing is
                // the step length, or 0 for one bar. For example, five bars 0.5 apart give a count
                // of 5 at 0.5.
                RebarCreator.SetLayoutNumberWithSpacing(rebars[0], group.Count, step?.GetLength() ?? 0, true);
                // A blank partition leaves numbering untouched, and the set is kept in the result
                // either way.
                if (!string.IsNullOrWhiteSpace(partition) && NumberingSchema.IsValidPartitionName(partition, out _))
                {
                    numberingSchema.AssignElementsToSequence(new HashSet<ElementId>(rebars.Select(x => x.Id)), partition);
                }
                creationRebars.Add(rebars);
            }
            return creationRebars;
        }

        /// <summary>
        /// Solid 3D display and unobscured display are applied to the active view independently,
        /// each only when its flag is set.
        /// </summary>
        internal static void SetViewSettings(UIDocument uiDoc, List<List<Rebar>> rebars, BeamCommonSettings settings)
        {
            if (settings.IsSolidInView)
            {
                RebarCreator.SetSolidIn3DViewRebar(uiDoc.ActiveView, rebars);
            }
            if (settings.IsUnobscured)
            {
                RebarCreator.SetUnobscuredInViewRebar(uiDoc.ActiveView, rebars);
            }
        }
    }
}
