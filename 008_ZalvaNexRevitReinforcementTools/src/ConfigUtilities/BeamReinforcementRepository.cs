using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Repository;
using ZalvaNex.Repository.Common;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;

namespace ZalvaNex.Revit.ReinforcementTools.ConfigUtilities
{
    /// <summary>
    /// Repository of beam configuration files; a section-shape filter limits the list to the
    /// configurations of that shape, and each shape the filter offers (rectangular, L, T, round) has
    /// a predefined default.
    /// </summary>
    public class BeamReinforcementRepository : GenericRepository<BeamReinforcementConfig>
    {
        private SectionShape? _filter;

        protected BeamReinforcementRepository() : base(false)
        {
        }

        public static BeamReinforcementRepository GetRepository(Document doc)
        {
            var repo = new BeamReinforcementRepository();
            repo.Init();
            foreach (var shape in new[] { SectionShape.Rect, SectionShape.LLeft, SectionShape.TInvertSym, SectionShape.Round }.Where(x => repo.Configurations.All(c => c.Item.BType != x)))
            {
                new BeamReinforcementConfig
                {
                    ConfigurationName = shape == SectionShape.Rect ? "Default Configuration" : $"Default {shape} Configuration",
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

        protected override IEnumerable<DeserializedObjectFromFile<BeamReinforcementConfig>> OnAllConfigurationsWasReadFromRepository(IEnumerable<DeserializedObjectFromFile<BeamReinforcementConfig>> configs)
        {
            return configs.Where(x => _filter == null || x.Item.BType == _filter);
        }

        public override string GetPath()
        {
            return GetPathToConfigs();
        }

        public static string GetPathToConfigs()
        {
            string configurationPath = Path.Combine(ConfigurePathsUtils.GetConfigurationsFolderPath(""), "Beam Reinforcement Configurations");
            Directory.CreateDirectory(configurationPath);
            return configurationPath;
        }
    }
}
