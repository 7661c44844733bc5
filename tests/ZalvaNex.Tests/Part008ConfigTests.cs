using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Xunit;
using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Diagonal;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Diagonal;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.View;
using ZalvaNex.Revit.ReinforcementTools.View.Wall;
using ZalvaNex.Utilities.AppDomainUtils;

namespace ZalvaNex.Tests
{
    public class Part008ConfigTests
    {
        private static WallReinforcementConfiguration Config(string name)
        {
            var config = new WallReinforcementConfiguration { ConfigurationName = name, GUID = Guid.NewGuid().ToString() };
            config.WallEdgeBars.PerimeterSettings.SideSettings.Items.Add(new EdgeItemInConfig
            {
                Count = 2, AnchorageLength = 1.5, RebarBarType = new PersistModel { Id = "7", Name = "12M" }
            });
            return config;
        }

        [Fact]
        public void WallStoredConfigurationIsReadThroughInsertionInfoProvider()
        {
            var doc = new Document();
            var wall = doc.AddElement(new Wall());
            var other = doc.AddElement(new Wall());
            var stored = Config("Stored");
            using (var transaction = new Transaction(doc, "store"))
            {
                transaction.Start();
                new ReinforcementPersistanceSchemaProvider().Provide().SetInfo(wall, stored);
                transaction.Commit();
            }

            var provider = new ReinforcementInsertionInfoProvider(new ReinforcementPersistanceSchemaProvider());
            var read = provider.Provide(wall);

            Assert.Equal(stored.GUID, read.GUID);
            var item = read.WallEdgeBars.PerimeterSettings.SideSettings.Items.Single();
            Assert.Equal(1.5, item.AnchorageLength);
            Assert.Equal("7", item.RebarBarType.Id);
            Assert.Null(provider.Provide(other));
        }

        [Fact]
        public void RepositoryCreatesDefaultSavesAndReloadsConfigurations()
        {
            string product = "ZalvaNexTests" + Guid.NewGuid().ToString("N");
            ConfigAppDomain.SetValue("ApplicationData_ProductBR21", product);
            try
            {
                var doc = new Document();
                doc.AddElement(new RebarBarType { Name = "12M" });
                var repository = WallReinforcementRepository.GetRepository(doc);
                var created = repository.Configurations.Single().Item;
                Assert.True(created.IsPedefinedConfig);
                Assert.Equal("Default Configuration", created.ConfigurationName);

                repository.SaveConfigurationWithInstanceLogic(Config("Second"));
                var reloaded = WallReinforcementRepository.GetRepository(doc);

                Assert.Equal(new[] { "Default Configuration", "Second" }, reloaded.Configurations.Select(x => x.Item.ConfigurationName).OrderBy(x => x));
                var second = reloaded.Configurations.Single(x => x.Item.ConfigurationName == "Second").Item;
                Assert.Equal(2, second.WallEdgeBars.PerimeterSettings.SideSettings.Items.Single().Count);
                Assert.Equal(created.GUID, reloaded.Configurations.Single(x => x.Item.IsPedefinedConfig).Item.GUID);
            }
            finally
            {
                Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), product), true);
            }
        }

        [Fact]
        public void ModifyInstanceRepositoryHoldsOnlyTheInstanceConfiguration()
        {
            var instance = Config("Instance");
            var repository = WallReinforcementRepositoryModifyInstance.GetRepository(instance);

            Assert.Same(instance, repository.Configurations.Single().Item);
            Assert.Same(instance, repository.GetDefaultConfig().Item);
            repository.SaveConfigurationWithInstanceLogic(instance);
            Assert.Same(instance, repository.Configurations.Single().Item);
        }

        [Fact]
        public void WallSettingsTreeBindsTabsToTheConfigurationAndWarnsOfMissingBarTypes()
        {
            var doc = new Document();
            var barType = doc.AddElement(new RebarBarType { Name = "12M" });
            RebarBarCollector.GetRebarBarTypes(doc);
            var config = Config("Tree " + Guid.NewGuid());
            config.WallMainBars.ExternalLayerMainBarSettings.VerticalBarSettings.RebarBar.RebarBarType.Id = barType.Id.IntegerValue.ToString();
            config.WallDiagBars.DoorSettings = null;

            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            WallReinforcementTreeWindowVm tree;
            try
            {
                tree = new WallReinforcementTreeWindowVm(config);
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Equal(9, tree.TreeNodes.Count);
            var perimeter = tree.TreeNodes[4];
            Assert.Equal("Perimeter reinforcement", perimeter.Name);
            var edgeTab = perimeter.TabsProvider.Cast<TreeWindowTabs>().First();
            Assert.Equal("WallReinforcementPerimeterConfigurationTab", edgeTab.TAG);
            Assert.Same(config.WallEdgeBars.PerimeterSettings.SideSettings, ((OneSideEdgeSettingsVM)edgeTab.Data).Model);
            Assert.NotNull(config.WallDiagBars.DoorSettings);
            string warning = output.ToString();
            Assert.Contains(nameof(OwnerProperty.PerimeterEdge), warning);
            Assert.Contains(nameof(OwnerProperty.ExternalLayerHorizontalBar), warning);
            Assert.DoesNotContain(nameof(OwnerProperty.ExternalLayerVerticalBar), warning);
        }

        [Fact]
        public void DiagonalAndEdgeListsAddMoveAndRemoveItemsWithTheirModels()
        {
            var diagonals = new SideSettings<DiagItemInConfig>();
            diagonals.Items.Add(new DiagItemInConfig { BarLength = 1, RebarBarType = new PersistModel { Id = "7" } });
            var diagonalVm = new OneSideDiagSettingsVM(diagonals, OwnerProperty.OpeningDiagonalEdgeBar);
            diagonalVm.Items[0].IsSelectedInUi = true;
            diagonalVm.NewItemCommand.Execute(null);
            diagonalVm.Items[1].BarLength = 2;
            Assert.True(diagonalVm.MoveItemDownCommand.CanExecute(null));
            diagonalVm.MoveItemDownCommand.Execute(null);
            Assert.Equal(new[] { 2.0, 1.0 }, diagonals.Items.Select(x => x.BarLength));
            Assert.Equal("7", diagonals.Items[0].RebarBarType.Id);
            Assert.NotSame(diagonals.Items[0].RebarBarType, diagonals.Items[1].RebarBarType);
            diagonalVm.RemoveItemCommand.Execute(null);
            Assert.Equal(2.0, diagonals.Items.Single().BarLength);

            var edges = new SideSettings<EdgeItemInConfig>();
            var edgeVm = new OneSideEdgeSettingsVM(edges, OwnerProperty.PerimeterEdge);
            Assert.False(edgeVm.RemoveItemCommand.CanExecute(null));
            edgeVm.NewItemCommand.Execute(null);
            edgeVm.Items[0].AnchorageLength = 3;
            edgeVm.NewItemCommand.Execute(null);
            edgeVm.Items[1].AnchorageLength = 4;
            edgeVm.Items[1].IsSelectedInUi = true;
            edgeVm.MoveItemUpCommand.Execute(null);
            Assert.Equal(new[] { 4.0, 3.0 }, edges.Items.Select(x => x.AnchorageLength));
            Assert.Equal(OwnerProperty.PerimeterEdge, edgeVm.Items[0].Owner);
            edgeVm.RemoveItemCommand.Execute(null);
            Assert.Equal(3.0, edges.Items.Single().AnchorageLength);
        }
    }
}
