using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Xunit;
using ZalvaNex.Revit.ReinforcementTools.Commands;
using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;

namespace ZalvaNex.Tests
{
    /// <summary>
    /// The column command on tests/data/column_corbel.xml (column 2 x 1.5 ft, 10 ft high, on the origin; corbel on its
    /// +x face from z = 7 to 8.5, standing out 1 ft) with the configuration of tests/data/config: covers 0.1, ties 0.03
    /// with a 0.12 bend diameter, main and corbel bars 0.05 (lengths in feet).
    /// </summary>
    public class ColumnReinforcementTests
    {
        private static List<Rebar> Reinforce(int runs, Action<Document> change = null) =>
            BeamReinforcementTests.Reinforce(new ColumnReinforcementCommand(), "column_corbel.xml", "Column 2 x 1.5 ft.xml",
                ColumnReinforcementRepository.GetPathToConfigs, runs, change);

        private static string Ends(Curve c) => BeamReinforcementTests.Ends(c);

        [Fact]
        public void TiesRunAlongTheColumnInThreeZones()
        {
            var ties = Reinforce(1).Where(r => r.Style == RebarStyle.StirrupTie).Take(3).ToList();

            // Centre lines 0.1 + 0.015 in from the faces; the first leg overlaps the last by a bar radius.
            Assert.Equal(new[] { "(0.885000000, 0.650000000, 0.250000000)-(0.885000000, -0.635000000, 0.250000000)",
                    "(0.885000000, -0.635000000, 0.250000000)-(-0.885000000, -0.635000000, 0.250000000)",
                    "(-0.885000000, -0.635000000, 0.250000000)-(-0.885000000, 0.635000000, 0.250000000)",
                    "(-0.885000000, 0.635000000, 0.250000000)-(0.900000000, 0.635000000, 0.250000000)" },
                ties[0].Curves.Select(Ends));
            // 10 ties from 0.25 to 2.5, 9 from 3 to 7, 10 from 9.75 down to 7.5.
            Assert.Equal(new[] { (0.25, 10, 0.25, 1.0), (3.0, 9, 0.5, 1.0), (9.75, 10, 0.25, -1.0) },
                ties.Select(r => (Math.Round(r.Curves[0].GetEndPoint(0).Z, 9), r.NumberOfBarPositions, r.MaxSpacing, r.Normal.Z)));
        }

        [Fact]
        public void MainBarsRunUpTheColumnAgainstTheTies()
        {
            var main = Reinforce(1).Where(r => r.LookupParameter("Rebar Owner").AsString() == "ColumnMainBar").ToList();

            // 4 bars at each face along y, 0.1 + 0.03 + 0.025 in from it, the outer ones 0.1 + 0.03 + 0.06 in from the sides;
            // from 0.05 above the base to 0.1 below the top.
            Assert.Equal(new[] { "(-0.810000000, 0.595000000, 0.050000000)-(-0.810000000, 0.595000000, 9.900000000)",
                    "(-0.810000000, -0.595000000, 0.050000000)-(-0.810000000, -0.595000000, 9.900000000)" },
                main.Select(r => Ends(r.Curves.Single())));
            Assert.All(main, r => Assert.Equal((4, 0.54, false), (r.NumberOfBarPositions, Math.Round(r.MaxSpacing, 9), r.BarsOnNormalSide)));
        }

        [Fact]
        public void TiesByBarPositionWrapTheMainBarsTheyName()
        {
            var ties = Reinforce(1).Where(r => r.Style == RebarStyle.StirrupTie).Skip(3).ToList();

            // Around bars 2 and 3 (x = -0.27 and 0.27) of both faces, a tie radius and its bend radius (0.015 + 0.06) outside
            // them, in the perimeter ties' three zones.
            Assert.Equal(new[] { "(0.345000000, 0.650000000, 0.250000000)-(0.345000000, -0.635000000, 0.250000000)",
                    "(0.345000000, -0.635000000, 0.250000000)-(-0.345000000, -0.635000000, 0.250000000)",
                    "(-0.345000000, -0.635000000, 0.250000000)-(-0.345000000, 0.635000000, 0.250000000)",
                    "(-0.345000000, 0.635000000, 0.250000000)-(0.360000000, 0.635000000, 0.250000000)" },
                ties[0].Curves.Select(Ends));
            Assert.Equal(3, ties.Count);
        }

