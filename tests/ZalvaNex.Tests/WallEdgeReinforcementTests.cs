using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Xunit;
using ZalvaNex.Revit.ReinforcementTools.Commands;
using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;

namespace ZalvaNex.Tests
{
    /// <summary>
    /// The wall reinforcement command's edge bars on tests/data/wall_edge.xml: wall 101 runs from x = 0 to 20 ft,
    /// 10 ft high, 0.8 ft thick (exterior face at y = 0.4), a window at x 4..8, z 3..7 and a door at x 12.5..15.5,
    /// z 0..7; wall 121 has no openings. The configuration ("Edge bars.xml") is stored on the wall. Bar diameter
    /// 0.04 ft, so a cover of 0.1 ft puts the bar axis at 0.12 ft: the bars' plane is y = 0.28.
    /// </summary>
    public class WallEdgeReinforcementTests
    {
        internal static readonly string Data = Path.Combine(FindRoot(AppDomain.CurrentDomain.BaseDirectory), "tests", "data");

        private static string FindRoot(string dir) =>
            File.Exists(Path.Combine(dir, "ZalvaNex.addin")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)));

        private static Result Run(int wallId, out Document doc, Action<WallReinforcementConfiguration> change = null) =>
            RunCommand("wall_edge.xml", "config", "Edge bars.xml", wallId, out doc, change);

        /// <summary>Runs the wall command on the model's wall with the configuration of the data folder's wall configurations stored on it.</summary>
        internal static Result RunCommand(string model, string configFolder, string configName, int wallId, out Document doc,
            Action<WallReinforcementConfiguration> change)
        {
            doc = new Application().OpenDocumentFile(Path.Combine(Data, model));
            WallReinforcementConfiguration config;
            using (var file = File.OpenRead(Path.Combine(Data, configFolder, "ZalvaNex", "Tools", "Configurations", "Wall Reinforcement Configurations", configName)))
                config = (WallReinforcementConfiguration)new XmlSerializer(typeof(WallReinforcementConfiguration)).Deserialize(file);
            change?.Invoke(config);
            Element wall = doc.GetElement(new ElementId(wallId));
            using (var transaction = new Transaction(doc))
            {
                transaction.Start();
                new ReinforcementPersistanceSchemaProvider().Provide().SetInfo(wall, config);
                transaction.Commit();
            }
            var application = new UIApplication(doc);
            application.ActiveUIDocument.Selection.SetElementIds(new[] { wall.Id });
            string message = string.Empty;
            return new WallReinforcementCommand().Execute(new ExternalCommandData(application), ref message, new ElementSet());
        }

        /// <summary>The bars of one kind (by the owner tag) as "x y z > x y z" per curve, in creation order.</summary>
        private static string[] Bars(Document doc, string owner) =>
            doc.Elements.OfType<Rebar>().Where(r => r.LookupParameter("Rebar Owner").AsString() == owner)
                .Select(r => string.Join(" | ", r.Curves.Select(c => P(c.GetEndPoint(0)) + " > " + P(c.GetEndPoint(1))))).ToArray();

        internal static string P(XYZ p) => FormattableString.Invariant($"{p.X:0.00} {p.Y:0.00} {p.Z:0.00}");

        [Fact]
        public void OpeningBarsLieAtEdgeCoverOutsideTheWindowAndStopAtTheWallsEndCover()
        {
            Assert.Equal(Result.Succeeded, Run(101, out Document doc));

            // Anchorage 4 ft past the window's corners; cut where they reach 0.12 ft from the wall's outline.
            Assert.Equal(new[] { "12.00 0.28 7.12 > 0.12 0.28 7.12" }, Bars(doc, "OpeningTopEdgeBar"));
            Assert.Equal(new[] { "12.00 0.28 2.88 > 0.12 0.28 2.88" }, Bars(doc, "OpeningBottomEdgeBar"));
            Assert.Equal(new[] { "8.12 0.28 0.12 > 8.12 0.28 9.88" }, Bars(doc, "OpeningLeftEdgeBar"));
            Assert.Equal(new[] { "3.88 0.28 0.12 > 3.88 0.28 9.88" }, Bars(doc, "OpeningRightEdgeBar"));
            Assert.All(doc.Elements.OfType<Rebar>(), r => Assert.Equal("Wall edge", r.LookupParameter("Partition").AsString()));
        }

        [Fact]
        public void PerimeterBarsFollowTheOutlineOnBothFacesWithLBarsAtTheCorners()
        {
            Run(101, out Document doc);

            string[] bars = Bars(doc, "PerimeterEdge");
            // Straight bars at 0.12 ft inside the outline, half a diameter short of the corners; none along the door.
            Assert.Equal(new[]
            {
                "19.86 0.28 0.12 > 15.64 0.28 0.12", "12.36 0.28 0.12 > 0.14 0.28 0.12", "0.12 0.28 0.14 > 0.12 0.28 9.86",
                "0.14 0.28 9.88 > 19.86 0.28 9.88", "19.88 0.28 9.86 > 19.88 0.28 0.14"
            }, bars.Take(5));
            // L bars with 1.5 ft legs one diameter inside the straight ones: at the 4 wall corners and the 2 door feet.
            Assert.Equal(6, bars.Skip(5).Count());
            Assert.Contains("1.66 0.28 0.16 > 0.16 0.28 0.16 | 0.16 0.28 0.16 > 0.16 0.28 1.66", bars);
            // Two faces as one set: 2 bars from y = 0.28 to y = -0.28, away from the exterior normal.
            Assert.All(doc.Elements.OfType<Rebar>().Where(r => r.LookupParameter("Rebar Owner").AsString() == "PerimeterEdge"), r =>
            {
                Assert.Equal(2, r.NumberOfBarPositions);
                Assert.Equal(0.56, r.MaxSpacing, 6);
                Assert.False(r.BarsOnNormalSide);
            });
        }

        [Fact]
        public void PerimeterBarsRoundADoorLeftToThemAnchorPastItsHeadCorners()
        {
            Run(101, out Document doc, c => c.DoorCommonSettings.CreatePerimeterDoorRebar = false);

            string[] bars = Bars(doc, "PerimeterEdge");
            // The head has re-entrant corners at both ends: anchorage (2 - 0.12 ft) each way, one diameter in.
            Assert.Contains("17.50 0.24 7.12 > 10.50 0.24 7.12", bars);
            // A jamb runs from half a diameter above the bottom bar to the anchorage above the head.
            Assert.Contains("15.62 0.28 0.14 > 15.62 0.28 9.00", bars);
            Assert.Empty(Bars(doc, "DoorEdge"));
        }

        [Fact]
        public void AdditionalBarRunsAlongTheTopEdgeAtItsEdgeCoverAndEndCover()
        {
            Run(101, out Document doc);

            Assert.Equal(new[] { "0.10 0.28 9.68 > 19.90 0.28 9.68" }, Bars(doc, "AdditionalEdge"));
        }

        [Fact]
        public void DoorBarsRunBesideTheJambsFromTheBaseEndCoverToTheAnchorageAboveTheHead()
        {
            Run(101, out Document doc);

            Assert.Equal(new[] { "12.38 0.28 0.10 > 12.38 0.28 9.00", "15.62 0.28 9.00 > 15.62 0.28 0.10" }, Bars(doc, "DoorEdge"));
        }

        [Fact]
        public void WallWithoutOpeningsGetsPerimeterAndAdditionalBarsOnly()
        {
            Assert.Equal(Result.Succeeded, Run(121, out Document doc));

            Assert.Equal(new[] { "AdditionalEdge", "PerimeterEdge" },
                doc.Elements.OfType<Rebar>().Select(r => r.LookupParameter("Rebar Owner").AsString()).Distinct().OrderBy(o => o));
            Assert.Equal(8, Bars(doc, "PerimeterEdge").Length);
        }

        [Fact]
        public void MissingBarTypeShowsTheDialogAndCancelStopsWithoutBars()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            TaskDialog.HostAnswer = TaskDialogResult.Cancel;
            try
            {
                Assert.Equal(Result.Cancelled, Run(101, out Document doc, c => c.WallEdgeBars.PerimeterSettings.SideSettings.Items[0].RebarBarType =
                    new Revit.ReinforcementTools.ReinforcementParameters.PersistModel { Id = "999", Name = "20 mm" }));
                Assert.Empty(doc.Elements.OfType<Rebar>());
            }
            finally
            {
                TaskDialog.HostAnswer = TaskDialogResult.Ok;
                Console.SetOut(console);
            }
            Assert.Contains("\"Perimeter Edge\" is not in the project", output.ToString());
        }
    }
}
