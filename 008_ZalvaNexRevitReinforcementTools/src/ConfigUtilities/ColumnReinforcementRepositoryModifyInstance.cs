using ZalvaNex.Repository.Common;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;

namespace ZalvaNex.Revit.ReinforcementTools.ConfigUtilities
{
    /// <summary>
    /// Repository that holds one in-memory configuration of a column instead of reading from a
    /// folder, as WallReinforcementRepositoryModifyInstance does for a wall.
    /// </summary>
    public class ColumnReinforcementRepositoryModifyInstance : GenericRepository<ColumnReinforcementConfig>
    {
        public ColumnReinforcementRepositoryModifyInstance() : base(false)
        {
        }

        public static ColumnReinforcementRepositoryModifyInstance GetRepository(ColumnReinforcementConfig instanceConfiguration)
        {
            var repo = new ColumnReinforcementRepositoryModifyInstance();
            repo.SetConfigurations = new[] { new DeserializedObjectFromFile<ColumnReinforcementConfig>(instanceConfiguration, "") };
            repo.DefaultConfigInfo = new DefaultConfigurationNameProvider();
            return repo;
        }

        public override string GetPath()
        {
            return @"";
        }
    }
}