        [Fact]
        public void CorbelBarsWrapItsFrontAndRunRoundTheColumn()
        {
            var bars = Reinforce(1).Where(r => r.HostId.IntegerValue == 102).ToList();

            // U bar 0.1 + 0.025 inside the bottom, front and top, its legs 0.5 into the column; 3 across the corbel.
            Assert.Equal(new[] { "(0.500000000, 0.600000000, 7.125000000)-(1.875000000, 0.600000000, 7.125000000)",
                    "(1.875000000, 0.600000000, 7.125000000)-(1.875000000, 0.600000000, 8.375000000)",
                    "(1.875000000, 0.600000000, 8.375000000)-(0.500000000, 0.600000000, 8.375000000)" },
                bars[0].Curves.Select(Ends));
            Assert.Equal((3, 0.6, -1.0), (bars[0].NumberOfBarPositions, Math.Round(bars[0].MaxSpacing, 9), bars[0].Normal.Y));
            // Loops from the column's far face to the corbel's front, 3 up the corbel height.
            Assert.Equal(new[] { "(-0.875000000, 0.600000000, 7.100000000)", "(-0.875000000, -0.575000000, 7.100000000)",
                    "(1.875000000, -0.575000000, 7.100000000)", "(1.875000000, 0.575000000, 7.100000000)" },
                bars[1].Curves.Select(c => c.GetEndPoint(0).ToString()));
            Assert.Equal((3, 0.65), (bars[1].NumberOfBarPositions, Math.Round(bars[1].MaxSpacing, 9)));
        }

        [Fact]
        public void ACorbelWithACutBottomHasItsBarsAlongTheSlope()
        {
            var bars = BeamReinforcementTests.Reinforce(new ColumnReinforcementCommand(), "column_shapes.xml", "Column 2 x 1.5 ft.xml",
                ColumnReinforcementRepository.GetPathToConfigs, 1).Where(r => r.HostId.IntegerValue == 104).ToList();

            // Corbel 104: 1.5 high at the column (x = 1), 1 at its front (x = 2), its bottom rising from z = 7 to 7.5.
            // The U bar's lower leg runs 0.125 above the slope and 0.5 along it into the column.
            Assert.Equal(new[] { "(0.552786405, 0.600000000, 6.916147451)-(1.875000000, 0.600000000, 7.577254249)",
                    "(1.875000000, 0.600000000, 7.577254249)-(1.875000000, 0.600000000, 8.375000000)" },
                bars[0].Curves.Take(2).Select(Ends));
            // The lowest loop (z = 7.1, where the corbel stands out 0.2) ends 0.125 square to the slope; the others at the front.
            Assert.Equal(new[] { 0.920491503, 1.875, 1.875 }, bars.Skip(1).Select(r => Math.Round(r.Curves[2].GetEndPoint(0).X, 9)));
        }

        [Fact]
        public void AnLColumnHasTiesRoundItsWebAndItsFlangeInThreeZones()
        {
            var ties = BeamReinforcementTests.Reinforce(new ColumnReinforcementCommand(), "column_shapes.xml", "Column 2 x 1.5 ft.xml",
                ColumnReinforcementRepository.GetPathToConfigs, 1, id: 102).Where(r => r.Style == RebarStyle.StirrupTie).ToList();

            // Column 102: web x 6.2 to 7 and y 0 to 2, flange x 5 to 7 and y 0 to 0.8; the flange's ties 0.06 higher.
            // The tie round the top bars 2 and 3 (x 6.53 and 6.67, in the web) runs the web's height.
            Assert.Equal(new[] { "(6.315000000, 0.115000000, 0.250000000)-(6.315000000, 1.885000000, 0.250000000)",
                    "(5.115000000, 0.115000000, 0.310000000)-(5.115000000, 0.685000000, 0.310000000)",
                    "(6.455000000, 0.115000000, 0.250000000)-(6.455000000, 1.885000000, 0.250000000)" },
                new[] { ties[0], ties[3], ties[6] }.Select(r => Ends(r.Curves[2])));
            Assert.Equal(new[] { 0.25, 2.97, 9.69, 0.31, 3.03, 9.75 }, ties.Take(6).Select(r => Math.Round(r.Curves[0].GetEndPoint(0).Z, 9)));
        }

