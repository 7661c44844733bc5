using Autodesk.Revit.DB;
using ZalvaNex.CommonControls.UI.TreeConfiguration;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Configuration;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;
using ZalvaNex.Revit.ReinforcementTools.View.Column;

namespace ZalvaNex.Revit.ReinforcementTools.ConfigUtilities
{
    /// <summary>
    /// Configuration manager for columns; the section-shape filter works when the repository
    /// passed in is a ColumnReinforcementRepository.
    /// </summary>
    public class ColumnReinforcementConfigurationManager : GenericConfigManager<ColumnReinforcementConfig, ColumnReinforcementViewVm>
    {
        private readonly ColumnReinforcementRepository _reinfConfigRepo;

        public ColumnReinforcementConfigurationManager(TreeConfigMainWindow form, Document doc, GenericRepository<ColumnReinforcementConfig> reinfConfigRepo, string activateConfiguration = "") : base(reinfConfigRepo, x => new ColumnReinforcementViewVm(x), form, doc, activateConfiguration)
        {
            _reinfConfigRepo = reinfConfigRepo as ColumnReinforcementRepository;
        }

        public void SetFilter(SectionShape bType)
        {
            _reinfConfigRepo?.SetFilter(bType);
            ReloadUI(true);
        }
    }
}
