using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;
using ZalvaNex.Revit.ReinforcementTools.Services;
using Ac.Mui;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.BeamTools.BeamStirrupReinforcement;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.BeamTools.BeamMainReinforcement
{
    public class BeamMainReinforcementTool
    {
        private static Document _doc;

        /// <summary>
        /// Creates the main (longitudinal) bars of a beam: per configured row, one bar set per run of equally
        /// spaced bars of equal length. Needs an open transaction.
        /// </summary>
        public static List<List<Rebar>> CreateMainRebar(UIDocument uiDoc, Element beam, BeamReinforcementConfig rebarConfig)
        {
            return CreateMainRebar(uiDoc, new BeamDataCollector(beam), rebarConfig);
        }

        /// <summary>
        /// The same for the element of the beam data, a beam or a column seen as one.
        /// </summary>
        public static List<List<Rebar>> CreateMainRebar(UIDocument uiDoc, BeamDataCollector beamData, BeamReinforcementConfig rebarConfig)
        {
            _doc = uiDoc.Document;
            Element beam = beamData.Beam;

            var creationRebars = new List<List<Rebar>>();

            if (rebarConfig.MainBarConfig.Items.Count != 0)
            {
                if (beamData.GetLocationCurve() == null)
                {
                    return creationRebars;
                }

                // The row layout lays bars across a rectangle, an L or a T: a round section gets none.
                if (beamData.BeamType != SectionShape.NonBeam && beamData.BeamType != SectionShape.Round)
                {
                    NumberingSchema numberingSchema = NumberingSchema.GetNumberingSchema(_doc, NumberingSchemaTypes.StructuralNumberingSchemas.Rebar);
                    string fName = rebarConfig.MainBarConfig.CommonSettings.Partition;
                    var stirrupRebarType = BeamStirrupReinforcementTool.GetMaxStirrupRebarType(_doc, rebarConfig);

                    foreach (var mainItem in rebarConfig.MainBarConfig.Items)
                    {
                        var rebarBarType = RebarCreator.GetRebarBarType(_doc, mainItem.RebarBarType);
                        if (rebarBarType == null)
                        {
                            var meName = Localization.GetString("labelMainRebar", "Main rebar");
                            MessageGenerator.ShowRebarTypeWarning(rebarConfig.ConfigurationName + " -> " + meName);
                            MessageGenerator.WarningCount++;
                            return new List<List<Rebar>>();
                        }

                        var groups = new BeamMainRebarCurvesCreator(beamData, mainItem, rebarConfig.BeamCovers, rebarBarType, stirrupRebarType)
                            .GetMainCurvesLayoutData().curves;

                        // Each run of bars becomes one set: its first bar, laid out towards the next ones.
                        var firstBars = groups.Select(g => g[0]).ToList();
                        var counts = groups.Select(g => g.Count).ToList();
                        var spacings = groups.Select(g => g.Count > 1 ? g[0][0].GetEndPoint(0).DistanceTo(g[1][0].GetEndPoint(0)) : 0).ToList();
                        var onNormalSide = groups.Select(g => g.Count < 2
                            || (g[1][0].GetEndPoint(0) - g[0][0].GetEndPoint(0)).DotProduct(beamData.FacingDirect) > 0).ToList();

                        RebarCreator.CheckForExistingRebarInElement(beam, firstBars, counts, spacings, onNormalSide);

                        var rebarCreatorData = new RebarCreatorData(beam, firstBars, RebarStyle.Standard, rebarBarType, null, null,
                            RebarHookOrientation.Left, RebarHookOrientation.Left);
                        List<Rebar> rebars = RebarCreator.CreateRebar(_doc, rebarCreatorData, beamData.FacingDirect);
                        if (rebars.Count == 0)
                        {
                            continue;
                        }

                        try
                        {
                            for (var i = 0; i < counts.Count; i++)
                            {
                                if (counts[i] > 1)
                                {
                                    RebarCreator.SetLayoutNumberWithSpacing(rebars[i], counts[i], spacings[i], onNormalSide[i]);
                                }
                            }

                            var headerIds = new HashSet<ElementId>(rebars.Select(r => r.Id));
                            if (!string.IsNullOrWhiteSpace(fName) && NumberingSchema.IsValidPartitionName(fName, out _))
                            {
                                numberingSchema.AssignElementsToSequence(headerIds, fName);
                            }

                            creationRebars.Add(rebars);
                        }
                        catch (Exception)
                        {
                            MessageGenerator.ShowFailedCreateRebar(beam.Id.IntegerValue);
                            MessageGenerator.WarningCount++;
                            return new List<List<Rebar>>();
                        }
                    }
                }
            }

            RebarCreator.SetPrefferedConstraintToHostFaceAll(creationRebars);

            if (rebarConfig.MainBarConfig.CommonSettings.IsSolidInView)
            {
                RebarCreator.SetSolidIn3DViewRebar(uiDoc.ActiveView, creationRebars);
            }

            if (rebarConfig.MainBarConfig.CommonSettings.IsUnobscured)
            {
                RebarCreator.SetUnobscuredInViewRebar(uiDoc.ActiveView, creationRebars);
            }

            return creationRebars;
        }

        /// <summary>
        /// The main bars of a row as a stirrup sees them: their signed offsets along FacingDirect from the centre the
        /// stirrup is laid about (the section's; the web's in an LLeft or LRight section, where the stirrup creator moves
        /// to it), from the left bar to the right one (stirrups index them from 1), the row's vertical
        /// distance and its bar diameter. Perimeter and Every take the bars of all rows. The list is empty when
        /// no row with a known bar type matches, and for a round section, which gets no main bars from the rows.
        /// </summary>
        public static (List<double> distFromCenter, double verDist, double mainBarDiam) GetMainBarDataByRowPos(
            RowPosition rowPos, BeamDataCollector beamData, BeamReinforcementConfig config)
        {
            var doc = beamData.Beam.Document;
            var rows = config.MainBarConfig.Items
                .Where(x => rowPos == RowPosition.Perimeter || rowPos == RowPosition.Every || x.RowPos == rowPos)
                .Select(x => (item: x, type: RebarCreator.GetRebarBarType(doc, x.RebarBarType)))
                .Where(x => x.type != null)
                .ToList();
            if (rows.Count == 0 || beamData.BeamType == SectionShape.NonBeam || beamData.BeamType == SectionShape.Round)
            {
                return (new List<double>(), 0, 0);
            }

            var stirrupRebarType = BeamStirrupReinforcementTool.GetMaxStirrupRebarType(doc, config);
            var webSide = beamData.BeamType == SectionShape.LLeft ? -1 : beamData.BeamType == SectionShape.LRight ? 1 : 0;
            var center = beamData.GetFaceCenterPointByWidthHeight() + beamData.FacingDirect * (webSide * (beamData.Width - beamData.WebWidth) / 2);
            var dists = rows
                .SelectMany(x => new BeamMainRebarCurvesCreator(beamData, x.item, config.BeamCovers, x.type, stirrupRebarType)
                    .GetMainCurvesLayoutData().curves.SelectMany(g => g))
                .Select(bar => Math.Round((bar[0].GetEndPoint(0) - center).DotProduct(beamData.FacingDirect), 9))
                .Distinct()
                .OrderByDescending(d => d)
                .ToList();
            return (dists, rows[0].item.VerDist, rows[0].type.BarDiameter);
        }
    }
}
