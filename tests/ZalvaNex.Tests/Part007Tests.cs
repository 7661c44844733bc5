/*
 * Drives framing commands, tree view models and geometry helpers against in-memory Document,
 * element, parameter and transaction objects built inside each test. Two tests run a RevitHost
 * executable instead: one through StartTests.RunHost, reading its output lines, and one in its own
 * process per dialog command. The tests cover resetting walls to their default frame, copying tree
 * info onto live tabs by TAG, captions and preview keys, oriented box hits, mark parameters, the
 * trees behind the configuration dialogs, nogging view model creation and connection cuts. Member
 * and Section place beams with a 0.5 by 1 section, and Tab finds one tab by TAG across a tree.
 * Static flags are restored in finally blocks.
 */
using System.IO;
using System.Linq;
using System;
using Ac.Revit.Framing4D.UI.ViewModels;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Bounding;
using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.FramingElements;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.InputForms.ViewModel;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.Update.Cut;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Mark;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using ZalvaNex.Revit.FramingExtensions4D.Forms.RP;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM;
using ZalvaNex.Revit.FramingExtensions4D.Forms;
using ZalvaNex.Revit.FramingExtensions4D;
using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.Tests
{
    public class Part007Tests
    {
        /// <summary>
        /// Found once, when the class is first used, by recursing upward to the first folder
        /// holding ZalvaNex.addin. Trimming the trailing separator makes each step reach the
        /// parent.
        /// </summary>
        private static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

        private static string FindRoot(string dir) =>
            File.Exists(Path.Combine(dir, "ZalvaNex.addin")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)));

        /// <summary>
        /// Runs FrameDefault on framed_walls.xml with ids 101 and 201 passed, and gets back the
        /// Result together with the host's changed and deleted lines.
        /// </summary>
        [Fact]
        public void FrameDefaultResetsPickedWallsAndRemovesTheirOldFrameMembers()
        {
            (Result result, string[] lines) = StartTests.RunHost("FrameDefault", "framed_walls.xml", 101, 201);

            Assert.Equal(Result.Succeeded, result);
            // Both walls receive the default stud configuration name and its GUID, and old member
            // 201 is deleted. The count of 3 rules out any other change.
            foreach (string wall in new[] { "changed Wall 101", "changed Wall 102" })
            {
                Assert.Contains("StringValue=Stud 140 default", lines.Single(l => l.StartsWith(wall)));
                Assert.Contains("StringValue=0d3f-140", lines.Single(l => l.StartsWith(wall)));
            }
            Assert.Single(lines, l => l.StartsWith("deleted FamilyInstance 201"));
            Assert.Equal(3, lines.Count(l => l.StartsWith("changed") || l.StartsWith("deleted")));
            // Without element ids the command returns Cancelled.
            Assert.Equal(Result.Cancelled, StartTests.RunHost("FrameDefault", "framed_walls.xml").Item1);
        }

        [Fact]
        public void FrameDefaultOfATypeWithoutDefaultIsNone()
        {
            // The wall's type has no default configuration, so resetting writes None and GUID -1
            // in place of the previous 7a21.
            var doc = new Document();
            var wall = doc.AddElement(new Wall { TypeId = doc.AddElement(new WallType()).Id });
            wall.Parameters.AddRange(new[] { new Parameter { Name = "Frame Configuration" }, new Parameter { Name = "Frame Configuration GUID", StringValue = "7a21" } });
            var app = new UIApplication(doc);
            app.ActiveUIDocument.Selection.SetElementIds(new[] { wall.Id });

            new ZalvaNex.Revit.FramingExtensions4D.Classes.DefaultFrameSettignsApplyer(app.ActiveUIDocument).ChangeWallFramingToDefault();

            Assert.Equal(new[] { "None", "-1" }, new[] { "Frame Configuration", "Frame Configuration GUID" }.Select(n => wall.LookupParameter(n).AsString()));
        }
    
        [Fact]
        public void FloorTreeNodesAreCopiedOntoTheLiveTabsByTag()
        {
            // SetTo matches tabs to the floor steel tree info by TAG: door framing is hidden and
            // nogging takes the floor nogging image. With OPEN_ALL_TREE set, a second SetTo leaves
            // the door tab visible. The flag is static, so it is reset in finally.
            var door = new NameIRuleParameterProviderExtended { TAG = "DoorFraming" };
            var nogging = new NameIRuleParameterProviderExtended { TAG = "Nogging" };
            var tabs = new ObservableCollectionEx<NameIRuleParameterProviderExtended> { door, nogging };

            new TreeNodesInfoVM(FrameHostType.FloorFrame, StructuralMaterialType.Steel).SetTo(tabs);

            Assert.False(door.IsVisible);
            Assert.EndsWith(@"Tree\FloorFrame\Noging.png", nogging.ImageResourceName);
            door.IsVisible = true;
            GLOBAL_SETTINGS.OPEN_ALL_TREE = true;
            try
            {
                new TreeNodesInfoVM(FrameHostType.FloorFrame).SetTo(tabs);
            }
            finally
            {
                GLOBAL_SETTINGS.OPEN_ALL_TREE = false;
            }
            Assert.True(door.IsVisible);
        }

        [Fact]
        public void PreviewKeysTakeTheConfigurationPrefix()
        {
            // GetPreviewImage builds keys from the tree's kind: batten header studs give
            // BattenWindowFraming_Header, siding nogging gives LogNogging, and floor WindowFraming
            // gives FloorOpeningFrame. With Ct 0 on a wall frame the key x is ignored and the top
            // stud gives WallFraming_Top_Plate.
            Assert.Equal("BattenWindowFraming_Header", TreeNodesInfoVM.GetBattenInfo(FrameHostType.WallFrame).GetPreviewImage("OpeningFraming", StudType.HeaderStud));
            Assert.Equal("LogNogging", TreeNodesInfoVM.GetSidingInfo(FrameHostType.WallFrame).GetPreviewImage("Nogging", StudType.NoggingStud));
            Assert.Equal("FloorOpeningFrame", TreeNodesInfoVM.GetFloorInfo().GetPreviewImage("WindowFraming", StudType.NoggingStud));
            Assert.Equal("FloorWallFraming_Bottom_Plate_Cut", TreeNodesInfoVM.GetFloorInfo().GetPreviewImage("Bottom_Plate_Cut", StudType.BottomStud));
            Assert.Equal("WallFraming_Top_Plate", new TreeNodesInfoVM(FrameHostType.WallFrame) { Ct = 0 }.GetPreviewImage("x", StudType.TopStud));
        }

        [Fact]
        public void TabNamesFollowStudTypeAndMaterialWithIndexSuffixes()
        {
            // Caption cases: an indexed nogging, a custom name kept because of its TAG, an INVALID
            // stud type that falls back to its group, a header opening that keeps its name, and a
            // block nested in the opening's rule parameter collection.
            var level = new NoggingInfoVM { TAG = "Nogging", Index = 1 };
            var custom = new NoggingBlockVm { TAG = "CustomDisplayName", DisplayName = "Mine" };
            var inner = new NoggingBlockVm { TAG = "Block" };
            var invalid = new NoggingInfoVM { TAG = "Nogging", GroupName = "Group", StudsType = StudType.INVALID };
            var opening = new DoubleTabOpeningRuleParameterProviderBase { TAG = "CustomHeaderSill", DisplayName = "Kept", StudsType = StudType.HeaderStud };
            opening.RuleParameters.Add(new RuleParameterExtended { ValueObject = new ObservableCollectionEx<IRuleParameterExtendedProvider> { inner } });
            var tabs = new ObservableCollectionEx<NameIRuleParameterProviderExtended>
            {
                new NameIRuleParameterProviderExtended { TAG = "Nogging", RuleParamProvider = new ObservableCollectionEx<IRuleParameterExtendedProvider> { level, custom, invalid, opening } }
            };

            // With steel, nogging tabs are captioned Bridging. Index 1 gives the suffix II, the
            // group fallback gets I, and the block reached through the rule parameter's value gets
            // 1.
            new TreeNodesInfoVM(FrameHostType.WallFrame).SetTabNames(tabs, StructuralMaterialType.Steel);

            Assert.Equal("Bridging II", level.DisplayName);
            Assert.Equal("Mine", custom.DisplayName);
            Assert.Equal("Group I", invalid.DisplayName);
            Assert.Equal("Kept", opening.DisplayName);
            Assert.Equal("Bridging 1", inner.DisplayName);
        }
    
        /// <summary>
        /// Adds a family instance of the symbol, located on the bound line from start to end.
        /// </summary>
        private static FamilyInstance Member(Document doc, FamilySymbol symbol, XYZ start, XYZ end) =>
            doc.AddElement(new FamilyInstance { TypeId = symbol.Id, Location = new LocationCurve { Curve = Line.CreateBound(start, end) } });

        /// <summary>
        /// Section parameters b 0.5 and h 1 are the sizes that reappear in the box edge lengths
        /// below.
        /// </summary>
        private static FamilySymbol Section(Document doc) =>
            doc.AddElement(new FamilySymbol { Parameters = { new Parameter { Name = "b", DoubleValue = 0.5 }, new Parameter { Name = "h", DoubleValue = 1 } } });

        [Fact]
        public void MemberBoxIsHitByCrossingMembersAndTouchedOnlyWithEdgesIncluded()
        {
            // The beam runs 10 along X. A vertical line at x 5, y 0.4 crosses it, a line at y 0.5
            // counts as touching only while edges are included, and a line beyond the end at x 11
            // misses.
            var doc = new Document();
            var symbol = Section(doc);
            var beam = Member(doc, symbol, XYZ.Zero, new XYZ(10, 0, 0));
            var box = new OrientedBoundingBoxFromElement(beam);

            Assert.True(box.IsIntersecting(Line.CreateBound(new XYZ(5, 0.4, -5), new XYZ(5, 0.4, 5)), symbol, XYZ.BasisY.Negate() * 3));
            Line beside = Line.CreateBound(new XYZ(2, 0.5, 0), new XYZ(8, 0.5, 0));
            Assert.True(box.IsIntersecting(beside, symbol, XYZ.BasisY));
            Assert.False(box.IsIntersecting(beside, symbol, XYZ.BasisY, includeIntersectionsOnEdge: false));
            Assert.False(box.IsIntersecting(Line.CreateBound(new XYZ(11, 0, 0), new XYZ(12, 0, 0)), symbol, XYZ.BasisY));

            using (var transaction = new Transaction(doc, "draw"))
            {
                transaction.Start();
                box.Draw(doc);
                transaction.Commit();
            }
            // Drawing adds one model curve per box edge: 12 edges whose lengths sum to 4 × 10 + 4
            // × 0.5 + 4 × 1 = 46, checked to 9 decimal places.
            var edges = doc.Elements.OfType<ModelCurve>().Select(c => c.GeometryCurve).ToList();
            Assert.Equal(12, edges.Count);
            Assert.Equal(4 * 10 + 4 * 0.5 + 4 * 1, edges.Sum(e => e.Length), 9);
        }
    
        [Fact]
        public void FramingMarksAreWrittenToTheMember()
        {
            // Every parameter starts as old; after Apply, Framing, Framing Layer and Mark hold the
            // new values while FM Wood Grade still reads old.
            var stud = new FamilyInstance();
            foreach (string name in new[] { "Framing", "Framing Layer", "Mark", "FM Wood Grade" })
            {
                stud.Parameters.Add(new Parameter { Name = name, StringValue = "old" });
            }

            new MarkParametersWithFramingLayer { Framing = "F1", FramingLayer = "L2", Mark = "S-3", FmWoodGrade = "C24" }.Apply(stud);

            Assert.Equal(new[] { "F1", "L2", "S-3", "old" }, stud.Parameters.Select(p => p.AsString()));
        }
    
        /// <summary>
        /// Searches the tabs of every node; Single throws if the tag is missing or appears more
        /// than once.
        /// </summary>
        private static TreeViewTabProviderBase Tab(TreeWindowVM tree, string tag) =>
            tree.TreeNodes.SelectMany(n => n.TabsProvider).Cast<TreeViewTabProviderBase>().Single(t => t.TAG == tag);

        [Fact]
        public void SmartAssembliesTreeRedrawsTabPicturesWhenSettingsChange()
        {
            // The tree holds 11 tabs. Changing the settings after construction changes the
            // openings image without any refresh call, and the tab's Data is the same settings
            // object.
            var settings = new SmartAssembliesSettingsVM();
            var tree = new SmartAssembliesTreeWindowVM(settings);

            Assert.Equal(11, tree.TreeNodes.Sum(n => n.TabsProvider.Count));
            Assert.EndsWith(@"SM\Tabs\OpeningsDC.png", Tab(tree, "Openings").TabInnerImage);
            settings.JoinOpeningsInOneLine = true;
            settings.CutIsOpeningIfBiggerThen = 5;
            Assert.EndsWith(@"SM\Tabs\OpeningsJDO.png", Tab(tree, "Openings").TabInnerImage);
            Assert.Same(settings, Tab(tree, "Openings").Data);
        }

        [Fact]
        public void SmartDetailsTreeHasFourPrioritiesPerPlacement()
        {
            // Seven placement nodes with four priority tabs each, and all 28 tags differ.
            var tree = new SmartDetailsTreeWindowVM(new SmartDetailsConfiguration());

            Assert.Equal(7, tree.TreeNodes.Count);
            Assert.All(tree.TreeNodes, n => Assert.Equal(4, n.TabsProvider.Count));
            Assert.Equal(28, tree.TreeNodes.SelectMany(n => n.TabsProvider).Cast<TreeViewTabProviderBase>().Select(t => t.TAG).Distinct().Count());
        }

        [Fact]
        public void CncTreesHoldTheNailingAndOneMarkingTabPerCategory()
        {
            // The marking tree's single node lists one tab per MarkingUiCategory name, in
            // Enum.GetNames order. The export tree's first node holds the interior sheathing
            // nailing tab.
            var marking = new CncMarkingTreeWindowVM(new MarkingConfigVM());
            var export = new CncExportTreeWindowVM(new AdvancedConfigVM());

            Assert.Equal(System.Enum.GetNames(typeof(MarkingUiCategory)), marking.TreeNodes.Single().TabsProvider.Cast<TreeViewTabProviderBase>().Select(t => t.TAG));
            Assert.Contains(Tab(export, "InteriorSheatingNailingTab"), export.TreeNodes[0].TabsProvider);
        }

        [Fact]
        public void FrameConfigurationTreeFollowsTheCladdingKind()
        {
            // Switching ConfigurationType to WoodLog hides Brace and renames Nogging to Wood Log
            // with the log image. CommonSettings stays the same node instance, and its single
            // tab's Data is the tree itself.
            var tree = new FrameConfigurationTreeWindowVM(new FrameConfigurationBase("Log", "1", Config.ConfigurationType.Wood, 3));
            TreeViewNodeProvider Node(string tag) => tree.TreeNodes.Single(n => n.TAG == tag);

            Assert.True(Node("Brace").IsVisible);
            var common = Node("CommonSettings");
            tree.ConfigurationType = Config.ConfigurationType.WoodLog;
            // The node whose page edits the cladding kind stays, so its page stays shown.
            Assert.Same(common, Node("CommonSettings"));
            Assert.Same(tree, common.TabsProvider.Single().Data);
            Assert.False(Node("Brace").IsVisible);
            Assert.Equal("Wood Log", Node("Nogging").Name);
            Assert.EndsWith(@"Tree\Log\Noging.png", Node("Nogging").ImageResourceName);
        }

        [Fact]
        public void DialogCommandsAreRegisteredAndStopWhereWpfIsNeeded()
        {
            // Each command, two of them with an element id, runs RevitHost.exe under mono with the
            // add-in and test data. The first output line must name the command, cut before any
            // id, and say that a WPF window is needed.
            foreach (string command in new[] { "PartConfiguration", "SheathingConfiguration", "SplitSinglePart", "SmartAssembliesSettings",
                "SmartDetailsSettings", "CncExportSettings", "CncMarkingSettings", "FrameConfiguration",
                "WallReinforcementSettings", "ColumnReinforcementSettings", "BeamReinforcementSettings",
                "WallReinforcementModify 101", "ColumnReinforcementModify 201" })
            {
                // A host process per command: a window type that failed to load stays failed in a process.
                var start = new System.Diagnostics.ProcessStartInfo("mono", $"RevitHost.exe \"{Path.Combine(Root, "ZalvaNex.addin")}\" \"{Path.Combine(Root, "tests", "data", "framed_walls.xml")}\" {command}")
                {
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                    // The reinforcement repositories write their defaults there.
                    EnvironmentVariables = { ["XDG_CONFIG_HOME"] = Path.Combine(Path.GetTempPath(), "zalvanex-dialog-tests") },
                    RedirectStandardOutput = true,
                    UseShellExecute = false
                };
                // WaitForExit lets each host finish before the next command starts, and the
                // process is disposed afterwards.
                using (var host = System.Diagnostics.Process.Start(start))
                {
                    Assert.Equal(command.Split(' ')[0] + ": WPF is needed here (the command opens a WPF window) and Mono has no WPF.", host.StandardOutput.ReadLine());
                    host.WaitForExit();
                }
            }
        }
    
        [Fact]
        public void HorizontalAdditionalNoggingIsOneBlockOfTheFramesConfiguration()
        {
            // The frame's formulas flag is set beforehand so that its copy into the horizontal
            // additional element can be checked.
            var frame = new TotalFrame { Configuration = new FrameConfigurationBase("Log", "1", Config.ConfigurationType.WoodLog, 3) };
            frame.CommonWallFrameInfo.ToolsSettings.EnableFormulasForWoodElements = true;
            var settings = new AdditionalElementCreateData();

            NoggingBlockVm vm = HorizontalAdditonalNoggingVmFactory.CreateStandard(settings, frame, new ZalvaNex.Repository.Filter.TypesFilter(), true, new Document(), FormShowReason.Modify, null);

            // The view model reuses the settings' own block object, uses the nogging stud type
            // with the frame's WoodLog type, and keeps the Modify reason and the frame itself.
            Assert.Same(settings.NoggingSettings.Block, vm.Block);
            Assert.Equal((StudType.Nogging, Config.ConfigurationType.WoodLog, TypeOfNogging.HorizontalAdditional, false), (vm.StudsType, vm.ConfigurationType, vm.TypeOfNogging, vm.MultipleNoggingsModel));
            Assert.Equal(FormShowReason.Modify, vm.HorAdditionalElement.showReason);
            Assert.True(vm.HorAdditionalElement.EnableFormulasForWoodElements);
            Assert.Same(frame, vm.HorAdditionalElement.Frame);
        }
    
        [Fact]
        public void ConnectionCutsTheBeamsItCrossesButNotThoseEndingInIt()
        {
            // The header runs at height 5 from x 0 to 6. One member passes through it at x 3, one
            // ends at it at x 1, and one stands apart at x 10.
            var doc = new Document();
            var symbol = Section(doc);
            var header = Member(doc, symbol, new XYZ(0, 0, 5), new XYZ(6, 0, 5));
            var through = Member(doc, symbol, new XYZ(3, 0, 0), new XYZ(3, 0, 9));
            var ending = Member(doc, symbol, new XYZ(1, 0, 0), new XYZ(1, 0, 5));
            var apart = Member(doc, symbol, new XYZ(10, 0, 0), new XYZ(10, 0, 9));

            using (var transaction = new Transaction(doc, "cut"))
            {
                transaction.Start();
                // A cut between the ending member and the header is added before the cutter runs.
                // After Cut with useUnCut true, only the member passing through reports a cut with
                // the header.
                SolidSolidCutUtils.AddCutBetweenSolids(doc, ending, header);
                new CustomConnectionCutterCutWithoutEndsCutter(new CustomConnectionBase(), new System.Collections.Generic.List<FamilyInstance> { header },
                    new[] { header, through, ending, apart }, useUnCut: true).Cut();
                transaction.Commit();
            }

            Assert.Equal(new[] { true, false, false }, new[] { through, ending, apart }.Select(b => SolidSolidCutUtils.CutExistsBetweenElements(header, b, out _)));
        }
    }
}