        [Fact]
        public void TiesByBarPositionWrapTheirBarsInLColumnsOfTheOtherOrientations()
        {
            // tests/data/column_l.xml: LLeft180, LRight180 (webs x 9 to 9.8 and 15.2 to 16) and LRight (flange y -1 to -0.4
            // standing out to x 21). The tie round bottom bars 1 and 2 (x 9.19 and 9.4; 15.39 and 15.6; 19.19 and 20, in the
            // flange) keeps a tie radius and its bend radius (0.015 + 0.06) outside them, in three zone sets.
            foreach (var (id, bottomLeg) in new[] { (101, "(9.475000000, -0.885000000, 0.250000000)-(9.115000000, -0.885000000, 0.250000000)"),
                (102, "(15.675000000, -0.885000000, 0.250000000)-(15.315000000, -0.885000000, 0.250000000)"),
                (103, "(20.075000000, -0.885000000, 0.250000000)-(19.115000000, -0.885000000, 0.250000000)") })
            {
                var bars = BeamReinforcementTests.Reinforce(new ColumnReinforcementCommand(), "column_l.xml", "Column ties round bars.xml",
                    ColumnReinforcementRepository.GetPathToConfigs, 1, id: id);
                Assert.Equal((11, bottomLeg), (bars.Count, Ends(bars[8].Curves[1])));
            }
        }

        [Fact]
        public void ARoundColumnHasRoundTiesAtTheCoverInThreeZones()
        {
            var ties = BeamReinforcementTests.Reinforce(new ColumnReinforcementCommand(), "column_round.xml", "Column round 1.5 ft.xml",
                ColumnReinforcementRepository.GetPathToConfigs, 1);

            // Column 101, 1.5 ft across on (3, 2): two arcs about its axis 0.1 + 0.015 in, the first begun and the last ended
            // a bend diameter (0.12) along the circle beyond their half circles, so that they overlap.
            Assert.Equal(new[] { "(3.623695121, 1.880712967, 0.250000000)-(2.365000000, 2.000000000, 0.250000000) (3.000000000, 2.000000000, 0.250000000) 0.635",
                    "(2.365000000, 2.000000000, 0.250000000)-(3.623695121, 2.119287033, 0.250000000) (3.000000000, 2.000000000, 0.250000000) 0.635" },
                ties[0].Curves.Select(c => Ends(c) + " " + ((Arc)c).Center + " " + Math.Round(((Arc)c).Radius, 9)));
            Assert.Equal(new[] { (0.25, 10, 0.25), (3.0, 9, 0.5), (9.75, 10, 0.25) },
                ties.Select(r => (Math.Round(r.Curves[0].GetEndPoint(0).Z, 9), r.NumberOfBarPositions, r.MaxSpacing)));
        }

        [Fact]
        public void RoundSectionsGetNoMainBarsFromTheRows()
        {
            // tests/data/round_sections.xml: column 101 (2 ft across) with main bars and a tie round bars 1 and 2 in its
            // configuration gets its three zone sets of arc ties only; beam 102 (1 ft across) no bar.
            var bars = BeamReinforcementTests.Reinforce(new ColumnReinforcementCommand(), "round_sections.xml", "Column ties round bars.xml",
                ColumnReinforcementRepository.GetPathToConfigs, 1);
            Assert.Equal(3, bars.Count);
            Assert.All(bars.SelectMany(r => r.Curves), c => Assert.Equal(0.885, Math.Round(((Arc)c).Radius, 9)));
            Assert.Empty(BeamReinforcementTests.Reinforce(new BeamReinforcementCommand(), "round_sections.xml", "Beam 1 x 2 ft.xml",
                BeamReinforcementRepository.GetPathToConfigs, 1, id: 102));
        }

