using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Xunit;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;

namespace ZalvaNex.Tests
{
    /// <summary>
    /// The wall reinforcement command's diagonal bars and U/O-stirrups on wall 101 of tests/data/wall_edge.xml (x 0..20,
    /// z 0..10, exterior face at y = 0.4; window x 4..8, z 3..7; door x 12.5..15.5, z 0..7) with the configuration
    /// "Diagonal bars and stirrups" stored on it. Covers of 0.1 ft plus half the 0.04 ft bar put the bars' axes 0.12 ft
    /// from the edges and faces (y = 0.28 and -0.28); the wall's horizontal direction runs to -x.
    /// </summary>
    public class WallDiagonalAndUOStirrupTests
    {
        private static Document Run(Action<WallReinforcementConfiguration> change = null, Result expected = Result.Succeeded)
        {
            Assert.Equal(expected, WallEdgeReinforcementTests.RunCommand("wall_edge.xml", "config_diagonal_stirrup", "Diagonal bars and stirrups.xml",
                101, out Document doc, change));
            return doc;
        }

        /// <summary>Bars of one owner as "x y z > x y z" per curve, then "xN@spacing" when laid out as a set.</summary>
        private static string[] Bars(Document doc, string owner) =>
            doc.Elements.OfType<Rebar>().Where(r => r.LookupParameter("Rebar Owner").AsString() == owner)
                .Select(r => string.Join(" | ", r.Curves.Select(c => P(c.GetEndPoint(0)) + " > " + P(c.GetEndPoint(1))))
                    + (r.NumberOfBarPositions > 1 ? FormattableString.Invariant($" x{r.NumberOfBarPositions}@{r.MaxSpacing:0.00}") : "")).ToArray();

        private static string P(XYZ p) => WallEdgeReinforcementTests.P(p);

        [Fact]
        public void DiagonalsCrossTheWindowCornersAndTheDoorHeadCornersAtEdgeCover()
        {
            Document doc = Run();

            // 3 ft bars across each corner's bisector, their middles 0.12 ft off the corner into the concrete.
            Assert.Equal(new[]
            {
                "7.02 0.28 1.85 > 9.15 0.28 3.98", "2.85 0.28 3.98 > 4.98 0.28 1.85",
                "2.85 0.28 6.02 > 4.98 0.28 8.15", "7.02 0.28 8.15 > 9.15 0.28 6.02"
            }, Bars(doc, "OpeningDiagonalEdgeBar"));
            Assert.Equal(new[] { "11.35 0.28 6.02 > 13.48 0.28 8.15", "14.52 0.28 8.15 > 16.65 0.28 6.02" }, Bars(doc, "DoorDiagonal"));
            Assert.Empty(Bars(doc, "PerimeterDiagonal"));

            // Without door bars of their own, the door head's corners are the outline's re-entrant corners.
            doc = Run(c => c.DoorCommonSettings.CreatePerimeterDoorRebar = false);
            Assert.Equal(new[] { "14.52 0.28 8.15 > 16.65 0.28 6.02", "11.35 0.28 6.02 > 13.48 0.28 8.15" }, Bars(doc, "PerimeterDiagonal"));
            Assert.Empty(Bars(doc, "DoorDiagonal"));
        }

