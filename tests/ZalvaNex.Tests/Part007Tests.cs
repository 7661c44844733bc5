using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Xunit;
using ZalvaNex.Revit.FramingExtensions4D;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Mark;
using ZalvaNex.Revit.FramingExtensions4D.Forms;
using ZalvaNex.Revit.FramingExtensions4D.Forms.RP;
using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.Tests
{
    public class Part007Tests
    {
        private static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

        private static string FindRoot(string dir) =>
            File.Exists(Path.Combine(dir, "ZalvaNex.addin")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)));

        /// <summary>Runs a manifest command through the host on a model of tests/data; gives the host's output.</summary>
        private static string Host(string command, string model, out Result result, params int[] ids)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                result = RevitHost.Program.Run(Path.Combine(Root, "ZalvaNex.addin"), Path.Combine(Root, "tests", "data", model), command, ids);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void FrameDefaultResetsPickedWallsAndRemovesTheirOldFrameMembers()
        {
            string[] lines = Host("FrameDefault", "framed_walls.xml", out Result result, 101, 201).Split('\n');

            Assert.Equal(Result.Succeeded, result);
            foreach (string wall in new[] { "changed Wall 101", "changed Wall 102" })
            {
                Assert.Contains("StringValue=Stud 140 default", lines.Single(l => l.StartsWith(wall)));
                Assert.Contains("StringValue=0d3f-140", lines.Single(l => l.StartsWith(wall)));
            }
            Assert.Single(lines, l => l.StartsWith("deleted FamilyInstance 201"));
            Assert.Equal(3, lines.Count(l => l.StartsWith("changed") || l.StartsWith("deleted")));
            Host("FrameDefault", "framed_walls.xml", out result);
            Assert.Equal(Result.Cancelled, result);
        }
    
        [Fact]
        public void FloorTreeNodesAreCopiedOntoTheLiveTabsByTag()
        {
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
            Assert.Equal("BattenWindowFraming_Header", TreeNodesInfoVM.GetBattenInfo(FrameHostType.WallFrame).GetPreviewImage("OpeningFraming", StudType.HeaderStud));
            Assert.Equal("LogNogging", TreeNodesInfoVM.GetSidingInfo(FrameHostType.WallFrame).GetPreviewImage("Nogging", StudType.NoggingStud));
            Assert.Equal("FloorWallFraming_Bottom_Plate_Cut", TreeNodesInfoVM.GetFloorInfo().GetPreviewImage("Bottom_Plate_Cut", StudType.BottomStud));
            Assert.Equal("WallFraming_Top_Plate", new TreeNodesInfoVM(FrameHostType.WallFrame) { Ct = 0 }.GetPreviewImage("x", StudType.TopStud));
        }

        [Fact]
        public void TabNamesFollowStudTypeAndMaterialWithIndexSuffixes()
        {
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

            new TreeNodesInfoVM(FrameHostType.WallFrame).SetTabNames(tabs, StructuralMaterialType.Steel);

            Assert.Equal("Bridging II", level.DisplayName);
            Assert.Equal("Mine", custom.DisplayName);
            Assert.Equal("Group I", invalid.DisplayName);
            Assert.Equal("Kept", opening.DisplayName);
            Assert.Equal("Bridging 1", inner.DisplayName);
        }
    }
}
