/*
 * Wraps the wall-connection model and builds the L-connection settings view model once, at
 * construction.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Connections;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Connections
{
    /// <summary>
    /// Reinforcement of the wall's connections to other walls.
    /// </summary>
    public class WallConnectionsConfigurationVM : ModelWrapperSimple<WallConnectionsConfiguration>
    {
        public WallConnectionsConfigurationVM(WallConnectionsConfiguration model) : base(model)
        {
            // The property below is getter-only, so this child stays fixed for the wrapper's
            // lifetime.
            LConnectionSettings = new LConnectionSettingsVM(model.LConnectionSettings);
        }

        public LConnectionSettingsVM LConnectionSettings { get; }
    }
}
