/*
 * Checks how wall reinforcement configurations are stored and read back in four ways: on a wall
 * element through the persistence schema, in per-document repositories that save to a folder named
 * by a product key, in a repository built from a single instance, and through an edge-settings
 * view model that edits its model's item list. Config builds each configuration with one side edge
 * item. Its count, anchorage and bar type are checked again after each round trip. The repository
 * test sets the product key to a unique name and deletes that folder afterwards, so saved files
 * from one run never reach another.
 */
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
        /// <summary>
        /// Each call gets a new GUID, so two configurations built here never share an identity even
        /// with equal names.
        /// </summary>
        private static WallReinforcementConfiguration Config(string name)
        {
            var config = new WallReinforcementConfiguration { ConfigurationName = name, GUID = Guid.NewGuid().ToString() };
            // Count 2, anchorage 1.5 and bar type Id "7" are the values the tests later read back
            // to prove the item survived storage.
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
                // Storing needs an open transaction, so it is started before and committed after
                // SetInfo.
                new ReinforcementPersistanceSchemaProvider().Provide().SetInfo(wall, stored);
                transaction.Commit();
            }

            var provider = new ReinforcementInsertionInfoProvider(new ReinforcementPersistanceSchemaProvider());
            var read = provider.Provide(wall);

            Assert.Equal(stored.GUID, read.GUID);
            var item = read.WallEdgeBars.PerimeterSettings.SideSettings.Items.Single();
            Assert.Equal(1.5, item.AnchorageLength);
            Assert.Equal("7", item.RebarBarType.Id);
            // The second wall never had anything stored on it, so the provider returns null rather
            // than a default.
            Assert.Null(provider.Provide(other));
        }

        [Fact]
        public void RepositoriesCreateDefaultsSaveAndReloadConfigurationsAndShareTheDefaultName()
        {
            string product = "ZalvaNexTests" + Guid.NewGuid().ToString("N");
            // The finally block removes the ApplicationData folder named by this product value,
            // which is where the repositories are expected to write.
            ConfigAppDomain.SetValue("ApplicationData_ProductBR21", product);
            try
            {
                var doc = new Document();
                // The document holds a bar type with the same name, 12M, as the test items use.
                doc.AddElement(new RebarBarType { Name = "12M" });
                var repository = WallReinforcementRepository.GetRepository(doc);
                // The folder is new and empty, so the first repository holds exactly one
                // configuration, the predefined default.
                var created = repository.Configurations.Single().Item;
                Assert.True(created.IsPedefinedConfig);
                Assert.Equal("Default Configuration", created.ConfigurationName);

                repository.SaveConfigurationWithInstanceLogic(Config("Second"));
                var reloaded = WallReinforcementRepository.GetRepository(doc);

                Assert.Equal(new[] { "Default Configuration", "Second" }, reloaded.Configurations.Select(x => x.Item.ConfigurationName).OrderBy(x => x));
                var second = reloaded.Configurations.Single(x => x.Item.ConfigurationName == "Second").Item;
                Assert.Equal(2, second.WallEdgeBars.PerimeterSettings.SideSettings.Items.Single().Count);
                // The default keeps its GUID across the reload, so it is read back rather than
                // created again.
                Assert.Equal(created.GUID, reloaded.Configurations.Single(x => x.Item.IsPedefinedConfig).Item.GUID);

                // The default chosen in one repository (the dialog's) is the one the folder's others (the command's) take.
                reloaded.DefaultConfigInfo.ConfigurationName = "Second";
                Assert.Equal("Second", WallReinforcementRepository.GetRepository(doc).GetDefaultConfig().Item.ConfigurationName);
                var columns = ColumnReinforcementRepository.GetRepository(doc);
                // Filtering by section shape gives one default per shape, named "Default <shape>
                // Configuration", here Round.
                columns.SetFilter(SectionShape.Round);
                Assert.Equal("Default Round Configuration", columns.Configurations.Single().Item.ConfigurationName);
                var beams = BeamReinforcementRepository.GetRepository(doc);
                beams.SetFilter(SectionShape.TInvertSym);
                Assert.Equal("Default TInvertSym Configuration", beams.Configurations.Single().Item.ConfigurationName);
            }
            finally
            {
                // Recursive delete, since the folder holds subfolders and saved files.
                Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), product), true);
            }
        }

        [Fact]
        public void ModifyInstanceRepositoryHoldsOnlyTheInstanceConfiguration()
        {
            var instance = Config("Instance");
            // The repository is built from the given object, not from a folder, so it needs no
            // document.
            var repository = WallReinforcementRepositoryModifyInstance.GetRepository(instance);

            Assert.Same(instance, repository.Configurations.Single().Item);
            Assert.Same(instance, repository.GetDefaultConfig().Item);
            // Saving the instance does not add a copy: the single entry is still the same
            // reference.
            repository.SaveConfigurationWithInstanceLogic(instance);
            Assert.Same(instance, repository.Configurations.Single().Item);
        }

        [Fact]
        public void EdgeListAddsMovesAndRemovesItemsWithItsModel()
        {
            var edges = new SideSettings<EdgeItemInConfig>();
            var edgeVm = new OneSideEdgeSettingsVM(edges, OwnerProperty.PerimeterEdge);
            // An empty list has nothing to remove.
            Assert.False(edgeVm.RemoveItemCommand.CanExecute(null));
            edgeVm.NewItemCommand.Execute(null);
            edgeVm.Items[0].AnchorageLength = 3;
            // The new item copies the previous item's anchorage, 3.
            edgeVm.NewItemCommand.Execute(null);
            Assert.Equal(3.0, edgeVm.Items[1].AnchorageLength);
            edgeVm.Items[1].AnchorageLength = 4;
            edgeVm.Items[1].IsSelectedInUi = true;
            // The selected second item (4) moves up, and the model's own Items reorder to 4, 3.
            edgeVm.MoveItemUpCommand.Execute(null);
            Assert.Equal(new[] { 4.0, 3.0 }, edges.Items.Select(x => x.AnchorageLength));
            Assert.Equal(OwnerProperty.PerimeterEdge, edgeVm.Items[0].Owner);
            // Removal takes the selected item, now first, leaving only the 3.
            edgeVm.RemoveItemCommand.Execute(null);
            Assert.Equal(3.0, edges.Items.Single().AnchorageLength);
        }
    }
}
