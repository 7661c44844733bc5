using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Xunit;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;

namespace ZalvaNex.Tests
{
    /// <summary>
    /// The wall reinforcement command's main bars and fabric area on tests/data/wall_main_fabric.xml: wall 101 runs
    /// from x = 0 to 20 ft, 10 ft high, 0.8 ft thick (exterior face at y = 0.4), a window at x 4..8, z 3..7; wall 111
    /// (x 20..20.8) runs from the exterior face's end away from it (-y). The configuration "Main bars and fabric" is
    /// stored on the wall.
    /// </summary>
    public class WallMainAndFabricTests
    {
        private static Result Run(out Document doc, Action<WallReinforcementConfiguration> change = null) =>
            WallEdgeReinforcementTests.RunCommand("wall_main_fabric.xml", "config_main_fabric", "Main bars and fabric.xml", 101, out doc, change);

        private static string P(XYZ p) => WallEdgeReinforcementTests.P(p);

        [Fact]
        public void MainBarsOfBothFacesAreCutAtTheWindowGroupedIntoSetsAndBentIntoTheJoinedWall()
        {
            Assert.Equal(Result.Succeeded, Run(out Document doc));

            var bars = doc.Elements.OfType<Rebar>().ToLookup(r => r.LookupParameter("Rebar Owner").AsString(),
                r => string.Join(" | ", r.Curves.Select(c => P(c.GetEndPoint(0)) + " > " + P(c.GetEndPoint(1)))) + " x" + r.NumberOfBarPositions);
            // Vertical bars 1 ft apart from x = 19.5 to 0.5 (sets along -x), from the base, cut 0.1 ft below the sill.
            Assert.Equal(new[]
            {
                "19.50 0.25 0.00 > 19.50 0.25 9.90 x12", "3.50 0.25 0.00 > 3.50 0.25 9.90 x4", "7.50 0.25 0.00 > 7.50 0.25 2.90 x4"
            }, bars["ExternalLayerVerticalBar"].Take(3));
            Assert.Contains("7.50 -0.25 7.10 > 7.50 -0.25 9.90 x4", bars["InternalLayerVerticalBar"]);
            // Horizontal bars outside them; at the joint they reach 0.12 ft short of wall 111's far face (outer face)
            // or 0.12 ft into it (inner face) and turn 1.48 ft along it.
            Assert.Contains("20.68 -1.20 3.50 > 20.68 0.28 3.50 | 20.68 0.28 3.50 > 8.10 0.28 3.50 x4", bars["ExternalLayerHorizontalBar"]);
            Assert.Contains("3.90 0.28 3.50 > 0.10 0.28 3.50 x4", bars["ExternalLayerHorizontalBar"]);
            Assert.Contains("20.12 -1.76 0.50 > 20.12 -0.28 0.50 | 20.12 -0.28 0.50 > 0.10 -0.28 0.50 x3", bars["InternalLayerHorizontalBar"]);
            // Ten rows 1 ft apart from z = 0.5; the four at the window in two pieces.
            Assert.Equal(14, bars["InternalLayerHorizontalBar"].Sum(b => int.Parse(b.Substring(b.LastIndexOf('x') + 1))));
        }

        [Fact]
        public void FabricAreaCoversTheWallInsideTheOtherCoverAroundTheWindowAndCancelLeavesNothing()
        {
            Assert.Equal(Result.Succeeded, Run(out Document doc));

            FabricArea area = doc.Elements.OfType<FabricArea>().Single();
            Assert.Equal(new[]
            {
                "19.90 0.30 0.10 > 0.10 0.30 0.10 | 0.10 0.30 0.10 > 0.10 0.30 9.90 | 0.10 0.30 9.90 > 19.90 0.30 9.90 | 19.90 0.30 9.90 > 19.90 0.30 0.10",
                "8.10 0.30 2.90 > 3.90 0.30 2.90 | 3.90 0.30 2.90 > 3.90 0.30 7.10 | 3.90 0.30 7.10 > 8.10 0.30 7.10 | 8.10 0.30 7.10 > 8.10 0.30 2.90"
            }, area.Loops.Select(l => string.Join(" | ", l.Select(c => P(c.GetEndPoint(0)) + " > " + P(c.GetEndPoint(1))))));
            Assert.Equal("20.00 0.30 0.10", P(area.Origin));
            Assert.Equal("-1.00 0.00 0.00", P(area.MajorDirection));
            Assert.Equal(FabricLocation.TopOrExterior, area.FabricLocation);
            Assert.Equal(0, area.CoverOffset, 6);
            Assert.Equal((FabricSheetAlignment.CenterOfGrid, FabricSheetAlignment.Center), (area.MajorSheetAlignment, area.MinorSheetAlignment));
            Assert.Equal(0.5, area.MajorLapSpliceLength);

            TextWriter console = Console.Out;
            Console.SetOut(new StringWriter());
            TaskDialog.HostAnswer = TaskDialogResult.Cancel;
            try
            {
                Assert.Equal(Result.Cancelled, Run(out doc, c => c.WallFabricSheets.AreaFabricSheetSettings.SideSettings.Items[0].RebarBarType =
                    new PersistModel { Id = "999", Name = "Q999" }));
                Assert.Empty(doc.Elements.OfType<FabricArea>());
                Assert.Empty(doc.Elements.OfType<Rebar>());
            }
            finally
            {
                TaskDialog.HostAnswer = TaskDialogResult.Ok;
                Console.SetOut(console);
            }
        }
    }
}
