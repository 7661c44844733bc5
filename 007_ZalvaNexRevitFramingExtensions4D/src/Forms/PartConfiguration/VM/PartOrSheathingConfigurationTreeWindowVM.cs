/*
 * Builds the tree of configuration nodes, each holding a list of tabs, that a tree-based window
 * shows for either a part configuration or a sheathing configuration. The constructor stores the
 * configuration object and subscribes to its change notifications when it raises them. It then
 * calls InitTabs, which tests the object's runtime type and fills the inherited TreeNodes
 * collection through one of two builder methods. Every node and tab gets its Data pointed at a
 * sub-object of that same configuration, so edits made through any tab land in one shared object.
 * Whenever the configuration reports a change, SettingsChangeed asks each tab that exposes
 * RefreshTabImages to redraw from it, with icon folders chosen by frame type and steel tool.
 */
namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM {
    /// <summary>
    /// View model for Part or sheathing configuration window
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PartOrSheathingConfigurationTreeWindowVM<T> : ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeWindowVM where T : class, ZalvaNex.Repository.Configuration.IXmlConfiguration, ZalvaNex.Repository.Configuration.IXmlConfigurationWithPersistance<T>, new()
    {
        /// <summary>
        /// Document
        /// </summary>
        private WPF_DOC_HACk _RDOC;

        /// <summary>
        /// Revit Document
        /// </summary>
        public WPF_DOC_HACk RDOC
        {
            // RDOC only passes the field through and raises no change notification, so a binding
            // to it does not pick up a later assignment on its own.
            get { return _RDOC; }
            set { _RDOC = value; }
        }

        /// <summary>
        /// Current sheathing configuration
        /// </summary>
        public T SAS
        {
            // SAS returns the same object the tabs were built from. Assigning a new value only
            // changes the reference that SettingsChangeed passes on. It does not rebuild
            // TreeNodes, re-point any tab's Data or move the PropertyChanged subscription, which
            // stays on the object given to the constructor.
            get { return _sas; }
            set { _sas = value; }
        }

        /// <summary>
        /// Current sheathing configuration
        /// </summary>
        private T _sas = new T();

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="sas"></param>
        public PartOrSheathingConfigurationTreeWindowVM(T sas = null)
        {
            // The argument replaces whatever the field held, so calling with no argument leaves
            // _sas null. In that case no handler is attached, neither builder runs in InitTabs,
            // the refresh call finds no nodes and the tree stays empty.
            _sas = sas;

            // The as-cast lets configurations that do not implement INotifyPropertyChanged still
            // be shown. Such configurations get only the single image refresh done at the end of
            // InitTabs.
            var inotify = _sas as System.ComponentModel.INotifyPropertyChanged;
            if (inotify != null)
            {
                // This subscription keeps tab images in step with edits, since every
                // PropertyChanged from the configuration runs SettingsChangeed. It is not removed
                // anywhere here, so the configuration holds a reference to this view model for as
                // long as it lives.
                inotify.PropertyChanged += SettingsChangeed;
            }

            // InitTabs must run after _sas is assigned. Its closing refresh reads SAS, which
            // returns this same field.
            InitTabs();
        }

        /// <summary>
        /// Set path for image tree path
        /// </summary>
        private string TreeImagesBasePathPartConf
        {
            // Picks the part tree-icon folder from two switches: whether the host frame type is
            // anything other than Wall, and whether the steel tool is active. For example, a floor
            // host with the steel tool gives the ImagesFloorMetal folder, while a wall host
            // without it gives the plain Images folder. Every returned path ends in a backslash,
            // so callers append a file name directly.
            get
            {
                // Any frame type other than Wall takes this branch, whose folders carry Floor in
                // their name. A frame type added to the enum later would therefore get those icons
                // too.
                if (GLOBAL_STATE.FRAME_HOST_TYPE != CORE.GenericJsonRepository.Models.Enums.FrameTypeEnum.Wall)
                {
                    // IsSteelTool is evaluated on each read of the property, so each node built in
                    // InitTabs uses the global state current at that moment.
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorMetal\\Tree\\";
                    }

                    return "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorWood\\Tree\\";
                }

                // Reached only for Wall hosts; here the steel variant uses the ImagesM folder.
                if (GLOBAL_STATE.IsSteelTool())
                {
                    return "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesM\\Tree\\";
                }

                // A wall host without the steel tool falls through to the default part icon
                // folder.
                return "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tree\\";
            }
        }

        /// <summary>
        /// Set path for image tree path
        /// </summary>
        private string TreeImagesBasePathSheathingConf
        {
            // Makes the same four-way choice as TreeImagesBasePathPartConf, but the folders sit
            // directly under Resources rather than under its NonSheathingParts subfolder.
            // Sheathing and part trees therefore draw from separate icon sets that use the same
            // file names.
            get
            {
                if (GLOBAL_STATE.FRAME_HOST_TYPE != CORE.GenericJsonRepository.Models.Enums.FrameTypeEnum.Wall)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorMetal\\Tree\\";
                    }

                    return "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorWood\\Tree\\";
                }

                if (GLOBAL_STATE.IsSteelTool())
                {
                    return "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesM\\Tree\\";
                }

                return "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tree\\";
            }
        }

        /// <summary>
        /// init Tabs according to Type of sas model
        /// </summary>
        private void InitTabs()
        {
            // Groups start visible, and only the combination checked below hides them.
            var visible = true;
            try
            {
                // Hidden only when the host is not a wall and OPEN_ALL_TREE is false. For example,
                // a floor host with OPEN_ALL_TREE false gives visible = false, while a wall host
                // gives true whatever the setting. The builders apply this flag to the L, V and T
                // connection groups and to the start/end free-end tabs only.
                if (GLOBAL_STATE.FRAME_HOST_TYPE != CORE.GenericJsonRepository.Models.Enums.FrameTypeEnum.Wall && GLOBAL_SETTINGS.OPEN_ALL_TREE == false)
                {
                    visible = false;
                }

                // The two type tests are independent ifs on the runtime type of _sas. A
                // configuration of neither type adds no nodes but still reaches the refresh call
                // below.
                if (_sas is PartConfigurationVM part)
                {
                    InitTabsPartConfiguration(part, visible);
                }

                if (_sas is SheathingConfigurationVM sheathing)
                {
                    InitTabsSheathingConfiguration(sheathing, visible);
                }

                // Runs the handler once with null sender and arguments so the freshly built tabs
                // get their images. The handler reads neither argument, so nulls are harmless.
                SettingsChangeed(null, null);
            }
            catch (System.Exception e)
            {
                // An exception from building the tree is logged and goes no further, so the
                // constructor completes normally. The nodes added before the failure remain in
                // TreeNodes.
                ZalvaNex.Utilities.ErrorLogUtils.ErrorLogger.LogError(e);
            }
        }

        /// <summary>
        /// Init tabs for partConfiguration
        /// </summary>
        /// <param name="sas"></param>
        /// <param name="isVisibleTreeOrTab"></param>
        private void InitTabsPartConfiguration(PartConfigurationVM sas, bool isVisibleTreeOrTab)
        {
            // Appends ten nodes in a fixed order: dimensions, layout, division profile, mark,
            // opening, L connection, V connection, free end, T connection and CNC nailing.
            // InitDisplayAttributes runs on the whole configuration before any tab is bound to its
            // sub-objects.
            sas.InitDisplayAttributes();
            // Most part tabs use the generic provider, constructed from a localized caption and a
            // pack URI folder placed between two key strings. Its tab image folder is fixed under
            // NonSheathingParts\Images, unlike the tree icons, which vary with frame type and
            // steel tool.
            var SheatingDimensionsTabSingleLayer = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "SheathingDimensionsTree_Tab1",
                Ac.Mui.Localization.GetString("globalCaptionPartDimensions"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\SheatingDimensions\\",
                "SheathingDimensionsTree_Tab1");
            // The tab and its group node share the same SheatingDimensionSettings object, so an
            // edit through either is seen by the other.
            SheatingDimensionsTabSingleLayer.Data = sas.SheatingDimensionSettings;

            string groupName = Ac.Mui.Localization.GetString("globalCaptionPartDimensions");
            var tabsSheathingDimensions = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { SheatingDimensionsTabSingleLayer };
            var sheathingDimensionsTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsSheathingDimensions, "SheatingDimensions");
            // The icon path is the folder from TreeImagesBasePathPartConf plus a file name. Any of
            // the four folders can be chosen, so the file has to exist in each of them for the
            // icon to resolve in every frame and tool combination.
            sheathingDimensionsTabGroup.ImageResourceName = TreeImagesBasePathPartConf + "SheathingDimensionsTree.png";
            sheathingDimensionsTabGroup.Data = sas.SheatingDimensionSettings;
            TreeNodes.Add(sheathingDimensionsTabGroup);

            //tabs for layout
            var layoutTabSingleLayer = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "SheathingLayoutTabSingleLayer",
                ZalvaNex.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionPartLayout", ""),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\SheathingLayout\\",
                "Sheathing_LayoutTree_Tab1");
            layoutTabSingleLayer.Data = sas.SheatingLayoutSettings;

            //tabs for layout
            var split = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared.SplitSettingsTabProvider();
            // SplitS is created here when missing, so the split tab is never bound to settings
            // whose SplitS is null. The new object is written into the configuration itself, so
            // opening the window changes a configuration that had no split settings. A null
            // SplitSettings would throw instead, and the catch in InitTabs would leave only the
            // dimensions node in the tree.
            if (sas.SplitSettings.SplitS == null)
            {
                sas.SplitSettings.SplitS = new ZalvaNex.SplitExtentions.SplitSettings();
            }
            split.Data = sas.SplitSettings;

            groupName = Ac.Mui.Localization.GetString("globalCaptionPartLayout");
            var tabsLayoutSingleLayerGroup1 = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { layoutTabSingleLayer, split };
            // The layout node holds two tabs, the layout tab followed by the split tab.
            var layoutTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsLayoutSingleLayerGroup1, "SheathingLayout");
            layoutTabGroup.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
            // The node's Data is the layout settings, although its second tab edits SplitSettings.
            layoutTabGroup.Data = sas.SheatingLayoutSettings;
            TreeNodes.Add(layoutTabGroup);

            //tabs for layout
            var divisionProfileTabSingleLayer = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "DivisionProfileSingleLayerTab",
                ZalvaNex.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionPartLayout", ""),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\SheathingLayout\\",
                "Sheathing_LayoutTree_Tab1");
            // This tab binds to the same SheatingLayoutSettings object as the layout tab, with the
            // same caption key, image folder and image key. The layout and division-profile groups
            // therefore edit one set of layout values.
            divisionProfileTabSingleLayer.Data = sas.SheatingLayoutSettings;

            groupName = Ac.Mui.Localization.GetString("globalCaptionDivisionProfile");
            var tabsDivisionProfileGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { divisionProfileTabSingleLayer };
            var divisionProfileTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsDivisionProfileGroup, "DivisionProfile");
            // The division-profile, mark and CNC groups all reuse SheathingLayoutTree.png as their
            // tree icon.
            divisionProfileTabGroup.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
            divisionProfileTabGroup.Data = sas.SheatingLayoutSettings;
            TreeNodes.Add(divisionProfileTabGroup);


            //tabs for mark
            var markTabSingleLayer = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "SheatingMarkTabSingleLayer",
                ZalvaNex.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionSheathingMark", ""),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\Mark\\",
                "Sheathing_MarkTree_Tab1");
            markTabSingleLayer.Data = sas.SheatingMarkSettings;

            groupName = Ac.Mui.Localization.GetString("globalCaptionSheathingMark");
            var tabsLayoutSingleLayerGroup3 = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { markTabSingleLayer };
            //add tab group to tree node
            var markTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsLayoutSingleLayerGroup3, "SheathingMark");
            markTabGroup.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
            // Both the mark tab and the mark node point at SheatingMarkSettings.
            markTabGroup.Data = sas.SheatingMarkSettings;
            TreeNodes.Add(markTabGroup);


            //tabs for additionalOppeningsOffsets
            var additionalOpeningOffsetTabSingleLayer = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "AdditionalOpeningOffsetTabTabSingleLayer",
                ZalvaNex.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionOpening", ""),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\Opening\\",
                "Sheathing_OpeningTree_Tab1");
            additionalOpeningOffsetTabSingleLayer.Data = sas.AdditionalOpeningOffsets;

            groupName = Ac.Mui.Localization.GetString("globalCaptionOpening");
            var tabsAdditionalOppeningsOffsetsGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { additionalOpeningOffsetTabSingleLayer };
            //add tab group to tree node
            var openingOffsetTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsAdditionalOppeningsOffsetsGroup, "Opening");
            // The opening group has its own icon, OpeningTree.png, and both the tab and the node
            // point at AdditionalOpeningOffsets.
            openingOffsetTabGroup.ImageResourceName = TreeImagesBasePathPartConf + "OpeningTree.png";
            openingOffsetTabGroup.Data = sas.AdditionalOpeningOffsets;
            TreeNodes.Add(openingOffsetTabGroup);



            //tabs for LConnectionSettings
            var lOuterCornerTab = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSettingsTabSingleLayer",
                Ac.Mui.Localization.GetString("globalCaptionOuterCorner"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\L\\Outer-Corner-Inner-Sheating\\",
                "LConnectionTree_Tab1");
            // The L tabs bind to the OuterCorner and InnerCorner halves of LConnectionSettings,
            // while the node below gets the whole LConnectionSettings object.
            lOuterCornerTab.Data = sas.LConnectionSettings.OuterCorner;

            var lInnerCornerTab = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSettingsTabSingleLayer",
                Ac.Mui.Localization.GetString("globalCaptionInnerInnerCorner"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\L\\Inner-Corner-Inner-Sheating\\",
                "LConnectionTree_Tab2");
            lInnerCornerTab.Data = sas.LConnectionSettings.InnerCorner;

            groupName = Ac.Mui.Localization.GetString("globalCaptionLConnection");
            // The inner-corner tab is listed before the outer one, the reverse of the order in
            // which they are created, so it comes first within the group.
            var tabsLConnectionSingleLayerGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { lInnerCornerTab, lOuterCornerTab };
            //add tab group to tree node
            var LConnectionTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsLConnectionSingleLayerGroup, "LOutterCornerInner");
            LConnectionTabGroup.ImageResourceName = TreeImagesBasePathPartConf + "LConnectionTree.png";
            LConnectionTabGroup.Data = sas.LConnectionSettings;
            // Only the L, V and T connection nodes receive the visibility computed in InitTabs.
            // The other nodes are not assigned IsVisible in this method.
            LConnectionTabGroup.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(LConnectionTabGroup);



            //tabs for VConnectionSettings
            var vOuterCornerTab = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSettingsTabSingleLayer",
                Ac.Mui.Localization.GetString("globalCaptionOuterCorner"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\V\\Outer-Corner-Inner-Sheating\\",
                "LConnectionTree_Tab1");
            // The V tabs mirror the L ones but take their images from the V folders. They keep the
            // LConnectionTree tab image keys.
            vOuterCornerTab.Data = sas.VConnectionSettings.OuterCorner;

            var vInnerCornerTab = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSettingsTabSingleLayer",
                Ac.Mui.Localization.GetString("globalCaptionInnerInnerCorner"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\V\\Inner-Corner-Inner-Sheating\\",
                "LConnectionTree_Tab2");
            vInnerCornerTab.Data = sas.VConnectionSettings.InnerCorner;

            groupName = Ac.Mui.Localization.GetString("globalCaptionVConnectionTree");
            var tabsVConnectionSingleLayerGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { vInnerCornerTab, vOuterCornerTab };
            //add tab group to tree node
            var VConnectionTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsVConnectionSingleLayerGroup, "LOutterCornerInner");
            // Node keys are not unique across the tree: the L and V connection groups both pass
            // LOutterCornerInner.
            VConnectionTabGroup.ImageResourceName = TreeImagesBasePathPartConf + "VConnectionTree.png";
            VConnectionTabGroup.Data = sas.VConnectionSettings;
            VConnectionTabGroup.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(VConnectionTabGroup);


            ////tabs for FreeEndConnectionSettings 
            var StartEndConnectionTabSingleLayer = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSettingsTabSingleLayer",
                Ac.Mui.Localization.GetString("globalCaptionStartEndConnection"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\EndConnection\\Start-End-Connection-Inner\\",
                "EndConnectionTree_Tab1");
            StartEndConnectionTabSingleLayer.Data = sas.FreeEndConnectionSettings.StartEndConnectionSheatingSettings;
            // Within the free-end group, only this start/end tab takes the visibility flag. The
            // two free-end tabs and the node itself keep whatever visibility they were constructed
            // with.
            StartEndConnectionTabSingleLayer.IsVisible = isVisibleTreeOrTab;

            var FreeEndConnectionTabSingleLayer = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSingleSettingsTabSingleLayer",
                ZalvaNex.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionFreeEndStart", ""),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\EndConnection\\Free-End-Outer-Inner\\",
                "EndConnectionTree_Tab3");
            // The free-end start and end tabs each edit their own settings object under
            // FreeEndConnectionSettings, and the node below holds the parent object.
            FreeEndConnectionTabSingleLayer.Data = sas.FreeEndConnectionSettings.FreeEndConnectionSheatingSettings;

            var FreeEndEndConnectionTabSingleLayer = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSingleSettingsTabSingleLayer",
                Ac.Mui.Localization.GetString("globalCaptionFreeEndEnd"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\EndConnection\\Free-End-End-Outer-Inner\\",
                "EndConnectionTree_Tab4");
            FreeEndEndConnectionTabSingleLayer.Data = sas.FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings;

            groupName = Ac.Mui.Localization.GetString("globalCaptionFreeEndConnection");
            var tabsFreeEndConnectionSingleLayerGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { StartEndConnectionTabSingleLayer, FreeEndConnectionTabSingleLayer, FreeEndEndConnectionTabSingleLayer };
            //add tab group to tree node
            var FreeEndConnectionTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsFreeEndConnectionSingleLayerGroup, "FConnection");
            FreeEndConnectionTabGroup.ImageResourceName = TreeImagesBasePathPartConf + "EndConnectionTree.png";
            FreeEndConnectionTabGroup.Data = sas.FreeEndConnectionSettings;
            TreeNodes.Add(FreeEndConnectionTabGroup);



            // TConnection
            //tabs for TConnectionSettings
            var tConnectionTabSingleLayer = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSettingsTabSingleLayer",
                Ac.Mui.Localization.GetString("globalCaptionTConnection"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\T\\",
                "TConnectionTree_Tab1");
            // In the part tree the T tab binds to the whole TConnectionSettings object, whereas
            // the sheathing tree binds its T tab to TConnectionSettings.Settings.
            tConnectionTabSingleLayer.Data = sas.TConnectionSettings;

            groupName = Ac.Mui.Localization.GetString("globalCaptionTConnection");
            var tabsTConnectionSingleLayerGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { tConnectionTabSingleLayer };
            //add tab group to tree node
            var TConnectionTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsTConnectionSingleLayerGroup, "TConnection");
            TConnectionTabGroup.ImageResourceName = TreeImagesBasePathPartConf + "TConnectionTree.png";
            TConnectionTabGroup.Data = sas.TConnectionSettings;
            TConnectionTabGroup.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(TConnectionTabGroup);


            //tabs for CncNailingSettings
            var cncNailingTabSingleLayer = new
                ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc.CncNailingTab();
            // The CNC tab is a dedicated type, so its caption is set through DisplayName rather
            // than a constructor argument.
            cncNailingTabSingleLayer.DisplayName = Ac.Mui.Localization.GetString("globalCaptionPartCncNailing");
            cncNailingTabSingleLayer.Data = sas.CncNailingSettings;

            groupName = Ac.Mui.Localization.GetString("globalCaptionPartCncNailing");
            var tabsCncNailingConnectionSingleLayerGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { cncNailingTabSingleLayer };
            //add tab group to tree node
            var CncNailingTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsCncNailingConnectionSingleLayerGroup, "SheathingCncNailing");
            CncNailingTabGroup.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
            // The CNC node's Data is the layout settings, while its tab edits CncNailingSettings.
            CncNailingTabGroup.Data = sas.SheatingLayoutSettings;
            // CNC visibility follows OPEN_ALL_TREE alone and ignores the host type. With the
            // setting off, the CNC group is hidden even for walls; with it on, the group is shown
            // for floors as well.
            CncNailingTabGroup.IsVisible = GLOBAL_SETTINGS.OPEN_ALL_TREE;
            TreeNodes.Add(CncNailingTabGroup);
        }

        /// <summary>
        /// Init tabs for sheathing Configuration
        /// </summary>
        /// <param name="sas">sheathing config</param>
        /// <param name="isVisibleTreeOrTab"></param>
        private void InitTabsSheathingConfiguration(SheathingConfigurationVM sas, bool isVisibleTreeOrTab)
        {
            // Builds the same ten nodes in the same order as the part tree, but most groups hold
            // separate inner and outer tabs, each bound to its own side's object. Display
            // attributes are initialised per sub-object before any binding. Dimensions, L and V
            // get explicit flags (false, false, true), and the rest take the default.
            sas.SheatingDimensionSettings.InitDisplayAttributes(false);
            sas.LConnectionSettings.InitDisplayAttributes(false);
            sas.VConnectionSettings.InitDisplayAttributes(true);
            sas.TConnectionSettings.InitDisplayAttributes();
            sas.FreeEndConnectionSettings.InitDisplayAttributes();
            sas.SheatingLayoutSettings.InitDisplayAttributes();
            sas.SheatingMarkSettings.InitDisplayAttributes();
            sas.AdditionalOpeningOffsets.InitDisplayAttributes();

            //tabs for sheathing dimensions
            var sheathingDimensionsTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.SheatingDimensionsTabProvider();
            // Most sheathing tabs are dedicated provider types that carry their own caption and
            // images, so only Data is set here.
            sheathingDimensionsTab.Data = sas.SheatingDimensionSettings;

            string groupName = Ac.Mui.Localization.GetString("globalCaptionSheatingDimensions");
            var tabsSheathingDimensions = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { sheathingDimensionsTab };
            var sheathingDimensionsTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsSheathingDimensions, "SheatingDimensions");
            // The sheathing icons come from TreeImagesBasePathSheathingConf, so they switch
            // folders with frame type and steel tool just as the part icons do.
            sheathingDimensionsTabGroup.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingDimensionsTree.png";
            sheathingDimensionsTabGroup.Data = sas.SheatingDimensionSettings;
            TreeNodes.Add(sheathingDimensionsTabGroup);


            //tabs for layout
            var layoutTabInner = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout.SheatingLayoutInnerTabProvider();
            // The layout and division-profile tabs share objects: the inner layout and inner
            // division-profile tabs both edit InnerSheathing, and the two outer tabs both edit
            // OuterSheathing.
            layoutTabInner.Data = sas.SheatingLayoutSettings.InnerSheathing;

            //tabs for layout
            var layoutTabOuter = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout.SheatingLayoutOuterTabProvider();
            layoutTabOuter.Data = sas.SheatingLayoutSettings.OuterSheathing;

            //tabs for layout
            var divisionProfileIner = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout.DivisionProfileInnerTabProvider();
            divisionProfileIner.Data = sas.SheatingLayoutSettings.InnerSheathing;

            //tabs for layout
            var divisionProfileOuter = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout.DivisionProfileOuterTabProvider();
            divisionProfileOuter.Data = sas.SheatingLayoutSettings.OuterSheathing;


            groupName = Ac.Mui.Localization.GetString("globalCaptionSheathingLayout");
            var tabsSheathingLayout = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { layoutTabInner, layoutTabOuter };
            var sheathingLayoutstabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsSheathingLayout, "SheathingLayout");
            sheathingLayoutstabGroup.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
            sheathingLayoutstabGroup.Data = sas.SheatingLayoutSettings;
            TreeNodes.Add(sheathingLayoutstabGroup);


            //tabs for profile layout
            groupName = Ac.Mui.Localization.GetString("globalCaptionDivisionProfile");
            var tabsDivisionProfile = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { divisionProfileIner, divisionProfileOuter };
            var divisionProfileTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsDivisionProfile, "DivisionProfile");
            divisionProfileTabGroup.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
            // The division-profile node points at the same SheatingLayoutSettings as the layout
            // node, so the two groups edit one set of values.
            divisionProfileTabGroup.Data = sas.SheatingLayoutSettings;
            TreeNodes.Add(divisionProfileTabGroup);


            // mark tabs
            var markTabInner = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout.SheatingMarkInnerTabProvider();
            // The mark and opening groups follow the same split, with each tab bound to one side's
            // object and the node holding the parent.
            markTabInner.Data = sas.SheatingMarkSettings.InnerSheathing;

            var markTabOuter = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout.SheatingMarkOuterTabProvider();
            markTabOuter.Data = sas.SheatingMarkSettings.OuterSheathing;

            groupName = Ac.Mui.Localization.GetString("globalCaptionSheathingMark");
            var sheathingMarkTabs = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { markTabInner, markTabOuter };
            var sheathingMarkTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, sheathingMarkTabs, "SheathingMark");
            sheathingMarkTabGroup.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
            sheathingMarkTabGroup.Data = sas.SheatingMarkSettings;
            TreeNodes.Add(sheathingMarkTabGroup);


            // openingOffset tabs
            var openingOffsetInner = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout.AdditionalOpeningOffsetInnerTabProvider();
            openingOffsetInner.Data = sas.AdditionalOpeningOffsets.InnerSheathing;

            var openingOffsetOutter = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout.AdditionalOpeningOffsetOutterTabProvider();
            openingOffsetOutter.Data = sas.AdditionalOpeningOffsets.OuterSheathing;

            groupName = Ac.Mui.Localization.GetString("globalCaptionOpening");
            var openingOffsetTabs = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { openingOffsetInner, openingOffsetOutter };
            //add tab group to tree node
            var openingOffsetTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, openingOffsetTabs, "Opening");
            openingOffsetTabGroup.ImageResourceName = TreeImagesBasePathSheathingConf + "OpeningTree.png";
            openingOffsetTabGroup.Data = sas.AdditionalOpeningOffsets;
            TreeNodes.Add(openingOffsetTabGroup);



            //tabs for LConnectionSettings
            var lOuterCornerInnerTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L.LOutterCornerInnerTabProvider();
            // The L connection group has four tabs, one for each combination of corner (outer or
            // inner) and sheathing side (inner or outer). Each tab is bound to its own settings
            // object.
            lOuterCornerInnerTab.Data = sas.LConnectionSettings.OuterCornerInnerSheatingSettings;

            var lOuterCornerOuterTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L.LOuterCornerOuterTabProvider();
            lOuterCornerOuterTab.Data = sas.LConnectionSettings.OuterCornerOuterSheatingSettings;

            var lInnerCornerOuterTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L.LInnerCornerOuterTabProvider();
            lInnerCornerOuterTab.Data = sas.LConnectionSettings.InnerCornerOuterSheatingSettings;

            var lInnerCornerInnerTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L.LInnerCornerInnerTabProvider();
            lInnerCornerInnerTab.Data = sas.LConnectionSettings.InnerCornerInnerSheatingSettings;

            //tabs for TConnectionSettings
            var tConnectionTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.ConnectionTabProvider();
            // The T tab is created here but is only placed in the tree after the free-end group.
            // It binds to TConnectionSettings.Settings, while the T node gets the whole
            // TConnectionSettings object.
            tConnectionTab.Data = sas.TConnectionSettings.Settings;

            groupName = Ac.Mui.Localization.GetString("globalCaptionLConnection");
            var sheathingLConnectionTabss = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { lOuterCornerInnerTab, lInnerCornerInnerTab, lOuterCornerOuterTab, lInnerCornerOuterTab };
            //add tab group to tree node
            var sheathingLConnectionTabsGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, sheathingLConnectionTabss, "LOutterCornerInner");
            sheathingLConnectionTabsGroup.ImageResourceName = TreeImagesBasePathSheathingConf + "LConnectionTree.png";
            sheathingLConnectionTabsGroup.Data = sas.LConnectionSettings;
            sheathingLConnectionTabsGroup.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(sheathingLConnectionTabsGroup);


            //tabs for VConnectionSettings
            var vOuterCornerInnerTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSettingsTab",
                Ac.Mui.Localization.GetString("globalCaptionOuterInnerSheating"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Outer-Corner-Inner-Sheating\\",
                "LConnectionTree_Tab1");
            vOuterCornerInnerTab.Data = sas.VConnectionSettings.OuterCornerInnerSheatingSettings;

            var vOuterCornerOuterTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSettingsTab",
                Ac.Mui.Localization.GetString("globalCaptionOuterOutterSheating"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Outer-Corner-Outer-Sheating\\",
                "LConnectionTree_Tab3");
            vOuterCornerOuterTab.Data = sas.VConnectionSettings.OuterCornerOuterSheatingSettings;

            var vInnerCornerOuterTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSettingsTab",
                Ac.Mui.Localization.GetString("globalCaptionInnerOuterSheating"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Inner-Corner-Outer-Sheating\\",
                "LConnectionTree_Tab4");
            vInnerCornerOuterTab.Data = sas.VConnectionSettings.InnerCornerOuterSheatingSettings;

            var vInnerCornerInnerTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.GenericMouseMoveChangeImageTabProviderBase(
                "PartConnectionSettingsTab",
                Ac.Mui.Localization.GetString("globalCaptionInnerInnerSheating"),
                "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Inner-Corner-Inner-Sheating\\",
                "LConnectionTree_Tab2");
            vInnerCornerInnerTab.Data = sas.VConnectionSettings.InnerCornerInnerSheatingSettings;

            groupName = Ac.Mui.Localization.GetString("globalCaptionVConnectionTree");
            var VConnectionSingleLayerGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { vOuterCornerInnerTab, vInnerCornerInnerTab, vOuterCornerOuterTab, vInnerCornerOuterTab };
            //add tab group to tree node
            var VConnectionTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, VConnectionSingleLayerGroup, "LOutterCornerInner");
            VConnectionTabGroup.ImageResourceName = TreeImagesBasePathSheathingConf + "VConnectionTree.png";
            VConnectionTabGroup.Data = sas.VConnectionSettings;
            VConnectionTabGroup.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(VConnectionTabGroup);


            ////tabs for FreeEndConnectionSettings 
            var StartEndConnectionTabSingleLayer = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F.FreeStartEndInner();
            StartEndConnectionTabSingleLayer.Data = sas.FreeEndConnectionSettings.StartEndConnectionInnerSheatingSettings;
            // Both start/end tabs, for inner and outer sheathing, take the visibility flag. The
            // free-end start and end tabs below do not.
            StartEndConnectionTabSingleLayer.IsVisible = isVisibleTreeOrTab;

            var StartEndConnectionTabSingleLayer2 = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F.FreeStartEndOuter();
            StartEndConnectionTabSingleLayer2.Data = sas.FreeEndConnectionSettings.StartEndConnectionOuterSheatingSettings;
            StartEndConnectionTabSingleLayer2.IsVisible = isVisibleTreeOrTab;


            var FreeEndConnectionTabSingleLayer = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.FreeEndStartTabProvider();
            // The free-end start and end tabs edit one settings object each, with no separate
            // inner and outer versions.
            FreeEndConnectionTabSingleLayer.Data = sas.FreeEndConnectionSettings.FreeEndConnectionSheatingSettings;

            var FreeEndEndConnectionTabSingleLayer = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F.FreeEndEndTabProvider();
            FreeEndEndConnectionTabSingleLayer.Data = sas.FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings;

            groupName = Ac.Mui.Localization.GetString("globalCaptionFreeEndConnection");
            var FreeEndConnectionSingleLayerGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { StartEndConnectionTabSingleLayer, StartEndConnectionTabSingleLayer2, FreeEndConnectionTabSingleLayer, FreeEndEndConnectionTabSingleLayer };
            //add tab group to tree node
            var FreeEndConnectionTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, FreeEndConnectionSingleLayerGroup, "FConnection");
            FreeEndConnectionTabGroup.ImageResourceName = TreeImagesBasePathSheathingConf + "EndConnectionTree.png";
            FreeEndConnectionTabGroup.Data = sas.FreeEndConnectionSettings;
            TreeNodes.Add(FreeEndConnectionTabGroup);

            //tabs for TConnectionSettings
            groupName = Ac.Mui.Localization.GetString("globalCaptionTConnection");
            var tabsTConnectionSingleLayerGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { tConnectionTab };
            //add tab group to tree node
            var TConnectionTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsTConnectionSingleLayerGroup, "TConnection");
            TConnectionTabGroup.ImageResourceName = TreeImagesBasePathSheathingConf + "TConnectionTree.png";
            TConnectionTabGroup.Data = sas.TConnectionSettings;
            TConnectionTabGroup.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(TConnectionTabGroup);


            //tabs for CncNailingSettings
            var cncNailingTab = new ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc.CncNailingTab();
            // Unlike the part tree, this CNC tab gets no DisplayName here.
            cncNailingTab.Data = sas.CncNailingSettings;

            // The group caption uses the sheathing-specific key rather than the part CNC key.
            groupName = Ac.Mui.Localization.GetString("globalCaptionSheathingCncNailing");
            var tabsCncNailingConnectionSingleLayerGroup = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionEx<
                ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces.ITreeViewTabProvider>
            { cncNailingTab };
            //add tab group to tree node
            var CncNailingTabGroup = new ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.TreeViewNodeProvider(groupName, tabsCncNailingConnectionSingleLayerGroup, "SheathingCncNailing");
            CncNailingTabGroup.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
            CncNailingTabGroup.Data = sas.SheatingLayoutSettings;
            // As in the part tree, OPEN_ALL_TREE alone decides whether the CNC group is visible.
            CncNailingTabGroup.IsVisible = GLOBAL_SETTINGS.OPEN_ALL_TREE;
            TreeNodes.Add(CncNailingTabGroup);
        }


        /// <summary>
        /// handle format refresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SettingsChangeed(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Refreshes every tab through reflection. For each tab of each node, it looks up a
            // public method named RefreshTabImages on the tab's runtime type and, if one exists,
            // calls it with the current SAS as the only argument. Tabs without that method are
            // skipped.
            try
            {
                // TreeNodes is read as it stands at call time. A change event raised while the
                // builders are still running reaches only the nodes added so far; the explicit
                // call at the end of InitTabs covers the full tree.
                foreach (var item in TreeNodes)
                {
                    // A tab placed under several nodes would be refreshed once per node. In this
                    // file each tab object is added to exactly one node.
                    foreach (var treeAsTabNode in item.TabsProvider)
                    {
                        // The per-tab try keeps a failure on one tab from stopping the refresh of
                        // the others. Such failures include an ambiguous lookup, a parameter type
                        // that does not match, or an exception inside RefreshTabImages, which
                        // Invoke wraps in TargetInvocationException.
                        try
                        {
                            // GetMethod with only a name searches public methods. It throws
                            // AmbiguousMatchException when more than one public overload has that
                            // name, so such a tab is caught below and gets no refresh.
                            var method = treeAsTabNode.GetType().GetMethod("RefreshTabImages");

                            if (method != null)
                            {
                                // The test checks SAS rather than the tab. Each RefreshTabImages
                                // therefore receives whichever of the two configuration types is
                                // in use, and its parameter has to accept it; otherwise Invoke
                                // throws ArgumentException, which is caught below.
                                if (SAS is PartConfigurationVM || SAS is SheathingConfigurationVM)
                                {
                                    //cast to PartConfigurationVM or SheathingConfigurationVM base on what we got 
                                    method.Invoke(treeAsTabNode, new object[] { SAS });
                                }
                            }
                        }
                        catch (System.Exception)
                        {

                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
        }

    }
}
