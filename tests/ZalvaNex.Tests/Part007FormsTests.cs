/*
 * Exercises the part, sheathing, smart assemblies and smart details configuration view models
 * without showing any window. Each test builds a view model directly, changes its settings, and
 * asserts the resulting tab images, option locks, captions and saved values. Tests that write
 * configuration files point the application-data setting in ConfigAppDomain at a fresh GUID-named
 * folder, then delete that folder and clear the setting in a finally block. Static globals such as
 * GLOBAL_STATE.STEEL_TOOL and GLOBAL_SETTINGS.DocumentStatic are restored the same way. One test
 * reads the source tree itself, climbing from the test output folder to the folder that holds
 * ZalvaNex.addin.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using Ac.Revit.Framing4D.UI.ViewModels;
using Autodesk.Revit.DB;
using Xunit;
using ZalvaNex.Revit.FramingExtensions4D;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.CreateViewSettings;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies;
using ZalvaNex.Revit.FramingExtensions4D.Commands;
using ZalvaNex.Revit.FramingExtensions4D.Forms;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.SheetingDimensions;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using ZalvaNex.Utilities.AppDomainUtils;

namespace ZalvaNex.Tests
{
    public class Part007FormsTests
    {
        /// <summary>
        /// Prefix of every expected smart assemblies tab image path. The assertions compare whole
        /// strings, so a provider that uses another folder or separator fails them.
        /// </summary>
        private const string SmTabs = @"..\Resources\Images\SM\Tabs\";

        /// <summary>
        /// Every XAML dictionary named as a verbatim literal in TreeConfigWindowHelper.cs must
        /// exist as a compiled BAML entry in the part assembly's resources. A dictionary that is
        /// listed there but not compiled fails here instead of when a window loads.
        /// </summary>
        [Fact]
        public void EachDictionaryTheTemplateHelperLoadsIsCompiledIntoThePartAssembly()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Moves up one parent at a time until ZalvaNex.addin is found. TrimEnd removes a
            // trailing separator so that GetDirectoryName returns the parent rather than the same
            // folder.
            while (!File.Exists(Path.Combine(root, "ZalvaNex.addin")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string helper = File.ReadAllText(Path.Combine(root, "007_ZalvaNexRevitFramingExtensions4D", "src", "TreeConfigWindowHelper.cs"));
            // Takes the text inside each @"...xaml" literal, turns backslashes into slashes,
            // lowercases it and appends .baml, because compiled WPF resource keys are lowercase
            // slash paths. For example, @"Styles\Tree.xaml" becomes styles/tree.baml.
            string[] paths = Regex.Matches(helper, @"@""([^""]+)\.xaml""").Cast<Match>()
                .Select(m => m.Groups[1].Value.Replace('\\', '/').ToLowerInvariant() + ".baml").ToArray();
            // Duplicate literals collapse first, and exactly 13 distinct dictionaries are
            // expected, so adding one to the helper means updating this count.
            Assert.Equal(13, paths.Distinct().Count());

            // The settings type serves only to locate the part assembly, whose compiled XAML lives
            // in the stream named after the assembly plus .g.resources.
            var assembly = typeof(SmartAssembliesSettingsVM).Assembly;
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(assembly.GetName().Name + ".g.resources")))
            {
                // The resource keys are the lowercase BAML paths that every helper path must
                // appear among.
                string[] entries = reader.Cast<System.Collections.DictionaryEntry>().Select(e => (string)e.Key).ToArray();
                Assert.All(paths, p => Assert.Contains(p, entries));
            }
        }

        [Fact]
        public void SmartAssembliesTabImagesFollowTheSettings()
        {
            // These values, together with the two nested options below, make up the whole state
            // that the five expected image names are asserted against.
            var settings = new SmartAssembliesSettingsVM
            {
                PositioningRule = DimensionPositioningRules.NoRule,
                JoinOpeningsInOneLine = true,
                CutIsOpeningIfBiggerThen = 5,
                JoinStandartAndNonStandartCuts = true,
                HostedOnlyTotalDimensionSteel = true
            };
            settings.VisibilitySteelDetails.Back = true;
            settings.HostedSteelSplitOnEquality.SplitDimensionsOnEquality = true;

            var openings = new OpeningsTabProvider();
            var cuts = new StandartCutsTabProvider();
            var common = new HdCommonDimensioningInViewTabProvider();
            var rules = new HdDimensioningRulesTabProvider();
            var split = new HdSlitOnEqualityTabProvider();
            // Through dynamic, RefreshTabImages is bound at run time on each concrete provider, so
            // the loop needs no shared base type; a provider without a matching method would throw
            // RuntimeBinderException.
            foreach (dynamic tab in new object[] { openings, cuts, common, rules, split })
            {
                tab.RefreshTabImages(settings);
            }

            Assert.Equal(SmTabs + "OpeningsNSJDO.png", openings.TabInnerImage);
            Assert.Equal(SmTabs + "StandartCutsNSJALL.png", cuts.TabInnerImage);
            Assert.Equal(SmTabs + "HDCommonDimensioningFSB.png", common.TabInnerImage);
            Assert.Equal(SmTabs + "HDDimensioningRulesTLTD.png", rules.TabInnerImage);
            Assert.Equal(SmTabs + "HDJointDimensionsJ.png", split.TabInnerImage);
        }

        [Fact]
        public void SmartAssembliesOptionRules()
        {
            // With Front and Side off, Front stays editable. Turning Back on forces Front on and
            // makes it read-only.
            var settings = new SmartAssembliesSettingsVM();
            settings.VisibilitySteelDetails.Front = false;
            settings.VisibilitySteelDetails.Side = false;
            Assert.False(settings.VisibilitySteelDetails.IsMainGeomentryFrontReadOnly);
            settings.VisibilitySteelDetails.Back = true;
            Assert.True(settings.VisibilitySteelDetails.Front);
            Assert.True(settings.VisibilitySteelDetails.IsMainGeomentryFrontReadOnly);

            // Options switched off under NoRule are switched back on when the rule changes to
            // TopLeftBottomRight. After that switch, PositioningRuleChangedToTopLeftBottomRight
            // reports false.
            settings.PositioningRule = DimensionPositioningRules.NoRule;
            settings.AdditionalOpeningSettings.CreateVerticalOpeningDimensions = false;
            settings.CutsAdditionalSettings.NonStandard.CreateHorizontalDimensions = false;
            settings.PositioningRule = DimensionPositioningRules.TopLeftBottomRight;
            Assert.True(settings.AdditionalOpeningSettings.CreateVerticalOpeningDimensions);
            Assert.True(settings.CutsAdditionalSettings.NonStandard.CreateHorizontalDimensions);
            Assert.False(settings.CutsAdditionalSettings.PositioningRuleChangedToTopLeftBottomRight());

            // Name follows Position: Sides yields labelSideElementsInView.
            var side = new DimensionSideAndJoinBetweenItem { Position = DimensionElementsInViewPosition.Sides };
            Assert.Equal("labelSideElementsInView", side.Name);
        }

        [Fact]
        public void SheathingTreeBindsTabsToTheConfigurationAndHoverSwapsPictures()
        {
            var config = new SheathingConfigurationVM();
            // STEEL_TOOL is a static, so it is set before the tree view model is built and reset
            // in finally so that other tests see false.
            try
            {
                GLOBAL_STATE.STEEL_TOOL = true;
                var vm = new PartOrSheathingConfigurationTreeWindowVM<SheathingConfigurationVM>(config);

                // Nodes and tabs are found by reference equality with the configuration's own
                // sub-objects, so the tree must bind these live objects.
                var lNode = vm.TreeNodes.Single(n => n.Data == config.LConnectionSettings);
                Assert.Contains(@"\Resources\ImagesM\Tree\LConnectionTree.png", lNode.ImageResourceName);
                // Cast to the tab base that carries the hover commands and both the inner and
                // outer images.
                var tab = (ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.MouseMoveChangeImageTabBase)lNode.TabsProvider.Single(t => t.Data == config.LConnectionSettings.OuterCornerInnerSheatingSettings);
                Assert.EndsWith(@"\Resources\ImagesM\Tabs\L\Outer-Corner-Inner-Sheating\LConnectionTree_Tab1_2D.png", tab.TabInnerImage);

                // The hovered option's settings object is the command parameter. The inner image
                // switches to the second-layer 2D picture and the outer one to the 3D picture, and
                // leaving with null restores the default inner image.
                tab.MouseEnterCommand.Execute(config.LConnectionSettings.OuterCornerInnerSheatingSettings.LConnectionSecondLayerSettings);
                Assert.EndsWith("LConnectionTree_Tab1_2D_L2.png", tab.TabInnerImage);
                Assert.EndsWith("LConnectionTree_Tab1_3D.png", tab.TabOutterImage);
                tab.MouseLeaveCommand.Execute(null);
                Assert.EndsWith("LConnectionTree_Tab1_2D.png", tab.TabInnerImage);

                var tNode = vm.TreeNodes.Single(n => n.Data == config.TConnectionSettings);
                // The T connection's first layer carries display key T1, and its node is visible
                // in this state.
                Assert.Equal("T1", config.TConnectionSettings.Settings.LConnectionFirstLayerSettings.DisplayImage);
                Assert.True(tNode.IsVisible);

                // Renaming the configuration leaves the tab's inner image on its default after the
                // mouse has left.
                config.ConfigurationName = "Changed";
                Assert.EndsWith("LConnectionTree_Tab1_2D.png", tab.TabInnerImage);
            }
            finally
            {
                GLOBAL_STATE.STEEL_TOOL = false;
            }
        }

        [Fact]
        public void PartConfigurationsAreReadFromTheFolderAndOneInstanceIsEditedBack()
        {
            // A GUID-suffixed application-data name keeps written files apart from other runs. The
            // finally block deletes the folder two levels above the split-parts config path.
            ConfigAppDomain.SetValue("ApplicationData_ProductBR21", "ZalvaNexTests-" + Guid.NewGuid());
            var folder = GLOBAL_PARAMETERS.GetSplitPartsConfigPath();
            try
            {
                // Persisting with an empty argument writes the configuration into that folder,
                // where the repository finds it as its default.
                new PartConfigurationVM { ConfigurationName = "Walls" }.Persist("");
                var repository = new PartOrSheathingConfigurationVmRepository<PartConfigurationVM>();
                var original = repository.GetDefaultConfig().Item;
                Assert.Equal("Walls", original.ConfigurationName);
                Assert.Equal("L1", original.LConnectionSettings.OuterCorner.LConnectionFirstLayerSettings.DisplayImage);

                // The copy is edited through a repository for one instance. Saving with instance
                // logic appends Instance to the original GUID, so the copy gets an identity of its
                // own.
                var edited = original.Copy();
                var instance = new ModifySingePartOrSheathingConfigurationVmRepository<PartConfigurationVM>(
                    new PartOrSheathingConfiguration { PanelingConfiguration = edited });
                Assert.True(instance.SaveConfigurationWithInstanceLogic(edited));
                Assert.Equal(original.GUID + "Instance", edited.GUID);

                edited.SheatingLayoutSettings.StartOffset = 0.5;
                // Once the original is inserted, saving with true writes the edited 0.5 start
                // offset onto the entry that holds the original GUID.
                instance.InsertToConfigurationsPartOrSheathing(original);
                Assert.True(instance.SaveConfigurationWithInstanceLogic(edited, true));
                Assert.Equal(0.5, instance.Configurations.Single(x => x.Item.GUID == original.GUID).Item.SheatingLayoutSettings.StartOffset);

                // After reloading from the folder, Single also proves that no second configuration
                // was written next to the original.
                repository.ReLoad();
                var saved = repository.Configurations.Single().Item;
                Assert.Equal(0.5, saved.SheatingLayoutSettings.StartOffset);
                Assert.Equal("Walls", saved.ConfigurationName);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(folder)), true);
                ConfigAppDomain.SetValue("ApplicationData_ProductBR21", null);
            }
        }

        [Fact]
        public void EmptyFoldersStartWithADefaultAndSheathingTakesTheDocumentsDivisionProfiles()
        {
            // With an empty data folder each repository creates one configuration named Default
            // Configuration. The static document is given one type from the division profile
            // family so that sheathing has a profile to list.
            ConfigAppDomain.SetValue("ApplicationData_ProductBR21", "ZalvaNexTests-" + Guid.NewGuid());
            GLOBAL_SETTINGS.DocumentStatic = new Document();
            GLOBAL_SETTINGS.DocumentStatic.AddElement(new ElementType { Name = "Cut", FamilyName = PartSplitCalculationUtils.DivisionProfileFamilyName });
            try
            {
                var part = new PartOrSheathingConfigurationVmRepository<PartConfigurationVM>().Configurations.Single().Item;
                Assert.Equal("Default Configuration", part.ConfigurationName);

                var layer = new PartOrSheathingConfigurationVmRepository<SheathingConfigurationVM>().Configurations.Single().Item.SheatingLayoutSettings.OuterSheathing;
                // The layer lists the document's Cut type followed by -- None --, and -- None --
                // is selected.
                Assert.Equal(new[] { "Cut", "-- None --" }, layer.DivisionProfiles.Select(x => x.TypeName));
                Assert.Equal("-- None --", layer.DivisionProfile.TypeName);
                // The page's choices (read anew from the document) show the saved profile selected.
                Assert.Contains(layer.DivisionProfile, ModifySingePartOrSheathingConfigurationVmRepository<SheathingConfigurationVM>.GetDivisionProfileChoices());
            }
            finally
            {
                // Clears the static document and removes the whole application-data folder before
                // clearing the setting.
                GLOBAL_SETTINGS.DocumentStatic = null;
                Directory.Delete(ApplicationData.GetApplicationData(), true);
                ConfigAppDomain.SetValue("ApplicationData_ProductBR21", null);
            }
        }

        [Fact]
        public void TreeOnlyDialogsReadBackTheSettingsSavedWithOk()
        {
            ConfigAppDomain.SetValue("ApplicationData_ProductBR21", "ZalvaNexTests-" + Guid.NewGuid());
            try
            {
                // With nothing saved, ReadSettings returns the very instance passed in. Each
                // settings type is stored separately: saving the frame configuration after the
                // smart assemblies settings leaves those intact, and reading with a fresh instance
                // returns the values last saved for its type.
                var settings = new SmartAssembliesSettingsVM { JoinOpeningsInOneLine = true };
                Assert.Same(settings, TreeConfigDialog.ReadSettings(settings));
                settings.VisibilitySteelDetails.Back = true;
                TreeConfigDialog.SaveSettings(settings);
                var frame = new FrameConfigurationBase("Logs", "1", Config.ConfigurationType.WoodLog, 1);
                TreeConfigDialog.SaveSettings(frame);

                var read = TreeConfigDialog.ReadSettings(new SmartAssembliesSettingsVM());
                Assert.True(read.JoinOpeningsInOneLine && read.VisibilitySteelDetails.Back);
                Assert.Equal(Config.ConfigurationType.WoodLog, TreeConfigDialog.ReadSettings(new FrameConfigurationBase()).Ct);
            }
            finally
            {
                Directory.Delete(ApplicationData.GetApplicationData(), true);
                ConfigAppDomain.SetValue("ApplicationData_ProductBR21", null);
            }
        }

        [Fact]
        public void SmartDetailsPriorityTabsNumberTheirCaptionAndTakeTheLanguagePicture()
        {
            // TAG and the caption Detail Priority 3 both carry the tab's number, and the inner
            // image is the _EN picture.
            var tab = new PointEndFacesTab3();
            Assert.Equal("PointEndFacesTab3", tab.TAG);
            Assert.Equal("Detail Priority 3", tab.DisplayName);
            Assert.EndsWith(@"\Tabs\PointEndFacesTree_Tab1_2D_EN.png", tab.TabInnerImage);
        }

        [Fact]
        public void SheathingDimensionAndConnectionRules()
        {
            // In a 1200 by 2400 sheet a 1000 by 2000 piece fits and a 1300 by 2500 piece does not.
            // Flip(true) swaps the sides, so Width becomes 2400.
            var sheet = new SheetDimensions { Width = 1200, Length = 2400 };
            Assert.True(sheet.AllowsDimensions(1000, 2000));
            Assert.False(sheet.AllowsDimensions(1300, 2500));
            sheet.Flip(true);
            Assert.Equal(2400, sheet.Width);

            // An offset from the end alone counts as a predefined split. Once a stud position is
            // set, that offset is no longer reported and is disabled, while the combined check
            // still sees a predefined split.
            var connection = new PartConnectionSettings { SplitWithOffsetFromEnd = 500 };
            Assert.True(connection.HasPreDefinedSplitPositionWithOffsetFromEnd());
            connection.SplitAtStudPossition = 3;
            Assert.False(connection.HasPreDefinedSplitPositionWithOffsetFromEnd());
            Assert.False(connection.IsSplitWithOffsetFromEndEnabled);
            Assert.True(connection.HasPreDefinedSplitPositionByStudNumberOrOffset());
        }
    }
}
