using System.Linq;
using Ac.Revit.Framing4D.UI.ViewModels;
using CORE.GenericJsonRepository.Models.Enums;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.FramingExtensions4D.Forms.RP;
using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// The tree of the frame configuration dialog: one node per part of the frame, whose caption,
    /// icon and visibility follow the configuration's cladding kind, its material and the host
    /// kind of the running command (TreeNodesInfoVM); they are set again when the cladding kind
    /// changes, which the common settings node's page edits.
    /// </summary>
    public class FrameConfigurationTreeWindowVM : TreeWindowVM
    {
        private static readonly string[] Tags =
        {
            "CommonSettings", "WallFraming", "WindowFraming", "DoorFraming", "OpeningFraming", "LConnection", "TConnection",
            "FConnection", "VConnection", "Ridge", "Nogging", "Nogging2", "VerticalNogging", "CutOpenings", "Brace",
            "HorAdditionalElements", "VerAdditionalElements", "VerHoleElements", "DetailsOnHorElements", "DetailsOnStud"
        };

        public FrameConfigurationTreeWindowVM(FrameConfigurationBase configuration)
        {
            Configuration = configuration;
            foreach (string tag in Tags)
            {
                TreeTabs.Add(new NameIRuleParameterProviderExtended { TAG = tag, RuleParamProvider = new ObservableCollectionEx<IRuleParameterExtendedProvider>() });
            }
            RefreshTree();
        }

        public FrameConfigurationBase Configuration { get; }

        public ObservableCollectionEx<NameIRuleParameterProviderExtended> TreeTabs { get; } = new ObservableCollectionEx<NameIRuleParameterProviderExtended>();

        public Config.ConfigurationType ConfigurationType
        {
            get => Configuration.Ct;
            set
            {
                Configuration.Ct = value;
                RefreshTree();
            }
        }

        private void RefreshTree()
        {
            FrameHostType ft = GLOBAL_STATE.FRAME_HOST_TYPE == FrameTypeEnum.Wall ? FrameHostType.WallFrame
                : GLOBAL_STATE.FRAME_HOST_TYPE == FrameTypeEnum.Floor ? FrameHostType.FloorFrame : FrameHostType.RoofFrame;
            TreeNodesInfoVM info;
            switch (ConfigurationType)
            {
                case Config.ConfigurationType.WoodLog: info = TreeNodesInfoVM.GetLogInfo(ft); break;
                case Config.ConfigurationType.Siding: info = TreeNodesInfoVM.GetSidingInfo(ft); break;
                case Config.ConfigurationType.VerticalSiding: info = TreeNodesInfoVM.GetVerticalSidingInfo(ft); break;
                case Config.ConfigurationType.Batting: info = TreeNodesInfoVM.GetBattenInfo(ft); break;
                default: info = new TreeNodesInfoVM(ft, Configuration.StrMaterialType) { Ct = ConfigurationType }; break;
            }
            info.SetTo(TreeTabs);
            info.SetTabNames(TreeTabs, Configuration.StrMaterialType);
            // The nodes are made once and then updated, so the shown node stays selected.
            for (var i = 0; i < TreeTabs.Count; i++)
            {
                var tab = TreeTabs[i];
                if (i == TreeNodes.Count)
                {
                    // Common settings: a page that edits the cladding kind.
                    var tabs = tab.TAG != "CommonSettings" ? null : new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        new TreeViewTabProviderBase { TAG = tab.TAG, DisplayName = tab.Name, Data = this }
                    };
                    TreeNodes.Add(new TreeViewNodeProvider(tab.Name, tabs, tab.TAG) { Data = Configuration });
                }
                TreeNodes[i].Name = tab.Name;
                TreeNodes[i].ImageResourceName = tab.ImageResourceName;
                TreeNodes[i].IsVisible = tab.IsVisible;
            }
        }
    }
}