        [Fact]
        public void CrossingDiagonalsShiftTheSouthWestOnesOneDiameterTowardsTheWallsMiddle()
        {
            // 6 ft bars: the window's corner bars cross under and over it, the door's over its head.
            Document doc = Run(c => c.WallDiagBars.OpeningSettings.SideSettings.Items[0].BarLength = c.WallDiagBars.DoorSettings.SideSettings.Items[0].BarLength = 6);

            Assert.Equal(new[] { "0.28", "0.24", "0.28", "0.24", "0.28", "0.24" },
                doc.Elements.OfType<Rebar>().Where(r => r.Style == RebarStyle.Standard).Select(r => r.Curves[0].GetEndPoint(0).Y.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void StirrupsCapTheWindowEdgesTheDoorJambsAndTheMainBarEnds()
        {
            Document doc = Run();

            // Above the window: legs of 1 ft from 0.12 ft above it, across the wall, every 1 ft from 0.2 ft off its corners.
            Assert.Equal(new[]
            {
                "7.80 0.28 8.12 > 7.80 0.28 7.12 | 7.80 0.28 7.12 > 7.80 -0.28 7.12 | 7.80 -0.28 7.12 > 7.80 -0.28 8.12 x4@1.00",
                "4.20 0.28 8.12 > 4.20 0.28 7.12 | 4.20 0.28 7.12 > 4.20 -0.28 7.12 | 4.20 -0.28 7.12 > 4.20 -0.28 8.12"
            }, Bars(doc, "TopOpeningUStirrup"));
            // The window's left side in the wall's frame is at x = 8; its stirrups rise from 0.2 ft above the sill.
            Assert.Equal("9.12 0.28 3.20 > 8.12 0.28 3.20 | 8.12 0.28 3.20 > 8.12 -0.28 3.20 | 8.12 -0.28 3.20 > 9.12 -0.28 3.20 x4@1.00",
                Bars(doc, "LeftOpeningUStirrup")[0]);
            // Beside the door's jambs: 0.98 ft legs (1 ft less half a bar), from 0.2 ft up every 1 ft.
            Assert.Contains("11.40 0.28 0.20 > 12.38 0.28 0.20 | 12.38 0.28 0.20 > 12.38 -0.28 0.20 | 12.38 -0.28 0.20 > 11.40 -0.28 0.20 x7@1.00",
                Bars(doc, "DoorUStirrup"));
            // Vertical main bars every 3 ft: U-stirrups with 3 ft legs at the wall's base and top (none over the door);
            // the 2.76 ft pieces under and over the window get closed O-stirrups.
            string[] vertical = Bars(doc, "VerticalPerimeterUStirrup");
            Assert.Contains("19.66 0.28 3.12 > 19.66 0.28 0.12 | 19.66 0.28 0.12 > 19.66 -0.28 0.12 | 19.66 -0.28 0.12 > 19.66 -0.28 3.12 x2@3.00", vertical);
            Assert.Contains("7.66 0.28 2.90 > 7.66 0.28 0.12 | 7.66 0.28 0.12 > 7.66 -0.28 0.12 | 7.66 -0.28 0.12 > 7.66 -0.28 2.88 | 7.66 -0.28 2.88 > 7.66 0.30 2.88 x2@3.00", vertical);
            Assert.Equal(8, vertical.Length);
            // Horizontal main bars: U-stirrups at both wall ends.
            Assert.Contains("1.12 0.28 0.34 > 0.12 0.28 0.34 | 0.12 0.28 0.34 > 0.12 -0.28 0.34 | 0.12 -0.28 0.34 > 1.12 -0.28 0.34 x4@3.00",
                Bars(doc, "HorizontalPerimeterUStirrup"));

            // A horizontal edge cover of 0.3 ft keeps them 0.32 ft off the wall's end at x = 20 (where the bars start),
            // and the edge cover 2 of 0.1 ft at x = 0.
            doc = Run(c => c.WallUStirrups.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.UStirrupCover.EdgeCover = 0.3);
            string[] horizontal = Bars(doc, "HorizontalPerimeterUStirrup");
            Assert.Contains("18.68 0.28 0.34 > 19.68 0.28 0.34 | 19.68 0.28 0.34 > 19.68 -0.28 0.34 | 19.68 -0.28 0.34 > 18.68 -0.28 0.34 x4@3.00", horizontal);
            Assert.Contains("1.12 0.28 0.34 > 0.12 0.28 0.34 | 0.12 0.28 0.34 > 0.12 -0.28 0.34 | 0.12 -0.28 0.34 > 1.12 -0.28 0.34 x4@3.00", horizontal);
        }

        [Fact]
        public void StirrupsOfTheSidesInUseStayWhenTheOthersCannotBeMade()
        {
            // Perimeter stirrups of a bar type the project lacks are skipped (the dialog answered Ok); the door's stay.
            Document doc = Run(c =>
            {
                c.WallUStirrups.OpeningUStirrupSettings.CreateOpeningsUStirrups = false;
                c.WallUStirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.RebarBar.RebarBarType =
                    new Revit.ReinforcementTools.ReinforcementParameters.PersistModel { Id = "999", Name = "20 mm" };
            });
            Assert.Equal(4, Bars(doc, "DoorUStirrup").Length);
            Assert.Empty(Bars(doc, "VerticalPerimeterUStirrup"));

            // Only the window's top stirrups, the bottom set apart from them and left without a length of its own.
            doc = Run(c =>
            {
                var openings = c.WallUStirrups.OpeningUStirrupSettings;
                openings.NotAsTop = true;
                openings.CreateBottomOpeningUStirrups = openings.CreateLeftOpeningUStirrups = openings.CreateRightOpeningUStirrups = false;
            });
            Assert.Equal(2, Bars(doc, "TopOpeningUStirrup").Length);
            Assert.Empty(Bars(doc, "BottomOpeningUStirrup"));
        }

        [Fact]
        public void StirrupsPreferTheWallsFaceOrCoverAtEveryHandleTheDiagonalsAtTheirPlaneAndEdgesOnly()
        {
            Document doc = Run();

            // The handle types whose preferred constraint keeps to wall 101's face or cover, per owner.
            string Handles(string owner)
            {
                RebarConstraintsManager manager = doc.Elements.OfType<Rebar>().First(r => r.LookupParameter("Rebar Owner").AsString() == owner).GetRebarConstraintsManager();
                return string.Join(" ", manager.GetAllHandles().Where(h => manager.GetPreferredConstraintOnHandle(h)?.IsToHostFaceOrCover() == true
                    && manager.GetPreferredConstraintOnHandle(h).GetTargetElement().Id.IntegerValue == 101).Select(h => h.GetHandleType()));
            }
            Assert.Equal("RebarPlane Edge", Handles("OpeningDiagonalEdgeBar"));
            Assert.Equal("RebarPlane Edge Edge Edge StartOfBar EndOfBar", Handles("TopOpeningUStirrup"));
        }
    }
}
