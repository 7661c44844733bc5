/*
 * Builds the captions, tree icons, preview keys and visibility flags for the framing-settings
 * tree, one TreeNodeInfoVM per node, and varies them by host (wall or other) and by configuration
 * type. The constructors create the default wall node set; for a non-wall host they swap in the
 * nodes produced by GetFloorInfo. The siding, vertical-siding and batten factories build on the
 * log factory, and each layer overrides only the values it needs. Once a set is chosen, SetTo
 * pushes names, icons and visibility onto the real tree tabs matched by tag, and SetTabNames
 * renames the rule-parameter providers inside those tabs. GetPreviewImage turns a tab tag and stud
 * type into a preview key prefixed by the configuration. Both of these read Ct and Ft, so a
 * factory or SetTo has to set them first.
 */
using Autodesk.Revit.DB.Structure;

using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Mark;

using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    using System;
    using System.Linq;
    using ZalvaNex.Revit.FramingExtensions4D.Classes;
    using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
    using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
    using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
    using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
    using ZalvaNex.Revit.FramingExtensions4D.Forms.RP;

    /// <summary>
    /// Each instance owns the node objects its field initializers create. TreeNodeInfoVM is a
    /// class, because members are set through property getters such as
    /// CommonSettings.ResourceImage. Anyone holding a node reference therefore sees every later
    /// change made by a factory or by SetTo.
    /// </summary>
    public class TreeNodesInfoVM
    {
        /// <summary>
        /// Starts as FloorFrame, so an instance made only with the parameterless constructor
        /// reports a floor host even though its nodes carry the wall defaults. The ft constructor,
        /// GetFloorInfo and SetTo overwrite it, and GetPreviewImage reads it when Ct is Wood.
        /// </summary>
        private FrameHostType _ft = FrameHostType.FloorFrame;
        public FrameHostType Ft { get => _ft; set => _ft = value; }
        /// <summary>
        /// Has no initializer, so Ct holds the enum's default value until a factory or SetTo
        /// assigns it. GetPreviewImage reads it to pick the preview prefix, and SetTabNames passes
        /// it to GetTabName.
        /// </summary>
        Config.ConfigurationType ct;
        public Config.ConfigurationType Ct { get => ct; set => ct = value; }
        /// <summary>
        /// Field initializers run once per object, before any constructor body; in the ft
        /// constructor they run through the chained this() call, not twice. The localized captions
        /// are fetched at that moment and stored as strings, so they keep the language current at
        /// construction.
        /// </summary>
        private TreeNodeInfoVM _commonSettings = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionCommonSettings", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "CommonSettings", "WallFrame");
        public TreeNodeInfoVM CommonSettings { get => _commonSettings; set => _commonSettings = value; }
        /// <summary>
        /// Its literal caption never reaches the tree. The parameterless constructor, which every
        /// construction path goes through, replaces DisplayName with the host string plus the
        /// localized framing caption.
        /// </summary>
        private TreeNodeInfoVM _wallFraming = new TreeNodeInfoVM("Wall Framing", "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "WallFraming", "OpeningFrame");
        public TreeNodeInfoVM WallFraming { get => _wallFraming; set => _wallFraming = value; }
        /// <summary>
        /// WindowFraming and OpeningFraming are built with the same last argument, and
        /// GetPreviewImage maps both tags to the same WindowFraming keys. DoorFraming alone has its
        /// own DoorFraming keys.
        /// </summary>
        private TreeNodeInfoVM _windowFraming = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionWindowFraming", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png", "WindowFraming", "OpeningFrame");
        public TreeNodeInfoVM WindowFraming { get => _windowFraming; set => _windowFraming = value; }
        private TreeNodeInfoVM _doorFraming = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionDoorFraming", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Door_Framing.png", "DoorFraming", "DoorFraming");
        public TreeNodeInfoVM DoorFraming { get => _doorFraming; set => _doorFraming = value; }
        private TreeNodeInfoVM _openingFraming = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionOpeningFraming", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Opening_Framing.png", "OpeningFraming", "OpeningFrame");
        public TreeNodeInfoVM OpeningFraming { get => _openingFraming; set => _openingFraming = value; }
        /// <summary>
        /// L and T connections start with fixed English captions, which the parameterless
        /// constructor replaces with localized ones. It does the same for the V and F connections
        /// below.
        /// </summary>
        private TreeNodeInfoVM _lConnection = new TreeNodeInfoVM("L Connection", "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\L_Connections.png", "LConnection", "OpeningFrame");
        public TreeNodeInfoVM LConnection { get => _lConnection; set => _lConnection = value; }
        private TreeNodeInfoVM _tConnection = new TreeNodeInfoVM("T Connection", "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\T_Connections.png", "TConnection", "OpeningFrame");
        public TreeNodeInfoVM TConnection { get => _tConnection; set => _tConnection = value; }
        /// <summary>
        /// Built with the globalCaptionFreeEndConnection caption, but the parameterless constructor
        /// reassigns it from globalCaptionFConnection, so the first key never shows.
        /// </summary>
        private TreeNodeInfoVM _fConnection = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionFreeEndConnection", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Free_End_Connection.png", "FConnection", "OpeningFrame");
        public TreeNodeInfoVM FConnection { get => _fConnection; set => _fConnection = value; }
        private TreeNodeInfoVM _vConnection = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionVConnectionTree", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\V_Connections.png", "VConnection", "OpeningFrame");
        public TreeNodeInfoVM VConnection { get => _vConnection; set => _vConnection = value; }
        private TreeNodeInfoVM _ridge = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionRidgeStud", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Ridge.png", "Ridge", "OpeningFrame");
        public TreeNodeInfoVM Ridge { get => _ridge; set => _ridge = value; }
        /// <summary>
        /// Both nogging nodes start with the same wall icon and differ in their last argument. The
        /// ft constructor then replaces their icons and keys for steel and for non-wall hosts.
        /// </summary>
        private TreeNodeInfoVM _nogging = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionNogging1", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Nogging");
        public TreeNodeInfoVM Nogging { get => _nogging; set => _nogging = value; }
        private TreeNodeInfoVM _nogging2 = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionNogging2", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Bridging");
        public TreeNodeInfoVM Nogging2 { get => _nogging2; set => _nogging2 = value; }
        /// <summary>
        /// From here down, several nodes share Nogging as their third argument. SetTo matches tree
        /// tabs by the literal tags it lists, not by this value, so the shared value does not merge
        /// these nodes.
        /// </summary>
        private TreeNodeInfoVM _verticalNogging = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\SecondaryNoging.png", "Nogging", "SecondaryNoggingNotAlternating");
        public TreeNodeInfoVM VerticalNogging { get => _verticalNogging; set => _verticalNogging = value; }
        private TreeNodeInfoVM _cutOpenings = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabHorizontalServiceHoles", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\CutOpenings.png", "Nogging", "HorizontalServiceHoles");
        public TreeNodeInfoVM CutOpenings { get => _cutOpenings; set => _cutOpenings = value; }
        private TreeNodeInfoVM _horAdditionalElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("treeHorizontalAdditionalElements", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddHor.png", "Nogging", "AddHorElement");
        public TreeNodeInfoVM HorAdditionalElements { get => _horAdditionalElements; set => _horAdditionalElements = value; }
        private TreeNodeInfoVM _vertHolesElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabVerticalServiceHoles", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddVerHoles");
        public TreeNodeInfoVM VertHolesElements { get => _vertHolesElements; set => _vertHolesElements = value; }
        /// <summary>
        /// Uses the same icon as VertHolesElements and the same last argument as
        /// DetailsOnHorElements; GetFloorInfo later gives floors the DetailsOnHorizontal icon for
        /// both detail nodes.
        /// </summary>
        private TreeNodeInfoVM _detailsOnStud = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabDetailsOnStud", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddDetailsonHorizontal");
        public TreeNodeInfoVM DetailsOnStud { get => _detailsOnStud; set => _detailsOnStud = value; }
        private TreeNodeInfoVM _detailsOnHorElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabDetailsOnHorizontal", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\DetailsOnHorizontal.png", "Nogging", "AddDetailsonHorizontal");
        public TreeNodeInfoVM DetailsOnHorElements { get => _detailsOnHorElements; set => _detailsOnHorElements = value; }
        private TreeNodeInfoVM _verAdditionalElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddVer.png", "Nogging", "AddVerElement");
        public TreeNodeInfoVM VerAdditionalElements { get => _verAdditionalElements; set => _verAdditionalElements = value; }
        /// <summary>
        /// Order matters. this() builds the wall defaults and names first, then a non-wall host
        /// replaces every node, and only after that are the steel and floor nogging tweaks applied,
        /// so they land on the nodes that are shown. mt defaults to Wood, which skips the steel
        /// block.
        /// </summary>
        public TreeNodesInfoVM(FrameHostType ft, StructuralMaterialType mt = StructuralMaterialType.Wood)
            : this()
        {
            Ft = ft;
            // Builds a throwaway floor set and copies its node references, Ct and Ft into this
            // instance. For any non-wall ft, Ft therefore ends as FloorFrame and Ct as Wood,
            // overwriting the assignment just above.
            if (ft != FrameHostType.WallFrame)
                GetFloorInfo().SetTo(this);

            // Steel swaps the nogging icons to Bridging.png and sets the nogging TAG. For non-wall
            // hosts the icon lines below replace these icons again, leaving only the TAG and
            // preview values from this block.
            if (mt == StructuralMaterialType.Steel)
            {
                _nogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging.TAG = "Nogging";
                _nogging.PreviewResourceImage = "Bridging";
                _nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging2.TAG = "Nogging";
            }
            // This line sits outside the steel block, so it runs for every material and host. For
            // a non-wall host it replaces the Floor-prefixed key that GetFloorInfo gave Nogging2
            // with the plain Bridging key.
            _nogging2.PreviewResourceImage = "Bridging";
            // Sets the floor nogging icons again after the steel block, so a steel floor shows
            // floor icons rather than Bridging.png; the values equal those GetFloorInfo set.
            if (ft != FrameHostType.WallFrame)
            {
                _nogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Noging.png";
                _nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            }
        }
        /// <summary>
        /// Declared between the constructors, but as a field initializer it still runs before
        /// either constructor body, so Brace exists when GetFloorInfo and SetTo touch it.
        /// </summary>
        private TreeNodeInfoVM _brace = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionBracing", ""), "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bracing.png", "Brace", "Bracing");
        public TreeNodeInfoVM Brace { get => _brace; set => _brace = value; }
        /// <summary>
        /// Every construction path passes through here, including the instances GetFloorInfo and
        /// the other factories create. These names are always taken from the global state current
        /// at construction time.
        /// </summary>
        public TreeNodesInfoVM()
        {
            // The wall node caption is the host string, a space and the localized framing word.
            // For roofs the next line replaces it with a dedicated caption.
            _wallFraming.DisplayName = GLOBAL_STATE.GetFrameHostString() + " " + FramingLocalizationUtils.GetString("globalCaptionFraming", "");
            if (GLOBAL_STATE.IsRoof())
                _wallFraming.DisplayName = FramingLocalizationUtils.GetString("globalCaptionStudTopBottomPlateTreeNodeTextRoof", "");

            // Replaces the captions given by the field initializers. VConnection gets the same key
            // it was built with, while L, T and F get new keys.
            LConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionLConnection", "");
            TConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionTConnection", "");
            VConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVConnectionTree", "");
            FConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionFConnection", "");

        }

        /// <summary>
        /// Returns a wood floor node set: Ft FloorFrame, Ct Wood, icons from the FloorFrame folder,
        /// Floor-prefixed preview keys, and floor captions and visibility. The ft constructor uses
        /// it for every non-wall host and copies its nodes through SetTo.
        /// </summary>
        public static TreeNodesInfoVM GetFloorInfo()
        {
            // Must stay on the parameterless constructor. The ft constructor calls GetFloorInfo
            // for non-wall hosts, so building the floor instance here through it would recurse
            // without end.
            TreeNodesInfoVM TreeInfo = new TreeNodesInfoVM();
            TreeInfo.Ft = FrameHostType.FloorFrame;
            TreeInfo.Ct = Config.ConfigurationType.Wood;

            TreeInfo.CommonSettings.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Common_Settings.png";

            TreeInfo.WallFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Wall_Framing.png";
            TreeInfo.WindowFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Window_Framing.png";
            TreeInfo.DoorFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Door_Framing.png";
            TreeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Opening_Framing.png";

            TreeInfo.LConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\L_Connections.png";
            TreeInfo.TConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\T_Connections.png";
            TreeInfo.FConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Free_End_Connection.png";
            TreeInfo.VConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\V_Connections.png";

            TreeInfo.Ridge.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Ridge.png";
            TreeInfo.Nogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Noging.png";
            TreeInfo.Nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            TreeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";

            TreeInfo.Brace.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Bracing.png";

            TreeInfo.HorAdditionalElements.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddHor.png";
            TreeInfo.VerAdditionalElements.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddVer.png";
            TreeInfo.CutOpenings.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\CutOpenings.png";
            TreeInfo.DetailsOnHorElements.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            TreeInfo.DetailsOnStud.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            TreeInfo.VertHolesElements.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\VerticalHoles.png";

            // Assigned outright rather than prefixed like the nodes further down, so the
            // CommonSettings key does not depend on its initial value.
            TreeInfo.CommonSettings.PreviewResourceImage = "FloorWallFrame";

            // Floor captions for the additional-element, detail and service-hole nodes come from
            // floor-specific keys; VerAdditionalElements gets the same key it was built with.
            TreeInfo.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", "");
            TreeInfo.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor", "");
            TreeInfo.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor", "");
            TreeInfo.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor", "");
            TreeInfo.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor", "");


            // Floor visibility shows window and ridge and hides door and the L, T and V
            // connections. FConnection and the remaining nodes keep their initial visibility.
            TreeInfo.WindowFraming.IsVisible = true;
            TreeInfo.DoorFraming.IsVisible = false;
            TreeInfo.Ridge.IsVisible = true;
            TreeInfo.LConnection.IsVisible = false;
            TreeInfo.TConnection.IsVisible = false;
            TreeInfo.VConnection.IsVisible = false;

            TreeInfo.Ridge.DisplayName = FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor", "");

            // Each node's current key gains the prefix; for example, a key OpeningFrame becomes
            // FloorOpeningFrame. This runs on a fresh instance, so the prefix is applied exactly
            // once; running it on an already prefixed set would give FloorFloor keys.
            string hostTypeString = "Floor";
            TreeInfo.WallFraming.PreviewResourceImage = hostTypeString + TreeInfo.WallFraming.PreviewResourceImage;
            TreeInfo.WindowFraming.PreviewResourceImage = hostTypeString + TreeInfo.WindowFraming.PreviewResourceImage;
            TreeInfo.DoorFraming.PreviewResourceImage = hostTypeString + TreeInfo.DoorFraming.PreviewResourceImage;
            TreeInfo.OpeningFraming.PreviewResourceImage = hostTypeString + TreeInfo.OpeningFraming.PreviewResourceImage;
            TreeInfo.LConnection.PreviewResourceImage = hostTypeString + TreeInfo.LConnection.PreviewResourceImage;

            TreeInfo.TConnection.PreviewResourceImage = hostTypeString + TreeInfo.TConnection.PreviewResourceImage;
            TreeInfo.FConnection.PreviewResourceImage = hostTypeString + TreeInfo.FConnection.PreviewResourceImage;
            TreeInfo.VConnection.PreviewResourceImage = hostTypeString + TreeInfo.VConnection.PreviewResourceImage;
            TreeInfo.Ridge.PreviewResourceImage = hostTypeString + TreeInfo.Ridge.PreviewResourceImage;
            TreeInfo.Nogging.PreviewResourceImage = hostTypeString + TreeInfo.Nogging.PreviewResourceImage;
            TreeInfo.Nogging2.PreviewResourceImage = hostTypeString + TreeInfo.Nogging2.PreviewResourceImage;
            TreeInfo.VerticalNogging.PreviewResourceImage = hostTypeString + TreeInfo.VerticalNogging.PreviewResourceImage;
            // Brace is assigned its own value, so its key stays without the Floor prefix.
            TreeInfo.Brace.PreviewResourceImage = TreeInfo.Brace.PreviewResourceImage;
            return TreeInfo;
        }

        /// <summary>
        /// Builds the wood-log node set, which is also the base of GetSidingInfo. It always starts
        /// from a wall-host instance, so Ft is WallFrame for every ft and the floor node swap never
        /// happens here; floor variants are applied by the callers. Icons come from the Log folder,
        /// and most preview keys become LogOpeningFrame.
        /// </summary>
        public static TreeNodesInfoVM GetLogInfo(FrameHostType ft)
        {
            TreeNodesInfoVM TreeInfo = new TreeNodesInfoVM(FrameHostType.WallFrame);
            TreeInfo.Ct = Config.ConfigurationType.WoodLog;

            TreeInfo.CommonSettings.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Common_Settings.png";
            TreeInfo.CommonSettings.PreviewResourceImage = "LogWallFrame";

            TreeInfo.WallFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Wall_Framing.png";
            TreeInfo.WindowFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Window_Framing.png";
            TreeInfo.WindowFraming.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.DoorFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Door_Framing.png";
            TreeInfo.DoorFraming.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Opening_Framing.png";
            TreeInfo.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";


            TreeInfo.LConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\L_Connections.png";
            TreeInfo.TConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\T_Connections.png";
            TreeInfo.FConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Free_End_Connection.png";
            TreeInfo.VConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\V_Connections.png";

            TreeInfo.Ridge.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Ridge.png";
            TreeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.Nogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            TreeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.Nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            TreeInfo.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";

            // Fixed, non-localized caption, which GetSidingInfo replaces.
            TreeInfo.Nogging.DisplayName = "Wood Log";

            TreeInfo.Brace.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Bracing.png";


            // Log visibility hides bracing, ridge, cut openings, vertical additions, vertical
            // holes and both detail nodes, and shows all four connections and horizontal
            // additions. GetSidingInfo shows several of these again.
            TreeInfo.Brace.IsVisible = false;
            TreeInfo.Ridge.IsVisible = false;
            TreeInfo.LConnection.IsVisible = true;
            TreeInfo.TConnection.IsVisible = true;
            TreeInfo.VConnection.IsVisible = true;
            TreeInfo.FConnection.IsVisible = true;


            TreeInfo.CutOpenings.IsVisible = false;

            TreeInfo.HorAdditionalElements.IsVisible = true;
            TreeInfo.DetailsOnStud.IsVisible = false;
            TreeInfo.VerAdditionalElements.IsVisible = false;
            TreeInfo.VertHolesElements.IsVisible = false;
            TreeInfo.DetailsOnHorElements.IsVisible = false;

            // Overrides the LogOpeningFrame key DoorFraming received above; the later assignment
            // wins. The same happens to the Nogging2 icon below, which ends up from the shared
            // Tree folder rather than the Log one.
            TreeInfo.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
            TreeInfo.LConnection.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.TConnection.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.FConnection.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.VConnection.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.Nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
            return TreeInfo;
        }

        /// <summary>
        /// Nailer node set, built directly on a wall-host instance rather than on the log chain. Ct
        /// comes from cf, so GetPreviewImage picks its prefix from whatever configuration the
        /// caller passes. Icons come from the Nail folder.
        /// </summary>
        public static TreeNodesInfoVM GetNailerInfo(FrameHostType ft, Config.ConfigurationType cf)
        {
            TreeNodesInfoVM TreeInfo = new TreeNodesInfoVM(FrameHostType.WallFrame);
            TreeInfo.Ct = cf;
            TreeInfo.CommonSettings.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Common_Settings.png";
            TreeInfo.CommonSettings.PreviewResourceImage = "NailerWallFrame";
            TreeInfo.WallFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Wall_Framing.png";
            TreeInfo.WindowFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Window_Framing.png";
            TreeInfo.DoorFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Door_Framing.png";
            TreeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Opening_Framing.png";
            TreeInfo.LConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\L_Connections.png";
            TreeInfo.TConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\T_Connections.png";
            TreeInfo.FConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Free_End_Connection.png";
            TreeInfo.VConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\V_Connections.png";
            TreeInfo.Ridge.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Ridge.png";
            TreeInfo.Nogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            TreeInfo.Nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            TreeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\SecondaryNoging.png";
            TreeInfo.Brace.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Bracing.png";

            // Nailer visibility hides bracing, details on stud, cut openings, vertical additions,
            // vertical holes and details on horizontal elements. It shows both noggings and the
            // horizontal additions.
            TreeInfo.Brace.IsVisible = false;
            TreeInfo.Nogging.IsVisible = true;
            TreeInfo.Nogging2.IsVisible = true;
            TreeInfo.TConnection.IsVisible = false;

            TreeInfo.DetailsOnStud.IsVisible = false;
            TreeInfo.CutOpenings.IsVisible = false;

            TreeInfo.HorAdditionalElements.IsVisible = true;
            TreeInfo.VerAdditionalElements.IsVisible = false;
            TreeInfo.VertHolesElements.IsVisible = false;
            TreeInfo.DetailsOnHorElements.IsVisible = false;
            // Comes after the false assignment above, so TConnection ends visible.
            TreeInfo.TConnection.IsVisible = true;

            return TreeInfo;
        }

        #region GetPreviewNodeInfo

        /// <summary>
        /// Third layer of the chain: GetLogInfo, then GetSidingInfo with its host-specific branch,
        /// then these vertical-siding overrides. They apply to wall and non-wall hosts alike, so on
        /// floors they replace some of the flooring values.
        /// </summary>
        public static TreeNodesInfoVM GetVerticalSidingInfo(FrameHostType ft)
        {
            TreeNodesInfoVM TreeInfo = GetSidingInfo(ft);
            // With Ct VerticalSiding, GetPreviewImage uses the VerticalSiding prefix. For example,
            // tag WindowFraming with KingStud gives VerticalSidingWindowFraming_King_Studs.
            TreeInfo.Ct = Config.ConfigurationType.VerticalSiding;
            TreeInfo.CommonSettings.PreviewResourceImage = "VerticalSidingWallFrame";
            TreeInfo.OpeningFraming.PreviewResourceImage = "VerticalSidingOpeningFrame";
            TreeInfo.FConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            TreeInfo.LConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            TreeInfo.TConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            TreeInfo.DoorFraming.PreviewResourceImage = "VerticalSidingWallFraming_Bottom_Plate_Cut";
            TreeInfo.Nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
            TreeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            // VerticalNogging's icon is assigned twice and only the VerticalNoging.png value
            // survives; CommonSettings reuses that same icon.
            TreeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";

            TreeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
            TreeInfo.CommonSettings.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
            return TreeInfo;
        }

        /// <summary>
        /// Siding node set on top of GetLogInfo. Shared captions come first. A non-wall host then
        /// gets the flooring icons, captions and visibility, while a wall host gets vertical-siding
        /// and log keys; the tail after the branch applies to both.
        /// </summary>
        public static TreeNodesInfoVM GetSidingInfo(FrameHostType ft)
        {
            TreeNodesInfoVM TreeInfo = GetLogInfo(ft);
            TreeInfo.Ct = Config.ConfigurationType.Siding;
            TreeInfo.CommonSettings.PreviewResourceImage = "SidingWallFrame";
            TreeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("enumFrameLayerTypeSiding", "Horizontal Siding");
            TreeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalSiding", "");

            // Non-wall branch: icons from Floor_Flooring, LogOpeningFrame keys for the opening and
            // nogging nodes, and captions that rename the nogging nodes as flooring.
            if (ft != FrameHostType.WallFrame)
            {
                TreeInfo.CommonSettings.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Common_Settings.png";
                TreeInfo.CommonSettings.PreviewResourceImage = "FlooringWallFrame";

                TreeInfo.WallFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Wall_Framing.png";
                TreeInfo.WindowFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Window_Framing.png";
                TreeInfo.WindowFraming.PreviewResourceImage = "LogOpeningFrame";
                TreeInfo.DoorFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Door_Framing.png";
                TreeInfo.DoorFraming.PreviewResourceImage = "LogOpeningFrame";
                TreeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Opening_Framing.png";
                TreeInfo.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";


                TreeInfo.LConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\L_Connections.png";
                TreeInfo.TConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\T_Connections.png";
                TreeInfo.FConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Free_End_Connection.png";
                TreeInfo.VConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\V_Connections.png";

                TreeInfo.Ridge.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Ridge.png";

                TreeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
                // On floors both nogging nodes use the flooring common-settings icon, and
                // VerticalNogging uses the FLFlooring one.
                TreeInfo.Nogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Common_Settings.png";
                TreeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
                TreeInfo.Nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Common_Settings.png";
                TreeInfo.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
                TreeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\FLFlooring.png";

                TreeInfo.Nogging2.DisplayName = "Flooring";
                TreeInfo.Brace.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Bracing.png";
                TreeInfo.CommonSettings.PreviewResourceImage = "FlooringWallFrame";

                // Flooring visibility shows wall framing, window framing, FConnection, Nogging2
                // and VerticalNogging, and hides door and the L, V and T connections.
                TreeInfo.WallFraming.IsVisible = true;
                TreeInfo.WindowFraming.IsVisible = true;
                TreeInfo.DoorFraming.IsVisible = false;
                TreeInfo.LConnection.IsVisible = false;
                TreeInfo.FConnection.IsVisible = true;
                TreeInfo.VConnection.IsVisible = false;
                TreeInfo.TConnection.IsVisible = false;
                TreeInfo.Nogging2.IsVisible = true;
                // Only holds inside this branch: Brace is set visible again below for every host,
                // so for floors this value is replaced.
                TreeInfo.Brace.IsVisible = false;
                TreeInfo.VerticalNogging.IsVisible = true;

                // Replaces the vertical-siding caption set before the branch, so on floors
                // VerticalNogging and Nogging show the longitudinal and transverse flooring
                // captions.
                TreeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionLongitudinalFlooring", ""); ;
                TreeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionTransverseFlooring", ""); ;
                // The additional-element and cut-opening nodes take floor icons here; on walls
                // they keep the icons from their field initializers.
                TreeInfo.VerAdditionalElements.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddVer.png";
                TreeInfo.HorAdditionalElements.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddHor.png";
                TreeInfo.CutOpenings.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\CutOpenings.png";
            }
            else
            {
                // Wall branch: vertical-siding icon and key for VerticalNogging (its icon ends as
                // VerticalNoging.png after two assignments), NoggingNotAlternating for Nogging2,
                // and the same log keys for door and connections as GetLogInfo sets. L, F and T
                // are shown.
                TreeInfo.VerticalNogging.PreviewResourceImage = "VerticalSidingOpeningFrame";
                TreeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
                TreeInfo.Nogging2.PreviewResourceImage = "NoggingNotAlternating";
                TreeInfo.Nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

                TreeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
                TreeInfo.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
                TreeInfo.LConnection.PreviewResourceImage = "LogOpeningFrame";
                TreeInfo.TConnection.PreviewResourceImage = "LogOpeningFrame";
                TreeInfo.FConnection.PreviewResourceImage = "LogOpeningFrame";
                TreeInfo.VConnection.PreviewResourceImage = "LogOpeningFrame";


                TreeInfo.LConnection.IsVisible = true;
                TreeInfo.FConnection.IsVisible = true;
                TreeInfo.TConnection.IsVisible = true;
            }
            // Common tail for both hosts. It shows cut openings, ridge, both additional-element
            // nodes and bracing, which GetLogInfo hid, and hides both detail nodes and vertical
            // holes.
            TreeInfo.CutOpenings.IsVisible = true;
            TreeInfo.Ridge.IsVisible = true;
            TreeInfo.HorAdditionalElements.IsVisible = true;
            TreeInfo.VerAdditionalElements.IsVisible = true;
            TreeInfo.Brace.IsVisible = true;


            TreeInfo.DetailsOnStud.IsVisible = false;
            TreeInfo.VertHolesElements.IsVisible = false;
            TreeInfo.DetailsOnHorElements.IsVisible = false;
            return TreeInfo;
        }


        /// <summary>
        /// Batten node set built on GetSidingInfo, so siding values are the starting point and only
        /// batten keys, icons and captions are overridden. Ft stays WallFrame from GetLogInfo, but
        /// GetPreviewImage's Batting prefix does not depend on Ft.
        /// </summary>
        public static TreeNodesInfoVM GetBattenInfo(FrameHostType ft)
        {
            TreeNodesInfoVM TreeInfo = GetSidingInfo(ft);

            TreeInfo.Ct = Config.ConfigurationType.Batting;
            TreeInfo.CommonSettings.PreviewResourceImage = "SidingWallFrame";
            TreeInfo.Nogging.DisplayName = "Horizontal Siding";

            // Every opening, nogging and connection node points at the BattenOpeningFrame key; the
            // floor branch then moves L, T and F to BattenFreeEnd.
            TreeInfo.WindowFraming.PreviewResourceImage = "BattenOpeningFrame";
            TreeInfo.DoorFraming.PreviewResourceImage = "BattenOpeningFrame";
            TreeInfo.OpeningFraming.PreviewResourceImage = "BattenOpeningFrame";

            TreeInfo.Nogging.PreviewResourceImage = "BattenOpeningFrame";
            TreeInfo.Nogging2.PreviewResourceImage = "BattenOpeningFrame";
            TreeInfo.VerticalNogging.PreviewResourceImage = "BattenOpeningFrame";
  
            TreeInfo.LConnection.PreviewResourceImage = "BattenOpeningFrame";
            TreeInfo.TConnection.PreviewResourceImage = "BattenOpeningFrame";
            TreeInfo.FConnection.PreviewResourceImage = "BattenOpeningFrame";
            TreeInfo.VConnection.PreviewResourceImage = "BattenOpeningFrame";
            // Non-wall branch: Floor_Batten icons, the continuous-nogging icon for
            // VerticalNogging, the Batten caption for Nogging, and BattenWallFrame for common
            // settings.
            if (ft != FrameHostType.WallFrame)
            {
                TreeInfo.CommonSettings.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Common_Settings.png";

                TreeInfo.WallFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Wall_Framing.png";
                TreeInfo.WindowFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Window_Framing.png";
                TreeInfo.DoorFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Door_Framing.png";
                TreeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Opening_Framing.png";


                TreeInfo.LConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\L_Connections.png";
                TreeInfo.TConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\T_Connections.png";
                TreeInfo.FConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Free_End_Connection.png";
                TreeInfo.VConnection.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\V_Connections.png";

                TreeInfo.Ridge.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Ridge.png";
                TreeInfo.Nogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Noging.png";
                TreeInfo.Nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Noging.png";
                TreeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
                TreeInfo.Brace.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Bracing.png";

                TreeInfo.CommonSettings.PreviewResourceImage = "BattenWallFrame";
                TreeInfo.Nogging.DisplayName = "Batten";

                // On floors L, T and F use the BattenFreeEnd key, while VConnection keeps
                // BattenOpeningFrame.
                TreeInfo.LConnection.PreviewResourceImage = "BattenFreeEnd";
                TreeInfo.TConnection.PreviewResourceImage = "BattenFreeEnd";
                TreeInfo.FConnection.PreviewResourceImage = "BattenFreeEnd";

                // Batten floor visibility hides L, T and Nogging2. VConnection keeps the hidden
                // state from GetSidingInfo's floor branch.
                TreeInfo.WallFraming.IsVisible = true;
                TreeInfo.LConnection.IsVisible = false;
                TreeInfo.FConnection.IsVisible = true;
                TreeInfo.TConnection.IsVisible = false;
                TreeInfo.Nogging2.IsVisible = false;
                TreeInfo.VerticalNogging.IsVisible = true;
            }
            else
            {
                // Wall branch: horizontal nailer captions and icons. Nogging's icon is assigned
                // twice and ends as the HorizontalNailer one, which CommonSettings also uses.
                TreeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";
                TreeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer", "");
                TreeInfo.Nogging2.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer2", "");
                TreeInfo.Nogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                TreeInfo.Nogging.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
                TreeInfo.CommonSettings.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
                TreeInfo.Nogging2.ResourceImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                TreeInfo.CommonSettings.PreviewResourceImage = "HorizontalNailerWallFrame";
                // GetSidingInfo's wall branch already showed L, F and T; these two lines show L
                // and F again.
                TreeInfo.LConnection.IsVisible = true;
                TreeInfo.FConnection.IsVisible = true;
            }
            // Applies to both hosts and replaces the siding or flooring caption GetSidingInfo gave
            // VerticalNogging.
            TreeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree", "");
            return TreeInfo;
        }
        #endregion

        /// <summary>
        /// Copies Ct, Ft and every node reference into TreeInfo. The nodes are shared, not cloned,
        /// so afterwards both instances point at the same TreeNodeInfoVM objects and a change made
        /// through either is seen by both. A null target does nothing.
        /// </summary>
        public void SetTo(TreeNodesInfoVM TreeInfo)
        {
            if (TreeInfo != null)
            {
                TreeInfo.Ct = Ct;
                TreeInfo.Ft = Ft;

                // Goes through the setters, so the target's backing fields such as _nogging now
                // refer to this set's nodes. The ft constructor's later steel and floor tweaks
                // then modify those nodes.
                TreeInfo.CommonSettings = CommonSettings;

                TreeInfo.WallFraming = WallFraming;
                TreeInfo.WindowFraming = WindowFraming;
                TreeInfo.DoorFraming = DoorFraming;
                TreeInfo.OpeningFraming = OpeningFraming;

                TreeInfo.LConnection = LConnection;
                TreeInfo.TConnection = TConnection;
                TreeInfo.FConnection = FConnection;
                TreeInfo.VConnection = VConnection;

                TreeInfo.Ridge = Ridge;

                TreeInfo.Nogging = Nogging;
                TreeInfo.Nogging2 = Nogging2;
                TreeInfo.VerticalNogging = VerticalNogging;

                TreeInfo.Brace = Brace;
                TreeInfo.CutOpenings = CutOpenings;
                TreeInfo.HorAdditionalElements = HorAdditionalElements;
                TreeInfo.VerAdditionalElements = VerAdditionalElements;
                TreeInfo.VertHolesElements = VertHolesElements;
                TreeInfo.DetailsOnHorElements = DetailsOnHorElements;
                TreeInfo.DetailsOnStud = DetailsOnStud;
            }
        }

        /// <summary>
        /// Pushes this set onto the real tree tabs. Each tag is looked up with FirstOrDefault, so
        /// only the first tab carrying a tag is updated, and a tag with no tab is passed over by
        /// the helper's null check. Every lookup has its own catch, so one failing node does not
        /// stop the rest.
        /// </summary>
        internal void SetTo(ObservableCollectionEx<NameIRuleParameterProviderExtended> TreeTabs)
        {
            try
            {
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CommonSettings"), CommonSettings); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WallFraming"), WallFraming); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WindowFraming"), WindowFraming); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DoorFraming"), DoorFraming); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "OpeningFraming"), OpeningFraming); } catch { }

                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "LConnection"), LConnection); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "TConnection"), TConnection); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "FConnection"), FConnection); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VConnection"), VConnection); } catch { }

                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Ridge"), Ridge); } catch { }

                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging"), Nogging); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging2"), Nogging2); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerticalNogging"), VerticalNogging); } catch { }

                // Old names for backward compatibility
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging"), Nogging); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging2"), Nogging2); } catch { }

                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CutOpenings"), CutOpenings); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Brace"), Brace); } catch { }

                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "HorAdditionalElements"), HorAdditionalElements); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerAdditionalElements"), VerAdditionalElements); } catch { }
                // The tab tag is VerHoleElements, not the property name VertHolesElements;
                // SetTabNames also skips tabs with this tag.
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerHoleElements"), VertHolesElements); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnHorElements"), DetailsOnHorElements); } catch { }
                try { SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnStud"), DetailsOnStud); } catch { }
            }
            catch { }
        }

        /// <summary>
        /// Copies caption and icon onto the tab. A null tab is left alone, and any exception, such
        /// as one from a null nodeInfo, is swallowed.
        /// </summary>
        private void SetTo(NameIRuleParameterProviderExtended realNode, TreeNodeInfoVM nodeInfo)
        {
            try
            {
                if (realNode != null)
                {
                    realNode.Name = nodeInfo.DisplayName;
                    realNode.ImageResourceName = nodeInfo.ResourceImage;
                    // While OPEN_ALL_TREE is set, tab visibility is left as it was, so the hidden
                    // flags chosen by the factories have no effect.
                    if (!(GLOBAL_SETTINGS.OPEN_ALL_TREE))
                        realNode.IsVisible = nodeInfo.IsVisible;
                }
            }
            catch { }
        }
        /// <summary>
        /// Builds a preview key from a prefix that depends on Ct (and on Ft for wood) plus a suffix
        /// chosen by tab tag and stud type. For example, Ct Batting with tag DoorFraming and
        /// KingStud gives BattenDoorFraming_King_Studs; Ct Wood on a floor host with tag Nogging
        /// and NoggingStud gives FloorNogging.
        /// </summary>
        public string GetPreviewImage(string tag, StudType studType)
        {
            // The prefix stays empty for a wall-host wood configuration and for any configuration
            // not listed, so keys such as WallFraming_Top_Plate come back unprefixed.
            string type = "";
            switch (Ct)
            {

                case Config.ConfigurationType.VerticalSiding:
                    type = "VerticalSiding";
                    break;
                case Config.ConfigurationType.WoodLog:
                // Siding shares the Log prefix with wood log.
                case Config.ConfigurationType.Siding:
                    type = "Log";
                    break;
                case Config.ConfigurationType.Batting:
                    type = "Batten";
                    break;
                case Config.ConfigurationType.Wood:
                    // Wood gets the Floor prefix only on a non-wall host. GetFloorInfo sets Ft to
                    // FloorFrame, so floor sets built by the ft constructor reach this branch.
                    if (Ft != FrameHostType.WallFrame)
                        type = "Floor";
                    break;

                default: break;
            }

            try
            {
                // A null tag matches no case and takes the default branch.
                switch (tag)
                {
                    case "OpeningFraming":
                    case "WindowFraming":
                        switch (studType)
                        {
                            // TopSupportHeaderStud maps to the same header key as HeaderStud, in
                            // both window and door tabs.
                            case StudType.HeaderStud: return type + "WindowFraming_Header";
                            case StudType.KingStud: return type + "WindowFraming_King_Studs";
                            case StudType.SillStud: return type + "WindowFraming_Sill";
                            case StudType.TrimmerStud: return type + "WindowFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud: return type + "WindowFraming_Top_Trimmer_Studs";
                            case StudType.BottomCripleStud: return type + "WindowFraming_Bottom_Cripple_Studs";
                            case StudType.TopCrippleStud: return type + "WindowFraming_Top_Cripple_Studs";
                            case StudType.BottomTrimmerStud: return type + "WindowFraming_Bottom_Trimmer_Studs";
                            case StudType.TopSupportHeaderStud: return type + "WindowFraming_Header";
                            // Stud types without a case fall back to the node's stored key. That
                            // key already carries whatever prefix the factories gave it and is not
                            // prefixed again here.
                            default: return WindowFraming.PreviewResourceImage;
                        }
                    case "DoorFraming":
                        switch (studType)
                        {
                            case StudType.HeaderStud: return type + "DoorFraming_Header";
                            case StudType.KingStud: return type + "DoorFraming_King_Studs";
                            // The door sill reuses the window sill key. Door tabs have no cases
                            // for bottom cripple or bottom trimmer studs, so those fall to the
                            // stored door key.
                            case StudType.SillStud: return type + "WindowFraming_Sill";
                            case StudType.TrimmerStud: return type + "DoorFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud: return type + "DoorFraming_Top_Trimmer_Studs";
                            case StudType.TopCrippleStud: return type + "DoorFraming_Top_Cripple_Studs";
                            case StudType.TopSupportHeaderStud: return type + "DoorFraming_Header";
                            default: return DoorFraming.PreviewResourceImage;
                        }
                    default:
                        switch (studType)
                        {
                            case StudType.TopStud: return type + "WallFraming_Top_Plate";

                            // For bottom plates the tag selects the variant. The strings must
                            // match exactly, including the double underscore in the not-cut tag;
                            // otherwise the plain bottom plate key is used.
                            case StudType.BottomStud:
                                switch (tag)
                                {
                                    case "Bottom_Plate_Cut": return type + "WallFraming_Bottom_Plate_Cut";
                                    case "Bottom_Plate__Not_Cut": return type + "WallFraming_Bottom_Plate__Not_Cut";
                                    default: return type + "WallFraming_Bottom_Plate";
                                }

                            // Nogging studs use the tag itself as the suffix; for example, the Log
                            // prefix with tag Nogging2 gives LogNogging2.
                            case StudType.NoggingStud: return type + tag;
                            case StudType.VerticalStud: return type + "WallFraming_Vertical_Stud";

                            // Any other stud type in a non-opening tab gets the generic
                            // OpeningFrame suffix after the prefix, for example LogOpeningFrame.
                            default: return type + "OpeningFrame";
                        }
                }
            }
            catch
            {
            }
            // Reached only if an exception escapes the switch, since every case above returns; the
            // fallback is the opening node's stored key.
            return OpeningFraming.PreviewResourceImage;
        }

        /// <summary>
        /// Renames the rule-parameter providers inside each tab through GetTabName, using stud
        /// type, configuration and material, and appends an index suffix for nogging providers.
        /// Each name is rebuilt by GetTabName before the suffix is appended, so repeated calls do
        /// not stack suffixes. A null collection does nothing, and an exception in one tab ends
        /// only that tab's renaming.
        /// </summary>
        public void SetTabNames(ObservableCollectionEx<NameIRuleParameterProviderExtended> treeTabs, StructuralMaterialType mt)
        {
            try
            {
                if (treeTabs != null)
                {
                    foreach (NameIRuleParameterProviderExtended treeTab in treeTabs)
                    {
                        try
                        {
                            // Tabs whose provider list is null, and null tabs, are skipped.
                            if (treeTab?.RuleParamProvider != null)
                            {
                                // These four tabs keep their providers' names unchanged.
                                if (treeTab.TAG == "DetailsOnHorElements") continue;
                                if (treeTab.TAG == "VerHoleElements") continue;
                                if (treeTab.TAG == "DetailsOnStud") continue;
                                if (treeTab.TAG == "HorAdditionalElements") continue;

                                foreach (var provider in treeTab.RuleParamProvider)
                                {
                                    // Providers tagged CustomDisplayName are skipped entirely,
                                    // including the nested walk below.
                                    if (provider.TAG == "CustomDisplayName") continue;

                                    // Providers with these three custom tags keep their names, but
                                    // they still reach the double-tab walk below if they are of
                                    // that type.
                                    if (provider.TAG != "CustomHeaderSill" &&
                                        provider.TAG != "JoinedOpeningBottomTrimmer" &&
                                        provider.TAG != "JoinedTrimmerCustomType")
                                    {
                                        provider.DisplayName = GetTabName(Ct, provider.TAG, provider.GroupName, provider.StudsType, mt);

                                        // Nogging providers get whatever GetRomanNumberFromIndex
                                        // returns for their Index appended, and block providers
                                        // get their GetIndexString text. The two checks are
                                        // independent.
                                        if (provider is NoggingInfoVM)
                                            provider.DisplayName += (provider as NoggingInfoVM).GetRomanNumberFromIndex((provider as NoggingInfoVM).Index);

                                        if (provider is NoggingBlockVm)
                                            provider.DisplayName += (provider as NoggingBlockVm).GetIndexString();
                                    }
                                    // Double-tab opening providers hold nested providers inside
                                    // parameter values. Only values that are an
                                    // ObservableCollectionEx of IRuleParameterExtendedProvider are
                                    // walked; the as cast yields null for any other value, which
                                    // is then passed over.
                                    if (provider is DoubleTabOpeningRuleParameterProviderBase)
                                    {
                                        try
                                        {
                                            // The foreach casts each parameter to
                                            // RuleParameterExtended, and a parameter of another
                                            // type throws. That ends this provider's nested walk
                                            // through the catch below, while the outer loop moves
                                            // on to the next provider.
                                            foreach (RuleParameterExtended param in (provider as DoubleTabOpeningRuleParameterProviderBase).RuleParameters)
                                            {
                                                var innerProviders = param.ValueObject as ObservableCollectionEx<IRuleParameterExtendedProvider>;
                                                if (innerProviders != null)
                                                    foreach (var innerProvider in innerProviders)
                                                    {
                                                        if (innerProvider != null)
                                                        {
                                                            // The nested filter differs from the outer one.
                                                            // JoinedOpeningBottomTrimmer and
                                                            // JoinedTrimmerCustomType are renamed here, while
                                                            // CustomHeaderSill and CustomDisplayName are left
                                                            // alone.
                                                            if (innerProvider.TAG != "CustomHeaderSill" &&
                                                                innerProvider.TAG != "CustomDisplayName")
                                                            {
                                                                innerProvider.DisplayName = GetTabName(Ct, innerProvider.TAG, innerProvider.GroupName, innerProvider.StudsType, mt);

                                                                if (innerProvider is NoggingInfoVM)
                                                                    innerProvider.DisplayName += (innerProvider as NoggingInfoVM).GetRomanNumberFromIndex((innerProvider as NoggingInfoVM).Index);
                                                                if (innerProvider is NoggingBlockVm)
                                                                    innerProvider.DisplayName += (innerProvider as NoggingBlockVm).GetIndexString();
                                                            }

                                                        }
                                                    }
                                            }
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the stud-type name from StudTypeUtilities.GetEnumName for the configuration,
        /// material and tab. It falls back to defaultValue (the provider's GroupName in
        /// SetTabNames) when the stud type is INVALID, when the returned name is null or
        /// whitespace, or when the lookup throws.
        /// </summary>
        private string GetTabName(Config.ConfigurationType ct, string tabTag, string defaultValue,StudType st, StructuralMaterialType mt)
        {
            try
            {
                if ((st!=StudType.INVALID))
                {
                    string name = StudTypeUtilities.GetEnumName(st, ct, mt, tabTag);
                    if (!string.IsNullOrWhiteSpace(name))
                        return name;
                }
            }
            catch { }
           return defaultValue;
        }
    }

}
