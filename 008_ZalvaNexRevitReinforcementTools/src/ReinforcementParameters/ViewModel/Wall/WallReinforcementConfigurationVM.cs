/*
 * Root view model of a wall reinforcement configuration. Its constructor builds one child view
 * model for each section of the model: common settings, door settings, main, edge, diagonal,
 * U-stirrup, connection, additional and fabric sheet bars. Each child in turn builds its own
 * children. All children are created once and exposed through getter-only properties, so a page
 * bound to a section keeps the same view model while this one lives.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Additional;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Connections;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Diagonal;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.FabricSheet;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Main;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall
{
    /// <summary>
    /// View model of a whole wall configuration; every settings page binds to one of its sections.
    /// </summary>
    public class WallReinforcementConfigurationVM : ModelWrapperSimple<WallReinforcementConfiguration>
    {
        /// <summary>
        /// No child receives another child or this view model, so the sections are built
        /// independently of each other.
        /// </summary>
        public WallReinforcementConfigurationVM(WallReinforcementConfiguration model) : base(model)
        {
            CommonSettings = new CommonSettingsVM(model.CommonSettings);
            DoorCommonSettings = new DoorCommonSettingsVM(model.DoorCommonSettings);
            // The main mesh sets the owner tags of its four bar groups itself. It reads both face
            // settings immediately, so WallMainBars must not be null.
            WallMainBars = new WallMainReinforcementConfigurationVM(model.WallMainBars);
            WallEdgeBars = new WallEdgeReinforcementConfigurationVM(model.WallEdgeBars);
            WallDiagBars = new WallDiagReinforcementConfigurationVM(model.WallDiagBars);
            // The U-stirrup child builds the opening, perimeter and door view models at once, so
            // WallUStirrups and its three parts must be set.
            WallUStirrups = new WallUStirrupReinforcementConfigurationVM(model.WallUStirrups);
            WallConnections = new WallConnectionsConfigurationVM(model.WallConnections);
            WallAdditionalBars = new WallAdditionalReinforcementConfigurationVM(model.WallAdditionalBars);
            // The fabric sheet child reads AreaFabricSheetSettings immediately, so
            // WallFabricSheets must not be null.
            WallFabricSheets = new WallFabricSheetReinfConfigurationVM(model.WallFabricSheets);
        }

        /// <summary>
        /// Getter-only, like every section below, so the children cannot be swapped after
        /// construction.
        /// </summary>
        public CommonSettingsVM CommonSettings { get; }

        public DoorCommonSettingsVM DoorCommonSettings { get; }

        public WallMainReinforcementConfigurationVM WallMainBars { get; }

        public WallEdgeReinforcementConfigurationVM WallEdgeBars { get; }

        public WallDiagReinforcementConfigurationVM WallDiagBars { get; }

        public WallUStirrupReinforcementConfigurationVM WallUStirrups { get; }

        public WallConnectionsConfigurationVM WallConnections { get; }

        public WallAdditionalReinforcementConfigurationVM WallAdditionalBars { get; }

        public WallFabricSheetReinfConfigurationVM WallFabricSheets { get; }
    }
}
