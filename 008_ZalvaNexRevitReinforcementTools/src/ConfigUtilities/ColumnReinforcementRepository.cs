using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Repository;
using ZalvaNex.Repository.Common;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;

namespace ZalvaNex.Revit.ReinforcementTools.ConfigUtilities
{
    /// <summary>
    /// Repository of column configuration files; a section-shape filter limits the list to the
    /// configurations of that shape, and each shape the filter offers (rectangular, round) has a
    /// predefined default.
    /// </summary>
    public class ColumnReinforcementRepository : GenericRepository<ColumnReinforcementConfig>
    {
        private SectionShape? _filter;

        protected ColumnReinforcementRepository() : base(false)
        {
        }

        public static ColumnReinforcementRepository GetRepository(Document doc)
        {
            var repo = new ColumnReinforcementRepository();
            repo.Init();
            foreach (var shape in new[] { SectionShape.Rect, SectionShape.Round }.Where(x => repo.Configurations.All(c => c.Item.BType != x)))
            {
                new ColumnReinforcementConfig
                {
                    ConfigurationName = shape == SectionShape.Rect ? "Default Configuration" : "Default Round Configuration",
                    GUID = Guid.NewGuid().ToString(),
                    IsPedefinedConfig = true,
                    BType = shape
                }.Persist("");
            }
            repo.ReLoad();
            return repo;
        }

        public void SetFilter(SectionShape bType)
        {
            _filter = bType;
            ReLoad();
        }

        protected override IEnumerable<DeserializedObjectFromFile<ColumnReinforcementConfig>> OnAllConfigurationsWasReadFromRepository(IEnumerable<DeserializedObjectFromFile<ColumnReinforcementConfig>> configs)
        {
            return configs.Where(x => _filter == null || x.Item.BType == _filter);
        }

        public override string GetPath()
        {
            return GetPathToConfigs();
        }

        public static string GetPathToConfigs()
        {
            string configurationPath = Path.Combine(ConfigurePathsUtils.GetConfigurationsFolderPath(""), "Column Reinforcement Configurations");
            Directory.CreateDirectory(configurationPath);
            return configurationPath;
        }
    }
}
