using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Xunit;
using ZalvaNex.Revit.ReinforcementTools.Commands;
using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;

namespace ZalvaNex.Tests
{
    /// <summary>
    /// The beam command on tests/data/beam.xml (1 x 2 ft section, axis at z = 3 from x = 0 to 10) with the configuration
    /// of tests/data/config: covers 0.1, stirrups 0.04 with a 0.16 bend diameter, main bars 0.08 (lengths in feet).
    /// </summary>
    public class BeamReinforcementTests
    {
        private static readonly string Data = WallEdgeReinforcementTests.Data;

        private static List<Rebar> Reinforce(int runs) =>
            Reinforce(new BeamReinforcementCommand(), "beam.xml", "Beam 1 x 2 ft.xml", BeamReinforcementRepository.GetPathToConfigs, runs);

        /// <summary>
        /// Runs a reinforcement command on element 101 (or the given one) of the model, with the named configuration of
        /// tests/data as the repository's only one (in a fresh application-data folder), and gives the document's bars.
        /// </summary>
        internal static List<Rebar> Reinforce(IExternalCommand command, string model, string configName, Func<string> configFolder,
            int runs, Action<Document> change = null, int id = 101)
        {
            string home = Path.Combine(Path.GetTempPath(), "zalvanex-" + Path.GetFileNameWithoutExtension(model) + "-tests");
            if (Directory.Exists(home))
            {
                Directory.Delete(home, true);
            }
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            File.Copy(Directory.GetFiles(Data, configName, SearchOption.AllDirectories).Single(), Path.Combine(configFolder(), configName));
            var application = new UIApplication(new Application());
            UIDocument uiDoc = application.OpenAndActivateDocument(Path.Combine(Data, model));
            change?.Invoke(uiDoc.Document);
            uiDoc.Selection.SetElementIds(new List<ElementId> { new ElementId(id) });
            string message = "";
            for (int i = 0; i < runs; i++)
            {
                Assert.Equal(Result.Succeeded, command.Execute(new ExternalCommandData(application), ref message, new ElementSet()));
            }
            return uiDoc.Document.Elements.OfType<Rebar>().ToList();
        }

        internal static string Ends(Curve c) => c.GetEndPoint(0) + "-" + c.GetEndPoint(1);

        [Fact]
        public void MainBarsRunTheBeamLengthInsideTheStirrups()
        {
            var main = Reinforce(1).Where(r => r.TypeId.IntegerValue == 201).ToList();

            // Bottom: 0.1 + 0.04 + 0.04 above the bottom face, the outer bars 0.1 + 0.04 + 0.08 in from the sides.
            Assert.Equal(Ends(Line.CreateBound(new XYZ(0, 0.28, 2.18), new XYZ(10, 0.28, 2.18))), Ends(main[0].Curves.Single()));
            Assert.Equal((3, 0.28, false), (main[0].NumberOfBarPositions, Math.Round(main[0].MaxSpacing, 9), main[0].BarsOnNormalSide));
            Assert.Equal(new[] { "(0.000000000, 0.280000000, 3.820000000)", "(0.000000000, -0.280000000, 3.820000000)" },
                main.Skip(1).Select(r => r.Curves.Single().GetEndPoint(0).ToString()));
        }

        [Fact]
        public void StirrupsWrapTheBottomBarsInThreeZones()
        {
            var stirrups = Reinforce(1).Where(r => r.TypeId.IntegerValue == 202).ToList();

            // Bar centre lines 0.1 + 0.02 in from the faces; the first leg overlaps the last by a bar radius.
            Assert.Equal(new[] { "(0.250000000, -0.380000000, 3.900000000)-(0.250000000, -0.380000000, 2.120000000)",
                    "(0.250000000, -0.380000000, 2.120000000)-(0.250000000, 0.380000000, 2.120000000)",
                    "(0.250000000, 0.380000000, 2.120000000)-(0.250000000, 0.380000000, 3.880000000)",
                    "(0.250000000, 0.380000000, 3.880000000)-(0.250000000, -0.400000000, 3.880000000)" },
                stirrups[0].Curves.Select(Ends));
            Assert.Equal(new[] { (0.25, 6, 0.5, true), (3.5, 4, 1.0, true), (9.75, 6, 0.5, false) },
                stirrups.Select(r => (Math.Round(r.Curves[0].GetEndPoint(0).X, 9), r.NumberOfBarPositions, r.MaxSpacing, r.BarsOnNormalSide)));
        }

        [Fact]
        public void AnLBeamHasItsTopBarsInTheWebAndItsStirrupsInTheFlange()
        {
            var bars = Reinforce(new BeamReinforcementCommand(), "beam_l.xml", "Beam 1 x 2 ft.xml", BeamReinforcementRepository.GetPathToConfigs, 1);

            // beam_l.xml: web y -0.8 to 0 and z 1 to 3, flange y -0.8 to 0.8 and z 1 to 1.6; bars 0.22 in from the faces.
            Assert.Equal(new[] { "(0.000000000, 0.580000000, 1.180000000)", "(0.000000000, -0.220000000, 2.820000000)",
                    "(0.000000000, -0.580000000, 2.820000000)" }, bars.Take(3).Select(r => r.Curves.Single().GetEndPoint(0).ToString()));
            // The stirrups round the bottom bars wrap the flange, 0.1 + 0.02 in from its faces.
            Assert.Equal(new[] { "(0.250000000, -0.680000000, 1.120000000)-(0.250000000, 0.680000000, 1.120000000)",
                    "(0.250000000, 0.680000000, 1.480000000)-(0.250000000, -0.700000000, 1.480000000)" },
                new[] { bars[3].Curves[1], bars[3].Curves[3] }.Select(Ends));
        }

        [Fact]
        public void ATBeamHasItsBottomBarsAndStirrupsInTheWebAndItsTopBarsInTheFlange()
        {
            var bars = Reinforce(new BeamReinforcementCommand(), "beam_t.xml", "Beam 1 x 2 ft.xml", BeamReinforcementRepository.GetPathToConfigs, 1);

            // beam_t.xml's T: web y -0.4 to 0.4 and z 1 to 3, flange y -1 to 1 and z 2.5 to 3.
            Assert.Equal(new[] { (0.18, 1.18, 0.18), (0.78, 2.82, 0), (-0.78, 2.82, 0) },
                bars.Take(3).Select(r => (Math.Round(r.Curves[0].GetEndPoint(0).Y, 9), Math.Round(r.Curves[0].GetEndPoint(0).Z, 9), Math.Round(r.MaxSpacing, 9))));
            Assert.Equal("(0.250000000, -0.280000000, 1.120000000)-(0.250000000, 0.280000000, 1.120000000)", Ends(bars[3].Curves[1]));
        }

        [Fact]
        public void ASecondRunAddsNoBarTheBeamHas()
        {
            Assert.Equal(6, Reinforce(2).Count);
        }
    }
}
