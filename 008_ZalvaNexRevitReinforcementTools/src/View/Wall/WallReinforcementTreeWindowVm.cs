/*
 * Builds the view model for the wall reinforcement settings window. It wraps the passed
 * configuration in a WallReinforcementConfigurationVM and lays out that view model as nine tree
 * nodes, each holding tabs whose Data points at one part of it. Before the view model is built,
 * the configuration goes through ConfigurationUtilities.CovertFromOldConfig. When the
 * configuration's name differs from the one last shown, a reflection walk over the view model
 * collects the owners of rebar type settings whose IsRebarReset is true and hands them to
 * MessageGenerator for a warning. The walk goes level by level: WarnAboutResetRebarTypes records
 * the top-level properties, and GetChild expands each recorded value into its properties or
 * collection items until a level adds nothing. ItemsForwarder mirrors adds and removes from one
 * collection into the Items of a CustomConfigBaseBase.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Ac.Mui;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Additional;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Connections;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Diagonal;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.FabricSheet;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid;
using ZalvaNex.Revit.ReinforcementTools.Services;
using ZalvaNex.Revit.WPFStyles.ObservableCollections;
using OptionProvider = ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.OptionProvider;

namespace ZalvaNex.Revit.ReinforcementTools.View.Wall
{
    /// <summary>
    /// The tree is filled in the constructor, so TreeNodes holds all nodes as soon as the object
    /// exists. Every tab reads from the single _reinfConfigVM, so an edit made in any tab changes
    /// the same view model.
    /// </summary>
    public class WallReinforcementTreeWindowVm : TreeWindowVM
    {
        /// <summary>
        /// Created once in the constructor from the passed configuration and never replaced. Every
        /// tab's Data, and the reset walk, point into this one object.
        /// </summary>
        private readonly WallReinforcementConfigurationVM _reinfConfigVM;
        
        /// <summary>
        /// Written on every construction and read only in the constructor, right after it is
        /// written.
        /// </summary>
        private static bool _isLoadedNewConfiguration;
        public WallReinforcementTreeWindowVm(WallReinforcementConfiguration reinfConfig)
        {
            // Compare before the stored name is overwritten below. The field is static, so it
            // carries the last shown configuration name across window instances. Reopening the
            // same configuration skips the reset warning; only a name change triggers it.
            _isLoadedNewConfiguration = reinfConfig.ConfigurationName !=
                                        MessageGenerator.PreviewConigurationName;
            MessageGenerator.PreviewConigurationName = reinfConfig.ConfigurationName;
            // Runs on the raw configuration before the view model wraps it, so the view model is
            // built from whatever state this call leaves.
            ConfigurationUtilities.CovertFromOldConfig(reinfConfig, true);
            
            // Must come before the warning and InitTabs, since both read this field or the object
            // passed from it.
            _reinfConfigVM = new WallReinforcementConfigurationVM(reinfConfig);
            if (_isLoadedNewConfiguration)
            {
                // The view model is passed rather than the raw configuration, because the walk
                // reads the view model's public properties. It runs from the constructor, before
                // any tab exists.
                WarnAboutResetRebarTypes(_reinfConfigVM);
            }
            // InitTabs only appends to TreeNodes, so calling it a second time would add every node
            // again.
            InitTabs();
        }

        /// <summary>
        /// Creates one TreeViewNodeProvider per reinforcement area. Each node gets a localized
        /// title, a collection of TreeWindowTabs, a key string and an icon pack URI. Each tab binds
        /// its Data to a sub-object of _reinfConfigVM. It also sets a few view model values as a
        /// side effect: the minimum-cover visibility and the O-stirrup hook styles.
        /// </summary>
        private void InitTabs()
        {
            #region CommonNode

            // The three common tabs all bind to the same CommonSettings object. They differ only
            // in title and key string, so each presents a different part of one object.
            var commonSettingsTab =
                new TreeWindowTabs(Localization.GetString("labelModifyConfigurationSettings", "Modify Configuration Settings"),
                        "WallReinforcementCommonSettingsTab")
                    {
                        Data = _reinfConfigVM.CommonSettings
                    }
                ;
            var wallReinforcementCoversTab =
                new TreeWindowTabs(Localization.GetString("labelWallRebarCovers", "Wall Rebar Covers"),
                    "WallReinforcementCoversTab")
                    {
                        Data = _reinfConfigVM.CommonSettings
                    }
                ;
            var wallReinforcementGroupingTab =
                new TreeWindowTabs(Localization.GetString("labelGrouping", "Grouping"),
                    "WallReinforcementGroupingTab")
                    {
                        Data = _reinfConfigVM.CommonSettings
                    }
                ;
            var commonNode = new TreeViewNodeProvider(Localization.GetString("labelCommonSettings", "Common settings"),
                new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    commonSettingsTab,
                    wallReinforcementCoversTab,
                    wallReinforcementGroupingTab
                }, "Common");
            // Pack URI into the ZalvaNex.Revit.ReinforcementTools assembly's Resources folder. The
            // other nodes follow the same pattern with their own icon files.
            commonNode.ImageResourceName =
                "pack://application:,,,/ZalvaNex.Revit.ReinforcementTools;component\\Resources\\Icon_common_settings.png";

            // Set to Visible every time the window model is built, whatever value it held before,
            // so a view bound to it here always receives Visible.
            _reinfConfigVM.CommonSettings.MinCoverVisibility = System.Windows.Visibility.Visible;
            #endregion

            #region ExternalReinforcementNode

            // The vertical and horizontal tabs each bind one direction's settings. The covers tab
            // binds the whole external layer settings object that holds both.
            var externalVerticalMainBarTab =
                new TreeWindowTabs(Localization.GetString("labelVerticalRebar", "Vertical Rebar"),
                        "WallReinforcementExternalVerticalConfigurationTab")
                    {
                        Data = _reinfConfigVM.WallMainBars.ExternalLayerMainBarSettings.VerticalBarSettings
                    }
                ;
            var externalHorizontalMainBarTab =
                new TreeWindowTabs(Localization.GetString("labelHorizontalRebar", "Horizontal Rebar"),
                        "WallReinforcementExternalHorizontalConfigurationTab")
                    {
                        Data = _reinfConfigVM.WallMainBars.ExternalLayerMainBarSettings.HorizontalBarSettings
                    }
                ;
            var wallReinforcementExternalCoversTab =
                new TreeWindowTabs(Localization.GetString("labelCovers", "Covers"),
                        "WallReinforcementExternalCoversConfigurationTab")
                    {
                        Data = _reinfConfigVM.WallMainBars.ExternalLayerMainBarSettings
                    }
                ;

            var externalReinfNode = new TreeViewNodeProvider(Localization.GetString("labelExternalReinforcement", "External reinforcement"),
                new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    externalVerticalMainBarTab,
                    externalHorizontalMainBarTab,
                    wallReinforcementExternalCoversTab
                }, "External");
            externalReinfNode.ImageResourceName =
                "pack://application:,,,/ZalvaNex.Revit.ReinforcementTools;component\\Resources\\Icon_main_bars.png";
            #endregion

            #region InternalReinforcementNode

            // Same layout as the external node, pointed at InternalLayerMainBarSettings instead of
            // ExternalLayerMainBarSettings.
            var internalVerticalMainBarTab =
                new TreeWindowTabs(Localization.GetString("labelVerticalRebar", "Vertical Rebar"),
                        "WallReinforcementInternalVerticalConfigurationTab")
                    {
                        Data = _reinfConfigVM.WallMainBars.InternalLayerMainBarSettings.VerticalBarSettings
                    }
                ;
            var internalHorizontalMainBarTab =
                new TreeWindowTabs(Localization.GetString("labelHorizontalRebar", "Horizontal Rebar"),
                        "WallReinforcementInternalHorizontalConfigurationTab")
                    {
                        Data = _reinfConfigVM.WallMainBars.InternalLayerMainBarSettings.HorizontalBarSettings
                    }
                ;
            var wallReinforcementInternalCoversTab =
                new TreeWindowTabs(Localization.GetString("labelCovers", "Covers"),
                        "WallReinforcementInternalCoversConfigurationTab")
                    {
                        Data = _reinfConfigVM.WallMainBars.InternalLayerMainBarSettings
                    }
                ;

            var internalReinfNode = new TreeViewNodeProvider(Localization.GetString("labelInternalReinforcement", "Internal reinforcement"),
                new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    internalVerticalMainBarTab,
                    internalHorizontalMainBarTab,
                    wallReinforcementInternalCoversTab
                }, "Internal");
            internalReinfNode.ImageResourceName =
                "pack://application:,,,/ZalvaNex.Revit.ReinforcementTools;component\\Resources\\Icon_main_bars_internal.png";
            #endregion

            #region OpeningReinforcementNode

            // The opening node's edge and diagonal tabs bind to the OpeningSettings of the edge
            // and diagonal bar groups.
            var opEdgeTab =
                new TreeWindowTabs(Localization.GetString("labelOpenEdgeSet", "Opening Edge Rebar"),
                    "WallReinforcementOpeningEdgeConfigurationTab")
                    {
                        Data = _reinfConfigVM.WallEdgeBars.OpeningSettings
                    }
                ;
            // Uses the key "WallReinforcementPerimeterConfigurationTab", like the perimeter edge,
            // diagonal and additional-edge tabs and the door edge and diagonal tabs. Only Data
            // tells them apart: the SideSettings of the matching settings object.
            var opDiagTab = new TreeWindowTabs(Localization.GetString("labelOpenDiagonalSet", "Opening Diagonal Rebar"),
                "WallReinforcementPerimeterConfigurationTab")
                {
                    Data = _reinfConfigVM.WallDiagBars.OpeningSettings.SideSettings
                };
            // Created without Data. Data is assigned only after the hook styles below have been
            // copied.
            var opOStirrupTab =
                new TreeWindowTabs(Localization.GetString("labelOpeningUOStirrups", "Opening U/O-Stirrups"),
                    "WallReinforcementOpeningUStirrupConfigurationTab");
            // For each of the four opening sides (bottom, top, left, right), the bar's RebarStyle
            // is copied onto its O-stirrup hook, so the hook starts with the bar's style. This is
            // a single copy made when the window model is built; this code does not carry later
            // style changes across.
            _reinfConfigVM.WallUStirrups.OpeningUStirrupSettings.BottomOpeningUStirrupSettings.OStirrupHook.RebarStyle =
                _reinfConfigVM.WallUStirrups.OpeningUStirrupSettings.BottomOpeningUStirrupSettings.RebarBar.RebarStyle;
            _reinfConfigVM.WallUStirrups.OpeningUStirrupSettings.TopOpeningUStirrupSettings.OStirrupHook.RebarStyle =
                _reinfConfigVM.WallUStirrups.OpeningUStirrupSettings.TopOpeningUStirrupSettings.RebarBar.RebarStyle;
            _reinfConfigVM.WallUStirrups.OpeningUStirrupSettings.LeftOpeningUStirrupSettings.OStirrupHook.RebarStyle =
                _reinfConfigVM.WallUStirrups.OpeningUStirrupSettings.LeftOpeningUStirrupSettings.RebarBar.RebarStyle;
            _reinfConfigVM.WallUStirrups.OpeningUStirrupSettings.RightOpeningUStirrupSettings.OStirrupHook.RebarStyle =
                _reinfConfigVM.WallUStirrups.OpeningUStirrupSettings.RightOpeningUStirrupSettings.RebarBar.RebarStyle;
            // Binds the whole WallUStirrups object, the same object the perimeter stirrup tab
            // binds. The two tabs differ only by their key string.
            opOStirrupTab.Data = _reinfConfigVM.WallUStirrups;
            var opReinfNode =
                new TreeViewNodeProvider(Localization.GetString("labelOpeningReinforcement", "Opening reinforcement"),
                    new ObservableCollectionEx<ITreeViewTabProvider> {opEdgeTab, opDiagTab, opOStirrupTab},"Opening");
            opReinfNode.ImageResourceName =
                "pack://application:,,,/ZalvaNex.Revit.ReinforcementTools;component\\Resources\\Icon_opening_bars.png";

            #endregion


            #region PerimeterReinforcementNode

            // The perimeter node has four tabs: edge, diagonal, U/O-stirrup and additional edge.
            // Three of them share the perimeter configuration key and bind to SideSettings.
            var edgeTab =
                new TreeWindowTabs(Localization.GetString("labelEdgeRebar", "Edge Rebar"),
                    "WallReinforcementPerimeterConfigurationTab")
                    {
                        Data = _reinfConfigVM.WallEdgeBars.PerimeterSettings.SideSettings
                    }
                ;
            var diagTab = new TreeWindowTabs(Localization.GetString("labelDiagonalRebar", "Diagonal Rebar"),
                "WallReinforcementPerimeterConfigurationTab")
                {
                    Data = _reinfConfigVM.WallDiagBars.PerimeterSettings.SideSettings
                }
                ;
            var perimeterUStirrupTab =
                new TreeWindowTabs(Localization.GetString("labelUOStirrups", "U/O-Stirrups"),
                    "WallReinforcementPerimeterUStirrupConfigurationTab");
            // Same one-time style copy as for the opening sides, applied to the horizontal and
            // vertical perimeter stirrups.
            _reinfConfigVM.WallUStirrups.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.OStirrupHook
                    .RebarStyle =
                _reinfConfigVM.WallUStirrups.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.RebarBar
                    .RebarStyle;
            _reinfConfigVM.WallUStirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.OStirrupHook
                    .RebarStyle =
                _reinfConfigVM.WallUStirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.RebarBar
                    .RebarStyle;
            perimeterUStirrupTab.Data = _reinfConfigVM.WallUStirrups;


            // The additional edge rebar tab binds WallEdgeBars.AdditionalSettings.SideSettings, a
            // separate settings object from the perimeter edge bars above.
            var extendTab =
                new TreeWindowTabs(Localization.GetString("labelAdditionalEdgeRebar", "Additional Edge Rebar"),
                    "WallReinforcementPerimeterConfigurationTab")
                    {
                        Data = _reinfConfigVM.WallEdgeBars.AdditionalSettings.SideSettings
                    }
                ;
            var perimeterNode = new TreeViewNodeProvider(Localization.GetString("labelPerimeterReinforcement", "Perimeter reinforcement"),
                new ObservableCollectionEx<ITreeViewTabProvider> {edgeTab, diagTab, perimeterUStirrupTab, extendTab},"Perimeter")
            {
                ImageResourceName = "pack://application:,,,/ZalvaNex.Revit.ReinforcementTools;component\\Resources\\Icon_edge_reinforcement.png"
            };
            #endregion

            #region DoorReinforcementNode

            // The door node's edge and diagonal tabs bind to the DoorSettings.SideSettings of the
            // edge and diagonal groups.
            var doorEdgeTab =
                new TreeWindowTabs(Localization.GetString("labelEdgeRebar", "Edge Rebar"),
                    "WallReinforcementPerimeterConfigurationTab")
                    {
                        Data = _reinfConfigVM.WallEdgeBars.DoorSettings.SideSettings
                    }
                ;
            var doorDiagTab = new TreeWindowTabs(Localization.GetString("labelDiagonalRebar", "Diagonal Rebar"),
                "WallReinforcementPerimeterConfigurationTab")
                {
                    Data = _reinfConfigVM.WallDiagBars.DoorSettings.SideSettings
                }
                ;
            // Unlike the opening and perimeter stirrup tabs, which receive all of WallUStirrups,
            // this tab binds the door SideSettings directly and uses the item-level key.
            var doorUStirrupTab = new TreeWindowTabs(Localization.GetString("labelUOStirrups", "U/O-Stirrups"),
                "WallReinforcementUStirrupItemConfigurationTab")
                {
                    Data = _reinfConfigVM.WallUStirrups.DoorSettings.SideSettings
                }
                ;
            // DoorCommonSettings is a separate object on the view model, not the CommonSettings
            // bound by the common node.
            var doorCommonTab = new TreeWindowTabs(Localization.GetString("labelCommonSettings", "Common settings"),
                "WallReinforcementDoorCommonTab")
                {
                        Data = _reinfConfigVM.DoorCommonSettings
                        
                }
                ;
            var doorsReinfNode = new TreeViewNodeProvider(Localization.GetString("labelDoorReinforcement", "Door reinforcement"),
                new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    doorEdgeTab,
                    doorDiagTab,
                    doorUStirrupTab,
                    doorCommonTab
                }, "Door");
            doorsReinfNode.ImageResourceName =
                "pack://application:,,,/ZalvaNex.Revit.ReinforcementTools;component\\Resources\\Icon_door_reinforcement.png";

            #endregion

            #region LConnection
            // The four corner tabs share the key "WallLConnectionTab", and each binds one corner
            // settings object. The node itself also gets Data set to the whole WallConnections
            // object.
            var lOuterTab =
                new TreeWindowTabs(Localization.GetString("labelLOuter", "L - Outer Corner"),
                    "WallLConnectionTab") { Data = _reinfConfigVM.WallConnections.LConnectionSettings.LOuter };
            var bOuterTab =
                new TreeWindowTabs(Localization.GetString("labelBOuter", "B - Outer Corner"),
                    "WallLConnectionTab") { Data = _reinfConfigVM.WallConnections.LConnectionSettings.BOuter };
            var lInnerTab =
                new TreeWindowTabs(Localization.GetString("labelLInner", "L - Inner Corner"),
                    "WallLConnectionTab") { Data = _reinfConfigVM.WallConnections.LConnectionSettings.LInner };
            var bInnerTab =
                new TreeWindowTabs(Localization.GetString("labelBInner", "B - Inner Corner"),
                    "WallLConnectionTab") { Data = _reinfConfigVM.WallConnections.LConnectionSettings.BInner };
            
            var lConnectionNode =
                new TreeViewNodeProvider(Localization.GetString("labelLConnection", "L connection"),
                    new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        lOuterTab, bOuterTab, lInnerTab , bInnerTab
                    }, "L connection")
                {
                    ImageResourceName = "pack://application:,,,/ZalvaNex.Revit.ReinforcementTools;component\\Resources\\Icon_LConnection.png",
                    Data = _reinfConfigVM.WallConnections
                };
            #endregion

            #region AdditionalReinforcementNode
            // The additional and fabric sheet nodes each hold one tab bound to SideSettings, while
            // the node's own Data is the parent settings object.
            var additionaBartTab =
                new TreeWindowTabs(Localization.GetString("labelAdditionalBar", "Additional bar"),
                    "WallAdditionalReinforcementTab")
                {
                    Data = _reinfConfigVM.WallAdditionalBars.AdditionalBarSettings.SideSettings
                };
            var additionalReinfNode =
                new TreeViewNodeProvider(Localization.GetString("labelAdditionalReinf", "Additional reinforcement"),
                    new ObservableCollectionEx<ITreeViewTabProvider> { additionaBartTab}, "Additional reinforcement")
                {
                    ImageResourceName = "pack://application:,,,/ZalvaNex.Revit.ReinforcementTools;component\\Resources\\Icon_additional_edge_reinforcement.png",
                    Data = _reinfConfigVM.WallAdditionalBars
                };
            #endregion

            #region FabricSheetReinforcementNode
            var fabricSheetTab =
                new TreeWindowTabs(Localization.GetString("labelFabricSheetArea", "Fabric Sheet Area"),
                    "WallAreaFabricSheetReinforcementTab")
                {
                    Data = _reinfConfigVM.WallFabricSheets.AreaFabricSheetSettings.SideSettings
                };
            var fabricSheetReinf =
                new TreeViewNodeProvider(Localization.GetString("labelFabricSheetReinf", "Fabric sheet reinforcement"),
                    new ObservableCollectionEx<ITreeViewTabProvider> { fabricSheetTab}, "Fabric sheet reinforcement")
                {
                    ImageResourceName = "pack://application:,,,/ZalvaNex.Revit.ReinforcementTools;component\\Resources\\Icon_fabric_area.png",
                    Data = _reinfConfigVM.WallFabricSheets
                };
            #endregion

            // The order of these Add calls is the order of the nodes in TreeNodes: common settings
            // first, fabric sheet reinforcement last.
            TreeNodes.Add(commonNode);
            TreeNodes.Add(externalReinfNode);
            TreeNodes.Add(internalReinfNode);
            TreeNodes.Add(opReinfNode);
            TreeNodes.Add(perimeterNode);
            TreeNodes.Add(doorsReinfNode);
            TreeNodes.Add(lConnectionNode);
            TreeNodes.Add(additionalReinfNode);
            TreeNodes.Add(fabricSheetReinf);

        }

        /// <summary>
        /// Keeps a CustomConfigBaseBase's Items in step with a source collection. Its
        /// CollectionChanged method has the shape of a NotifyCollectionChangedEventHandler, so it
        /// can be subscribed to that collection.
        /// </summary>
        public class ItemsForwarder
        {
            /// <summary>
            /// The object whose Items list receives the mirrored changes. It is set once in the
            /// constructor.
            /// </summary>
            private CustomConfigBaseBase _target;

            public ItemsForwarder(CustomConfigBaseBase target)
            {
                _target = target;
            }

            /// <summary>
            /// Handles only Add and Remove. Replace, Move and Reset events leave _target.Items
            /// unchanged. Removal relies on _target.Items lining up index-for-index with the source
            /// collection.
            /// </summary>
            public void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (object newItem in e.NewItems)
                    {
                        // Each new item is wrapped in a CustomItemInConfig and appended to the end
                        // of _target.Items, whatever e.NewStartingIndex is. Index alignment
                        // therefore holds only while the source also adds at its end.
                        _target.Items.Add(new CustomItemInConfig(newItem as CustomJoinItemWithType));
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (object oldItem in e.OldItems)
                    {
                        // Every removed item removes the same index, since the later entries shift
                        // down after each removal. Example: two items removed at OldStartingIndex
                        // 3 call RemoveAt(3) twice, dropping the entries that were at 3 and 4.
                        _target.Items.RemoveAt(e.OldStartingIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Flattens the object graph under propValue into ObjectProperty entries tagged with their
        /// depth. It keeps entries whose Name is one of the rebar-type holder names, then collects
        /// the distinct owners whose rebar type reports IsRebarReset. That list goes to
        /// MessageGenerator.ShowRebarsWillBeResetListWarning.
        /// </summary>
        private static void WarnAboutResetRebarTypes( object propValue)
        {
            List<ObjectProperty> collectedProperty = new List<ObjectProperty>();
            int level = 0;
            // A null root returns before anything is collected, so no warning call is made.
            if (propValue == null)
            {
                return;
            }
            // Level 0 holds every public property of the root with the value read directly; there
            // is no try/catch at this level.
            foreach (var property in propValue.GetType().GetProperties())
            {
                var propValueLocal = property.GetValue(propValue);
                collectedProperty.Add(new ObjectProperty()
                {
                    Level = level,Name = property.Name, Value = propValueLocal
                });
            }
            bool isGo = true;
            // Breadth-first expansion. Each pass asks GetChild to expand the entries one level
            // above, and the loop ends on the first pass that yields none. Example: root
            // properties at level 0, their properties at level 1, and so on until a level has only
            // values with nothing further to expand.
            while (isGo)
            {
                level++;
                // GetChild always returns a list, empty when nothing was found, so the empty list
                // is what stops the loop.
                var child = GetChild(collectedProperty, level) ?? new List<ObjectProperty>();
                if (child.Any())
                {
                    collectedProperty.AddRange(child);
                }
                else
                {
                    isGo = false;
                }
            }
            // Matches two kinds of entries. One kind is ordinary properties named RebarBar. The
            // other is collection items that GetChild records under their runtime type name, such
            // as an EdgeItemInConfigVM element of a collection.
            var rebarTypeHolders = collectedProperty.Where(x =>
                (x.Name == "RebarBar") ||
                (x.Name == "EdgeItemInConfigVM") || (x.Name == "AddEdgeItemInConfigVM") ||
                (x.Name == "ExtendEdgeItemInConfigVM") ||
                (x.Name == "DiagItemInConfigVM") ||
                (x.Name == "UStirrupItemInConfigVM") ||
                (x.Name == "FabricSheetItemInConfigVM"));
            var resetRebarOwnerList = new List<OwnerProperty>();
            var types = OptionProvider.GetRebarBarTypes();
            foreach (var item in rebarTypeHolders)
            {
                // Each matched value is read through IRebarBarType to get its Owner and its
                // IsRebarReset flag.
                var rebarBarType = item.Value as IRebarBarType;
                // Entries can refer to the same owner more than once, for example when GetChild
                // records a collection's elements once per property of the collection. The Equals
                // check keeps each owner only once in the list.
                if (!resetRebarOwnerList.Any(x => x.Equals(rebarBarType.Owner)))
                {
                    if (rebarBarType.IsRebarReset)
                    {
                        resetRebarOwnerList.Add(rebarBarType.Owner);
                    }
                }
            }
            // Called even when no owner was reset. What an empty list produces is up to
            // MessageGenerator.
            MessageGenerator.ShowRebarsWillBeResetListWarning(resetRebarOwnerList);
        }

        /// <summary>
        /// Returns the entries for the given level. Each non-null value at level - 1 becomes either
        /// its collection elements, for the typed collections listed below, or its readable public
        /// properties. Each returned entry carries the given level.
        /// </summary>
        private static List<ObjectProperty> GetChild(List<ObjectProperty> collectedProperties, int level)
        {
            int parentLevel = level - 1;
            List<ObjectProperty> tempRes = new List<ObjectProperty>();
            var collected = new List<ObjectProperty>();
            // Copy the parent entries first, so the list passed in is not enumerated while
            // anything else happens.
            collected.AddRange(collectedProperties.Where(x => x.Level == parentLevel));
            foreach (var item in collected)
            {
                // Null values have no type to reflect on and are leaves of the walk.
                if (item.Value == null)
                {
                    continue;
                }
                // props and type belong to the parent value, not to the property being visited.
                // The checks below therefore give the same answer on every pass of the inner loop.
                var props =item.Value.GetType().GetProperties();
                var type = item.Value.GetType();
                foreach (var property in props)
                {
                    // Because the test is on the parent type, a string parent has none of its
                    // properties recorded, so strings end the walk.
                    if (type.Name == typeof(string).Name)
                    {
                        continue;
                    }

                    // Any parent whose type name contains "List", such as List`1, is skipped
                    // whole. Neither its elements nor its properties are walked.
                    if (type.Name.Contains("List"))
                    {
                        continue;
                    }

                    // typeof(...).Name of a generic type omits its type arguments
                    // (ObservableCollectionEx`1), so this test matches any ObservableCollectionEx.
                    // The inner test finds the element type through the collection's properties,
                    // such as the indexer, whose type is the element type.
                    if (type.Name.Contains(typeof(ObservableCollectionEx<CustomJoinItemWithType>).Name))
                    {
                        if (props.Any(x => x.PropertyType.Name.Contains(typeof(CustomJoinItemWithType).Name)))
                        {
                            var local = item.Value as ObservableCollectionEx<CustomJoinItemWithType>;
                            // A null or empty collection records nothing for this property.
                            // Because the parent's other properties hit the same test, the whole
                            // collection adds nothing.
                            if (!(local?.Count > 0))
                            {
                                continue;
                            }

                            foreach (CustomJoinItemWithType joinItem in local)
                            {
                                // The join definition is cast to the preview view model and
                                // recorded under its runtime type name. That name is what the
                                // filter in WarnAboutResetRebarTypes matches on.
                                var vm = joinItem.JoinItemDefinition as ItemInConfigPreviewVM;
                                tempRes.Add(new ObjectProperty()
                                {
                                    Level = level, Name = vm.GetType().Name, Value = vm
                                });
                            }

                            continue;
                        }
                    }

                    // Elements of this collection are unwrapped to their JoinItemDefinition, which
                    // is recorded as is under its runtime type name without any cast.
                    if (type.Name.Contains(typeof(ObservableCollectionEx<CustomItemInConfig>).Name))
                    {
                        if (props.Any(x => x.PropertyType.Name.Contains(typeof(CustomItemInConfig).Name)))
                        {
                            var local = item.Value as ObservableCollectionEx<CustomItemInConfig>;
                            if (!(local?.Count > 0))
                            {
                                continue;
                            }

                            foreach (CustomItemInConfig joinItem in local)
                            {
                                var vm = joinItem.JoinItemDefinition;
                                tempRes.Add(new ObjectProperty()
                                {
                                    Level = level, Name = vm.GetType().Name, Value = vm
                                });
                            }

                            continue;
                        }
                    }

                    // Fabric sheet items are recorded themselves, so the name
                    // FabricSheetItemInConfigVM can match the filter in WarnAboutResetRebarTypes
                    // directly.
                    if (type.Name.Contains(typeof(ObservableCollectionEx<FabricSheetItemInConfigVM>).Name))
                    {
                        if (props.Any(x => x.PropertyType.Name.Contains(typeof(FabricSheetItemInConfigVM).Name)))
                        {
                            var local = item.Value as ObservableCollectionEx<FabricSheetItemInConfigVM>;
                            if (!(local?.Count > 0))
                            {
                                continue;
                            }

                            foreach (FabricSheetItemInConfigVM vm in local)
                            {
                                tempRes.Add(new ObjectProperty()
                                {
                                    Level = level, Name = vm.GetType().Name, Value = vm
                                });
                            }

                            continue;
                        }
                    }

                    // AdditionalBarItemInConfigVM is not among the filter names. Its elements
                    // reach the filter through their own properties, such as RebarBar, on the next
                    // level.
                    if (type.Name.Contains(typeof(ObservableCollectionEx<AdditionalBarItemInConfigVM>).Name))
                    {
                        if (props.Any(x => x.PropertyType.Name.Contains(typeof(AdditionalBarItemInConfigVM).Name)))
                        {
                            var local = item.Value as ObservableCollectionEx<AdditionalBarItemInConfigVM>;
                            if (!(local?.Count > 0))
                            {
                                continue;
                            }

                            foreach (AdditionalBarItemInConfigVM vm in local)
                            {
                                tempRes.Add(new ObjectProperty()
                                {
                                    Level = level, Name = vm.GetType().Name, Value = vm
                                });
                            }

                            continue;
                        }
                    }

                    // L connection items are handled the same way as additional bar items:
                    // recorded here and matched through their properties a level deeper.
                    if (type.Name.Contains(typeof(ObservableCollectionEx<LConnectionItemInConfigVM>).Name))
                    {
                        if (props.Any(x => x.PropertyType.Name.Contains(typeof(LConnectionItemInConfigVM).Name)))
                        {
                            var local = item.Value as ObservableCollectionEx<LConnectionItemInConfigVM>;
                            if (!(local?.Count > 0))
                            {
                                continue;
                            }

                            foreach (LConnectionItemInConfigVM vm in local)
                            {
                                tempRes.Add(new ObjectProperty()
                                {
                                    Level = level, Name = vm.GetType().Name, Value = vm
                                });
                            }

                            continue;
                        }
                    }

                    // Diagonal items are recorded under their type name, which the filter lists as
                    // DiagItemInConfigVM.
                    if (type.Name.Contains(typeof(ObservableCollectionEx<DiagItemInConfigVM>).Name))
                    {
                        if (props.Any(x => x.PropertyType.Name.Contains(typeof(DiagItemInConfigVM).Name)))
                        {
                            var local = item.Value as ObservableCollectionEx<DiagItemInConfigVM>;
                            if (!(local?.Count > 0))
                            {
                                continue;
                            }

                            foreach (DiagItemInConfigVM vm in local)
                            {
                                tempRes.Add(new ObjectProperty()
                                {
                                    Level = level, Name = vm.GetType().Name, Value = vm
                                });
                            }

                            continue;
                        }
                    }

                    // This check must stay ahead of the EdgeItemInConfigVM check. The element type
                    // name "AddEdgeItemInConfigVM" also contains "EdgeItemInConfigVM", so the
                    // later branch would otherwise take these collections too.
                    if (type.Name.Contains(typeof(ObservableCollectionEx<AddEdgeItemInConfigVM>).Name))
                    {
                        if (props.Any(x => x.PropertyType.Name.Contains(typeof(AddEdgeItemInConfigVM).Name)))
                        {
                            var local = item.Value as ObservableCollectionEx<AddEdgeItemInConfigVM>;
                            if (!(local?.Count > 0))
                            {
                                continue;
                            }

                            foreach (AddEdgeItemInConfigVM vm in local)
                            {
                                tempRes.Add(new ObjectProperty()
                                {
                                    Level = level, Name = vm.GetType().Name, Value = vm
                                });
                            }

                            continue;
                        }
                    }

                    // Also placed before the plain edge branch, for the same substring reason as
                    // the additional edge items.
                    if (type.Name.Contains(typeof(ObservableCollectionEx<ExtendEdgeItemInConfigVM>).Name))
                    {
                        if (props.Any(x => x.PropertyType.Name.Contains(typeof(ExtendEdgeItemInConfigVM).Name)))
                        {
                            var local = item.Value as ObservableCollectionEx<ExtendEdgeItemInConfigVM>;
                            if (!(local?.Count > 0))
                            {
                                continue;
                            }

                            foreach (ExtendEdgeItemInConfigVM vm in local)
                            {
                                tempRes.Add(new ObjectProperty()
                                {
                                    Level = level, Name = vm.GetType().Name, Value = vm
                                });
                            }

                            continue;
                        }
                    }

                    // Reached only by collections whose element type was not claimed by the
                    // add-edge or extend-edge branches above.
                    if (type.Name.Contains(typeof(ObservableCollectionEx<EdgeItemInConfigVM>).Name))
                    {
                        if (props.Any(x => x.PropertyType.Name.Contains(typeof(EdgeItemInConfigVM).Name)))
                        {
                            var local = item.Value as ObservableCollectionEx<EdgeItemInConfigVM>;
                            if (!(local?.Count > 0))
                            {
                                continue;
                            }

                            foreach (EdgeItemInConfigVM vm in local)
                            {
                                tempRes.Add(new ObjectProperty()
                                {
                                    Level = level, Name = vm.GetType().Name, Value = vm
                                });
                            }

                            continue;
                        }
                    }

                    // U-stirrup items are the last typed collection; any other value falls through
                    // to the plain property read below.
                    if (type.Name.Contains(typeof(ObservableCollectionEx<UStirrupItemInConfigVM>).Name))
                    {
                        if (props.Any(x => x.PropertyType.Name.Contains(typeof(UStirrupItemInConfigVM).Name)))
                        {
                            var local = item.Value as ObservableCollectionEx<UStirrupItemInConfigVM>;
                            if (!(local?.Count > 0))
                            {
                                continue;
                            }

                            foreach (UStirrupItemInConfigVM vm in local)
                            {
                                tempRes.Add(new ObjectProperty()
                                {
                                    Level = level, Name = vm.GetType().Name, Value = vm
                                });
                            }

                            continue;
                        }
                    }

                    object propVal;
                    // Indexers such as a collection's Item throw when read without an index, as
                    // can any getter. The catch skips those properties instead of ending the walk.
                    try
                    {
                        propVal = property.GetValue(item.Value);
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    // Properties whose name contains "Title" are read but not recorded, so they
                    // and everything under them stay out of the walk.
                    if (property.Name.Contains("Title"))
                    {
                        continue;
                    }

                    // Recorded under the property's own name. Value-type and object values alike
                    // become parents on the next pass.
                    tempRes.Add(new ObjectProperty()
                    {
                        Level = level, Name = property.Name, Value = propVal
                    });
                }
            }

            // An empty result here is what ends the loop in WarnAboutResetRebarTypes.
            return tempRes;
        }
    }
}