        [Fact]
        public void TwoCorbelsBackToBackShareTheirBarsThroughTheColumn()
        {
            var bars = Reinforce(1, doc => doc.AddElement(new FamilyInstance { HostId = new ElementId(101),
                Parameters = { new Parameter { Name = "Width", DoubleValue = 1.5 }, new Parameter { Name = "Depth", DoubleValue = 1 },
                    new Parameter { Name = "Height", DoubleValue = 1.5 } }, HandOrientation = new XYZ(0, 1, 0), FacingOrientation = new XYZ(-1, 0, 0),
                Location = new LocationPoint { Point = new XYZ(-1, 0, 7) } })).Where(r => r.HostId.IntegerValue != 101).ToList();

            // The U bar runs from the first corbel's front through the column to the other's front, and back in 0.5.
            Assert.Equal(2, bars.Count);
            Assert.Equal("(-1.875000000, 0.600000000, 7.125000000)-(-0.500000000, 0.600000000, 7.125000000)", Ends(bars[0].Curves.Last()));

            // Cut steeply (1.5 ft high at the column, 0.3 at the front), a pair's bottom U bar (Bar4) has no room for its
            // bend: each corbel gets straight bars along its slope (rising 1.2 a foot out) instead.
            bars = Reinforce(1, doc =>
            {
                string file = Path.Combine(ColumnReinforcementRepository.GetPathToConfigs(), "Column 2 x 1.5 ft.xml");
                File.WriteAllText(file, File.ReadAllText(file).Replace("<RowPos>Bar1</RowPos>", "<RowPos>Bar4</RowPos>"));
                var corners = new[] { new XYZ(0, 0, 0), new XYZ(1, 1.2, 0), new XYZ(1, 1.5, 0), new XYZ(0, 1.5, 0) };
                var steep = doc.AddElement(new FamilySymbol { Profile = corners.Select((c, i) => (Curve)Line.CreateBound(c, corners[(i + 1) % 4])).ToList() });
                doc.GetElement(new ElementId(102)).TypeId = steep.Id;
                doc.AddElement(new FamilyInstance { HostId = new ElementId(101), TypeId = steep.Id, Parameters = { new Parameter { Name = "Width", DoubleValue = 1.5 } },
                    HandOrientation = new XYZ(0, 1, 0), FacingOrientation = new XYZ(-1, 0, 0), Location = new LocationPoint { Point = new XYZ(-1, 0, 7) } });
            }).Where(r => r.HostId.IntegerValue != 101 && r.Curves.Count == 1).ToList();
            Assert.Equal(new[] { (1.2, 3), (-1.2, 3) }, bars.Select(r => (r.Curves[0].GetEndPoint(1) - r.Curves[0].GetEndPoint(0), r.NumberOfBarPositions))
                .Select(bar => (Math.Round(bar.Item1.Z / bar.Item1.X, 9), bar.NumberOfBarPositions)));
        }

        [Fact]
        public void ASecondRunTakesTheConfigurationStoredOnTheColumnNotTheDefault()
        {
            Document doc = Reinforce(1)[0].Document;
            // The default's covers and offsets change, which moves every bar: taken, it would add ten new bars.
            string file = Path.Combine(ColumnReinforcementRepository.GetPathToConfigs(), "Column 2 x 1.5 ft.xml");
            File.WriteAllText(file, File.ReadAllText(file).Replace(">0.1<", ">0.2<"));
            var application = new UIApplication(doc);
            application.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { new ElementId(101) });
            string message = "";

            Assert.Equal(Result.Succeeded, new ColumnReinforcementCommand().Execute(new ExternalCommandData(application), ref message, new ElementSet()));
            Assert.Equal(10, doc.Elements.OfType<Rebar>().Count());
        }

        [Fact]
        public void NothingPickedOrNoColumnPickedCancels()
        {
            // Nothing picked, a corbel (a family instance on the column) and a beam (on a location curve).
            Assert.All(new[] { StartTests.RunHost("ColumnReinforcement", "column_corbel.xml"), StartTests.RunHost("ColumnReinforcement", "column_corbel.xml", 102),
                    StartTests.RunHost("ColumnReinforcement", "beam.xml", 101) },
                run => Assert.Equal((Result.Cancelled, "Result: Cancelled (Select a column.)"), (run.Item1, run.Item2.Last())));
        }

        [Fact]
        public void AMissingBarTypeLeavesItsBarsOutAndASecondRunAddsNone()
        {
            // Main and corbel bars of type 202 are left out, and with no main bars the ties by bar position: the
            // perimeter ties stay.
            Assert.Equal(3, Reinforce(2, doc => doc.Delete(new ElementId(202))).Count);
        }
    }
}
