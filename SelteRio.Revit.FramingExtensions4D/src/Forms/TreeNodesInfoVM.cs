/*
 * Builds and applies the captions, icons, preview keys and visibility flags for the nodes of a
 * framing settings tree, holding one TreeNodeInfoVM per tree entry. The constructors set the wall
 * defaults. Static factories stack host and configuration variants on top of each other (log, then
 * siding, then vertical siding or batten), and each later step overwrites what the earlier one
 * set. Floor and roof instances are made by building a factory result and copying its node
 * references into the new object through SetTo, so both objects share the same node instances. A
 * finished object is pushed onto the real tree tabs by tag, used to rename the tabs' rule
 * parameter providers by stud type, and asked for preview image keys by tag and stud type.
 */
using System.Linq;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using SelteRio.Revit.FramingExtensions4D.Classes.Mark;
using SelteRio.Revit.FramingExtensions4D.Classes.Utils;
using SelteRio.Wpf.Extensions.ObservableCollections;

namespace SelteRio.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Holds one node descriptor per tree entry, plus the host type and configuration type.
    /// GetPreviewImage uses those two types to pick a preview key prefix, and SetTabNames passes
    /// the configuration type on to GetTabName. Node descriptors are mutable reference objects that
    /// the factories edit in place.
    /// </summary>
    public class TreeNodesInfoVM
    {
        /// <summary>
        /// Configuration type. The constructors leave it at the enum's default value, and each
        /// factory assigns it. GetPreviewImage switches on it to pick a prefix, and SetTabNames
        /// passes it to GetTabName.
        /// </summary>
        private Config.ConfigurationType ct;
        /// <summary>
        /// Host type, starting as FloorFrame. The parameterless constructor does not change it, so
        /// an object made with new TreeNodesInfoVM() reports FloorFrame until Ft is assigned.
        /// </summary>
        private FrameHostType _ft = FrameHostType.FloorFrame;

        /// <summary>
        /// Plain accessor without change notification. The two-argument constructor sets it first,
        /// and SetTo(TreeNodesInfoVM) may overwrite it afterwards.
        /// </summary>
        public FrameHostType Ft 
        {
            get => _ft;
            set => _ft = value;
        }
        public Config.ConfigurationType Ct 
        {
            get => ct;
            set => ct = value;
        }

        #region General
        #region Common Settings
        /// <summary>
        /// Common settings node. Field initializers run before any constructor body, so every
        /// instance starts from these wall-frame values. The caption is looked up through
        /// FramingLocalizationUtils once per instance, at construction time.
        /// </summary>
        private TreeNodeInfoVM _commonSettings = new(
            FramingLocalizationUtils.GetString("globalCaptionCommonSettings", ""), 
            "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", 
            "CommonSettings",
            "WallFrame");
        /// <summary>
        /// Each node setter replaces the whole node object. SetTo(TreeNodesInfoVM) uses these
        /// setters to make two tree objects share one node instance.
        /// </summary>
        public TreeNodeInfoVM CommonSettings
        {
            get => _commonSettings;
            set => _commonSettings = value;
        }
        #endregion

        #region WallFraming
        /// <summary>
        /// The fixed English caption is only a starting value. The parameterless constructor always
        /// replaces it with a caption built from the current host string, or with the roof caption.
        /// </summary>
        private TreeNodeInfoVM _wallFraming = new(
           "Wall Framing",
           "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png",
           "WallFraming",
           "OpeningFrame");
        public TreeNodeInfoVM WallFraming
        {
            get => _wallFraming;
            set => _wallFraming = value;
        }
        #endregion

        #region WindowFraming
        /// <summary>
        /// Window framing node. GetPreviewImage falls back to this node's preview key for the
        /// window and opening tags when the stud type has no dedicated key.
        /// </summary>
        private TreeNodeInfoVM _windowFraming = new(
           FramingLocalizationUtils.GetString("globalCaptionWindowFraming", ""), 
           "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png",
           "WindowFraming",
           "WindowFraming");

        public TreeNodeInfoVM WindowFraming
        {
            get => _windowFraming;
            set => _windowFraming = value;
        }
        #endregion

        #region DoorFraming

        /// <summary>
        /// Door framing node. GetPreviewImage falls back to this node's preview key for the door
        /// tag when the stud type has no dedicated key.
        /// </summary>
        private TreeNodeInfoVM _doorFraming = new(
            FramingLocalizationUtils.GetString("globalCaptionDoorFraming", ""),
           "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Door_Framing.png",
           "DoorFraming",
           "DoorFraming");

        public TreeNodeInfoVM DoorFraming
        {
            get => _doorFraming;
            set => _doorFraming = value;
        }
        #endregion

        #region OpeningFraming
        /// <summary>
        /// Opening framing node. Its preview key is also the value GetPreviewImage returns when an
        /// exception escapes the key lookup.
        /// </summary>
        private TreeNodeInfoVM _openingFraming = new(
          FramingLocalizationUtils.GetString("globalCaptionOpeningFraming", ""), 
        "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Opening_Framing.png",
           "OpeningFraming",
           "OpeningFrame");

        public TreeNodeInfoVM OpeningFraming
        {
            get => _openingFraming;
            set => _openingFraming = value;
        }
        #endregion

        #region L-End
        /// <summary>
        /// L connection node. The same caption key is fetched again in the parameterless
        /// constructor, so the caption reflects the localized text at that moment.
        /// </summary>
        private TreeNodeInfoVM _lConnection = new(
           FramingLocalizationUtils.GetString("globalCaptionLConnection", ""), 
           "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\L_Connections.png",
           "LConnection",
           "OpeningFrame");

        public TreeNodeInfoVM LConnection
        {
            get => _lConnection;
            set 
            {
                _lConnection = value;
            } 
        }
        #endregion

        #region T-End
        /// <summary>
        /// T connection node. Floor and roof factories hide it, while the log and nailer factories
        /// end with it visible.
        /// </summary>
        private TreeNodeInfoVM _tConnection = new(
           FramingLocalizationUtils.GetString("globalCaptionTConnection", ""),
            "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\T_Connections.png",
           "TConnection",
           "OpeningFrame");

        public TreeNodeInfoVM TConnection
        {
            get => _tConnection;
            set 
            {
                _tConnection = value;
            } 
        }
        #endregion

        #region F-end
        /// <summary>
        /// Free-end connection node. The parameterless constructor replaces this caption using the
        /// globalCaptionFConnection key, and that value is the one the node keeps.
        /// </summary>
        private TreeNodeInfoVM _fConnection = new(
           FramingLocalizationUtils.GetString("globalCaptionFreeEndConnection", ""),
           "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Free_End_Connection.png",
           "FConnection",
           "OpeningFrame");

        public TreeNodeInfoVM FConnection
        {
            get => _fConnection;
            set => _fConnection = value;
        }
        #endregion

        #region R-End
        /// <summary>
        /// V connection node. The parameterless constructor looks up the same caption key again.
        /// Floor, roof and the floor/roof siding branch hide this node.
        /// </summary>
        private TreeNodeInfoVM _vConnection = new(
            FramingLocalizationUtils.GetString("globalCaptionVConnectionTree", ""), 
            "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\V_Connections.png",
           "VConnection",
           "OpeningFrame");

        public TreeNodeInfoVM VConnection
        {
            get => _vConnection;
            set => _vConnection = value;
        }
        #endregion

        #region Ridge

        /// <summary>
        /// Ridge node. Floor and roof factories give it the floor ridge caption, and the
        /// siding-based factories tie its visibility to IsConcreteVisible.
        /// </summary>
        private TreeNodeInfoVM _ridge = new(
           FramingLocalizationUtils.GetString("globalCaptionRidgeStud", ""), 
           "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Ridge.png",
           "Ridge",
           "OpeningFrame");

        public TreeNodeInfoVM Ridge
        {
            get => _ridge;
            set => _ridge = value;
        }
        #endregion

        #region Nogging
        /// <summary>
        /// First horizontal nogging node. The steel branch of the two-argument constructor swaps
        /// its icon and preview key to the bridging variants. The tab-pushing SetTo maps both the
        /// "Nogging" and the "Bridging" tabs onto this node.
        /// </summary>
        private TreeNodeInfoVM _nogging = new(
           FramingLocalizationUtils.GetString("globalCaptionNogging1", ""), 
           "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png",
           "Nogging",
           "Nogging");

        public TreeNodeInfoVM Nogging
        {
            get => _nogging;
            set => _nogging = value;
        }
        #endregion

        #region 2Nogging
        /// <summary>
        /// Second nogging node. Its preview key is set to "Bridging" again by the two-argument
        /// constructor after the material check. The tab-pushing SetTo maps both "Nogging2" and
        /// "Bridging2" tabs onto it.
        /// </summary>
        private TreeNodeInfoVM _nogging2 = new(
          FramingLocalizationUtils.GetString("globalCaptionNogging2", ""),
          "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png",
          "Nogging", "Bridging");

        public TreeNodeInfoVM Nogging2
        {
            get => _nogging2;
            set => _nogging2 = value;
        }
        #endregion

        #region VerticalNogging
        /// <summary>
        /// Vertical nogging node. The siding and batten factories reuse it for vertical siding,
        /// longitudinal flooring or vertical nogging captions, depending on the host.
        /// </summary>
        private TreeNodeInfoVM _verticalNogging = new(
           FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree", ""), 
           "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\SecondaryNoging.png",
           "Nogging",
           "SecondaryNoggingNotAlternating");

        public TreeNodeInfoVM VerticalNogging
        {
            get => _verticalNogging;
            set => _verticalNogging = value;
        }
        #endregion

        #region CutOpenings
        /// <summary>
        /// Cut openings node, captioned from the horizontal service holes key. Floor and roof
        /// factories switch it to the floor variant of that key. The log factory hides it, and the
        /// siding chain shows it again.
        /// </summary>
        private TreeNodeInfoVM _cutOpenings = new(
            FramingLocalizationUtils.GetString("tabHorizontalServiceHoles", ""),
            
            "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\CutOpenings.png",
            "Nogging", "HorizontalServiceHoles");

        public TreeNodeInfoVM CutOpenings
        {
            get => _cutOpenings;
            set => _cutOpenings = value;
        }

        #endregion

        #region HorAdditionalElements
        /// <summary>
        /// Horizontal additional elements node. SetTabNames skips tabs carrying this tag, so the
        /// providers under that tab keep their own names.
        /// </summary>
        private TreeNodeInfoVM _horAdditionalElements = new(
            FramingLocalizationUtils.GetString("treeHorizontalAdditionalElements", ""), 
            "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddHor.png",
            "Nogging", "AddHorElement");

        public TreeNodeInfoVM HorAdditionalElements
        {
            get => _horAdditionalElements;
            set => _horAdditionalElements = value;
        }

        #endregion

        #region VertHolesElements
        /// <summary>
        /// Vertical holes node. It is pushed to the tab tagged "VerHoleElements", which differs
        /// from this property's name, and SetTabNames skips that tag.
        /// </summary>
        private TreeNodeInfoVM _vertHolesElements = new(
           FramingLocalizationUtils.GetString("tabVerticalServiceHoles", ""), 
           "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png",
           "Nogging",
           "AddVerHoles");

        public TreeNodeInfoVM VertHolesElements
        {
            get => _vertHolesElements;
            set => _vertHolesElements = value;
        }
        #endregion

        #region DetailsOnStud
        /// <summary>
        /// Details-on-stud node. It shares its preview key with DetailsOnHorElements and uses the
        /// vertical holes icon until a factory replaces it.
        /// </summary>
        private TreeNodeInfoVM _detailsOnStud = new(FramingLocalizationUtils.GetString("tabDetailsOnStud", ""), 
            "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png",
            "Nogging",
            "AddDetailsonHorizontal");
        public TreeNodeInfoVM DetailsOnStud 
        {
            get => _detailsOnStud;
            set => _detailsOnStud = value;
        }
        #endregion

        #region DetailsOnHorElements

        /// <summary>
        /// Details-on-horizontal node. SetTabNames leaves tabs tagged "DetailsOnHorElements" and
        /// "DetailsOnStud" with their existing provider names.
        /// </summary>
        private TreeNodeInfoVM _detailsOnHorElements = new(
           FramingLocalizationUtils.GetString("tabDetailsOnHorizontal", ""), 
            "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\DetailsOnHorizontal.png",
            "Nogging",
            "AddDetailsonHorizontal");

        public TreeNodeInfoVM DetailsOnHorElements
        {
            get => _detailsOnHorElements;
            set => _detailsOnHorElements = value;
        }
        #endregion

        #region VerAdditionalElements
        /// <summary>
        /// Vertical additional elements node. The floor and roof factories reassign the same
        /// caption key, and the log, nailer and siding factories keep it visible.
        /// </summary>
        private TreeNodeInfoVM _verAdditionalElements = new(FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", ""),
            "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddVer.png",
            "Nogging",
            "AddVerElement");

        public TreeNodeInfoVM VerAdditionalElements
        {
            get => _verAdditionalElements;
            set => _verAdditionalElements = value;
        }
        #endregion

        #region Brace
        /// <summary>
        /// Brace node. The log and nailer factories hide it. In the siding chain, its final
        /// visibility comes from IsConcreteVisible.
        /// </summary>
        private TreeNodeInfoVM _brace = new(
            FramingLocalizationUtils.GetString("globalCaptionBracing", ""),
            "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bracing.png",
            "Brace",
            "Bracing");

        public TreeNodeInfoVM Brace
        {
            get => _brace;
            set => _brace = value;
        }
        #endregion

        #endregion

        /// <summary>
        /// Builds a tree for a host and material. The parameterless constructor runs first. For
        /// floor or roof hosts, a factory-built tree's nodes and types are then copied onto this
        /// object, replacing every node reference. Example: ft = RoofFrame gives RoofFrame icons,
        /// "Roof"-prefixed preview keys, Ft = RoofFrame and Ct = Wood. Steel material then swaps
        /// the nogging icons to bridging, and non-wall hosts finally take nogging icons from a
        /// folder named after the host type.
        /// </summary>
        public TreeNodesInfoVM(FrameHostType ft, Autodesk.Revit.DB.Structure.StructuralMaterialType mt = Autodesk.Revit.DB.Structure.StructuralMaterialType.Wood) : this()
        {
            // Set before the copy. For any host other than WallFrame and RoofFrame, SetTo below
            // overwrites it with FloorFrame, because that branch always uses GetFloorInfo.
            Ft = ft;
            if (ft != FrameHostType.WallFrame)
            {
                if (ft == FrameHostType.RoofFrame)
                {
                    // GetRoofInfo builds a separate object whose nodes SetTo hands to this one, so
                    // the nodes created by this object's own field initializers are dropped.
                    GetRoofInfo().SetTo(this);
                }
                else
                {
                    // Every non-wall, non-roof host lands here and receives the floor tree,
                    // including its "Floor" preview prefixes.
                    GetFloorInfo().SetTo(this);
                }
            }

            // Runs after any floor/roof copy, so the edits land on the node instances now shared
            // with the factory-built object.
            if (mt == Autodesk.Revit.DB.Structure.StructuralMaterialType.Steel)
            {
                _nogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging.TAG = "Nogging";
                _nogging.PreviewResourceImage = "Bridging";
                _nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging2.TAG = "Nogging";
            }
            // Runs for every material and host. On floor and roof trees, it replaces the prefixed
            // key the factory produced (for example "Bridging" prefixed to "FloorBridging") with
            // plain "Bridging".
            _nogging2.PreviewResourceImage = "Bridging";

            if (ft != FrameHostType.WallFrame)
            {
                // Enum ToString yields the member name, so FloorFrame maps to the Tree\FloorFrame
                // folder that GetFloorInfo also uses. On steel floor or roof trees, these paths
                // replace the bridging icons set just above.
                string hostFolder = ft.ToString();
                _nogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + hostFolder + "\\Noging.png";
                _nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + hostFolder + "\\ContinuousNoging.png";
            }
        }

        /// <summary>
        /// Applies captions that depend on global state at construction time. The wall framing
        /// caption joins the current host string with the framing caption, and roof mode replaces
        /// it with a roof-specific caption. Every factory calls this constructor, so global state
        /// at call time decides these captions in each factory result.
        /// </summary>
        public TreeNodesInfoVM()
        {
            _wallFraming.DisplayName = GLOBAL_STATE.GetFrameHostString() + " " + FramingLocalizationUtils.GetString("globalCaptionFraming", "");
            if (GLOBAL_STATE.IsRoof())
            {
                _wallFraming.DisplayName = FramingLocalizationUtils.GetString("globalCaptionStudTopBottomPlateTreeNodeTextRoof", "");
            }

            // Reloads the connection captions after the field initializers have run. FConnection
            // ends with the globalCaptionFConnection text, not the free-end caption from its
            // initializer.
            LConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionLConnection", "");
            TConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionTConnection", "");
            VConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVConnectionTree", "");
            FConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionFConnection", "");

        }

        /// <summary>
        /// Returns a new wood floor tree. Every node icon moves to the Tree\FloorFrame folder, the
        /// door and L, T and V connection nodes are hidden while window and ridge are shown, and
        /// most preview keys get a "Floor" prefix. The common settings key is assigned outright
        /// instead of prefixed.
        /// </summary>
        public static TreeNodesInfoVM GetFloorInfo()
        {
            TreeNodesInfoVM treeInfo = new TreeNodesInfoVM();
            treeInfo.Ft = Classes.DataClasses.FrameHostType.FloorFrame;
            treeInfo.Ct = Config.ConfigurationType.Wood;

            // DetailsOnStud reuses the details-on-horizontal icon, and VerticalNogging reuses the
            // continuous nogging icon of Nogging2.
            treeInfo.CommonSettings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Common_Settings.png";
            treeInfo.WallFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Wall_Framing.png";
            treeInfo.WindowFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Window_Framing.png";
            treeInfo.DoorFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Door_Framing.png";
            treeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Opening_Framing.png";
            treeInfo.LConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\L_Connections.png";
            treeInfo.TConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\T_Connections.png";
            treeInfo.FConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Free_End_Connection.png";
            treeInfo.VConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\V_Connections.png";
            treeInfo.Ridge.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Ridge.png";
            treeInfo.Nogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Noging.png";
            treeInfo.Nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            treeInfo.Brace.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Bracing.png";
            treeInfo.HorAdditionalElements.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddHor.png";
            treeInfo.VerAdditionalElements.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddVer.png";
            treeInfo.CutOpenings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\CutOpenings.png";
            treeInfo.DetailsOnHorElements.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            treeInfo.DetailsOnStud.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            treeInfo.VertHolesElements.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\VerticalHoles.png";

            // Assigned directly rather than prefixed, so it does not depend on the initializer
            // value "WallFrame".
            treeInfo.CommonSettings.PreviewResourceImage = "FloorWallFrame";

            treeInfo.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", "");

            // The details and service hole captions switch to floor-specific text keys.
            treeInfo.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor", "");
            treeInfo.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor", "");
            treeInfo.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor", "");
            treeInfo.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor", "");

            // Only these six flags are set here. The other nodes keep the visibility they were
            // created with.
            treeInfo.WindowFraming.IsVisible = true;
            treeInfo.DoorFraming.IsVisible = false;
            treeInfo.Ridge.IsVisible = true;
            treeInfo.LConnection.IsVisible = false;
            treeInfo.TConnection.IsVisible = false;
            treeInfo.VConnection.IsVisible = false;


            treeInfo.Ridge.DisplayName = FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor", "");

            // Prefixing builds on the initializer keys: WallFraming "OpeningFrame" becomes
            // "FloorOpeningFrame", and VerticalNogging "SecondaryNoggingNotAlternating" becomes
            // "FloorSecondaryNoggingNotAlternating". Applying these lines twice to the same object
            // would double the prefix.
            string prefix = "Floor";
            treeInfo.WallFraming.PreviewResourceImage = prefix + treeInfo.WallFraming.PreviewResourceImage;
            treeInfo.WindowFraming.PreviewResourceImage = prefix + treeInfo.WindowFraming.PreviewResourceImage;
            treeInfo.DoorFraming.PreviewResourceImage = prefix + treeInfo.DoorFraming.PreviewResourceImage;
            treeInfo.OpeningFraming.PreviewResourceImage = prefix + treeInfo.OpeningFraming.PreviewResourceImage;
            treeInfo.LConnection.PreviewResourceImage = prefix + treeInfo.LConnection.PreviewResourceImage;
            treeInfo.TConnection.PreviewResourceImage = prefix + treeInfo.TConnection.PreviewResourceImage;
            treeInfo.FConnection.PreviewResourceImage = prefix + treeInfo.FConnection.PreviewResourceImage;
            treeInfo.VConnection.PreviewResourceImage = prefix + treeInfo.VConnection.PreviewResourceImage;
            treeInfo.Ridge.PreviewResourceImage = prefix + treeInfo.Ridge.PreviewResourceImage;
            treeInfo.Nogging.PreviewResourceImage = prefix + treeInfo.Nogging.PreviewResourceImage;
            treeInfo.Nogging2.PreviewResourceImage = prefix + treeInfo.Nogging2.PreviewResourceImage;
            treeInfo.VerticalNogging.PreviewResourceImage = prefix + treeInfo.VerticalNogging.PreviewResourceImage; 
            treeInfo.Brace.PreviewResourceImage = treeInfo.Brace.PreviewResourceImage;

            return treeInfo;
        }

        /// <summary>
        /// Same steps as GetFloorInfo, using the Tree\RoofFrame folder and a "Roof" prefix. The
        /// captions for details, service holes and ridge reuse the floor text keys.
        /// </summary>
        public static TreeNodesInfoVM GetRoofInfo()
        {
            TreeNodesInfoVM treeInfo = new TreeNodesInfoVM();
            treeInfo.Ft = Classes.DataClasses.FrameHostType.RoofFrame;
            treeInfo.Ct = Config.ConfigurationType.Wood;

            // Each icon points into the RoofFrame folder with the same file names as the floor
            // tree. DetailsOnStud again reuses the details-on-horizontal icon.
            treeInfo.CommonSettings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Common_Settings.png";
            treeInfo.WallFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Wall_Framing.png";
            treeInfo.WindowFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Window_Framing.png";
            treeInfo.DoorFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Door_Framing.png";
            treeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Opening_Framing.png";
            treeInfo.LConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\L_Connections.png";
            treeInfo.TConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\T_Connections.png";
            treeInfo.FConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Free_End_Connection.png";
            treeInfo.VConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\V_Connections.png";
            treeInfo.Ridge.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Ridge.png";
            treeInfo.Nogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Noging.png";
            treeInfo.Nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
            treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
            treeInfo.Brace.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Bracing.png";
            treeInfo.HorAdditionalElements.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddHor.png";
            treeInfo.VerAdditionalElements.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddVer.png";
            treeInfo.CutOpenings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\CutOpenings.png";
            treeInfo.DetailsOnHorElements.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";
            treeInfo.DetailsOnStud.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";
            treeInfo.VertHolesElements.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\VerticalHoles.png";

            // Common settings gets "RoofWallFrame" directly, matching the floor factory's
            // unprefixed assignment.
            treeInfo.CommonSettings.PreviewResourceImage = "RoofWallFrame";

            treeInfo.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", "");

            treeInfo.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor", "");
            treeInfo.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor", "");
            treeInfo.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor", "");
            treeInfo.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor", "");

            treeInfo.WindowFraming.IsVisible = true;
            treeInfo.DoorFraming.IsVisible = false;
            treeInfo.Ridge.IsVisible = true;
            treeInfo.LConnection.IsVisible = false;
            treeInfo.TConnection.IsVisible = false;
            treeInfo.VConnection.IsVisible = false;

            treeInfo.Ridge.DisplayName = FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor", "");

            // Example: Nogging "Nogging" becomes "RoofNogging", and Nogging2 "Bridging" becomes
            // "RoofBridging". The two-argument constructor later resets Nogging2's key to
            // "Bridging".
            string prefix = "Roof";
            treeInfo.WallFraming.PreviewResourceImage = prefix + treeInfo.WallFraming.PreviewResourceImage;
            treeInfo.WindowFraming.PreviewResourceImage = prefix + treeInfo.WindowFraming.PreviewResourceImage;
            treeInfo.DoorFraming.PreviewResourceImage = prefix + treeInfo.DoorFraming.PreviewResourceImage;
            treeInfo.OpeningFraming.PreviewResourceImage = prefix + treeInfo.OpeningFraming.PreviewResourceImage;
            treeInfo.LConnection.PreviewResourceImage = prefix + treeInfo.LConnection.PreviewResourceImage;
            treeInfo.TConnection.PreviewResourceImage = prefix + treeInfo.TConnection.PreviewResourceImage;
            treeInfo.FConnection.PreviewResourceImage = prefix + treeInfo.FConnection.PreviewResourceImage;
            treeInfo.VConnection.PreviewResourceImage = prefix + treeInfo.VConnection.PreviewResourceImage;
            treeInfo.Ridge.PreviewResourceImage = prefix + treeInfo.Ridge.PreviewResourceImage;
            treeInfo.Nogging.PreviewResourceImage = prefix + treeInfo.Nogging.PreviewResourceImage;
            treeInfo.Nogging2.PreviewResourceImage = prefix + treeInfo.Nogging2.PreviewResourceImage;
            treeInfo.VerticalNogging.PreviewResourceImage = prefix + treeInfo.VerticalNogging.PreviewResourceImage;
            treeInfo.Brace.PreviewResourceImage = treeInfo.Brace.PreviewResourceImage;

            return treeInfo;
        }

        /// <summary>
        /// Base of the siding, vertical siding and batten chain. It starts from a wall-frame wood
        /// tree, so no floor or roof copy takes place. It then sets Ct to WoodLog, points icons
        /// into the Tree\Log folder, and uses "LogOpeningFrame" style preview keys.
        /// </summary>
        public static TreeNodesInfoVM GetLogInfo(Classes.DataClasses.FrameHostType ft)
        {
            // With WallFrame, the two-argument constructor skips both of its host branches, so Ft
            // stays WallFrame and the nogging icons keep their initializer paths until replaced
            // below.
            TreeNodesInfoVM treeInfo = new TreeNodesInfoVM(Classes.DataClasses.FrameHostType.WallFrame, Autodesk.Revit.DB.Structure.StructuralMaterialType.Wood);
            treeInfo.Ct = Config.ConfigurationType.WoodLog;

            // The common settings preview key is set directly to "LogWallFrame". GetPreviewImage
            // maps WoodLog to the "Log" prefix for stud-level keys.
            treeInfo.CommonSettings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Common_Settings.png";
            treeInfo.CommonSettings.PreviewResourceImage = "LogWallFrame";
            treeInfo.WallFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Wall_Framing.png";
            treeInfo.WindowFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Window_Framing.png";
            treeInfo.WindowFraming.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.DoorFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Door_Framing.png";
            treeInfo.DoorFraming.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Opening_Framing.png";
            treeInfo.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.LConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\L_Connections.png";


            treeInfo.TConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\T_Connections.png";
            treeInfo.FConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Free_End_Connection.png";
            treeInfo.VConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\V_Connections.png";
            treeInfo.Ridge.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Ridge.png";
            treeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.Nogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            treeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.Nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            treeInfo.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";
            // This caption is a fixed English string, not a localized lookup. GetSidingInfo
            // replaces it for siding trees.
            treeInfo.Nogging.DisplayName = "Wood Log";

            treeInfo.Brace.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Bracing.png";

            // Log trees show all four connection nodes and both additional element nodes, and hide
            // brace, ridge, cut openings, details on stud and horizontal elements, and vertical
            // holes.
            treeInfo.Brace.IsVisible = false;
            treeInfo.Ridge.IsVisible = false;
            treeInfo.LConnection.IsVisible = true;
            treeInfo.TConnection.IsVisible = true;
            treeInfo.VConnection.IsVisible = true;
            treeInfo.FConnection.IsVisible = true;
            treeInfo.CutOpenings.IsVisible = false;
            treeInfo.HorAdditionalElements.IsVisible = true;
            treeInfo.DetailsOnStud.IsVisible = false;
            treeInfo.VerAdditionalElements.IsVisible = true;
            treeInfo.VertHolesElements.IsVisible = false;
            treeInfo.DetailsOnHorElements.IsVisible = false;


            // The door preview now points at the bottom plate cut key instead of the
            // "LogOpeningFrame" set above. The connection preview keys are set after their icons.
            treeInfo.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
            treeInfo.LConnection.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.TConnection.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.FConnection.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.VConnection.PreviewResourceImage = "LogOpeningFrame";
            // Nogging2 ends with the shared Tree\Noging.png icon, replacing the Log-folder icon
            // assigned earlier in this method.
            treeInfo.Nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

            return treeInfo;
        }

        /// <summary>
        /// Builds a wall-frame wood tree with the caller's configuration type and icons from the
        /// Tree\Nail folder. Ct is assigned before the visibility step so that
        /// IsHorizontalNoggingVisible receives it.
        /// </summary>
        public static TreeNodesInfoVM GetNailerInfo(Classes.DataClasses.FrameHostType ft, Config.ConfigurationType cf)
        {
            TreeNodesInfoVM treeInfo = new TreeNodesInfoVM(Classes.DataClasses.FrameHostType.WallFrame, Autodesk.Revit.DB.Structure.StructuralMaterialType.Wood);
            treeInfo.Ct = cf;

            treeInfo.CommonSettings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Common_Settings.png";
            // The common settings preview key is fixed to "NailerWallFrame". The other nodes keep
            // the preview keys from the wall-frame constructor.
            treeInfo.CommonSettings.PreviewResourceImage = "NailerWallFrame";
            treeInfo.WallFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Wall_Framing.png";
            treeInfo.WindowFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Window_Framing.png";
            treeInfo.DoorFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Door_Framing.png";
            treeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Opening_Framing.png";
            treeInfo.LConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\L_Connections.png";
            treeInfo.TConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\T_Connections.png";
            treeInfo.FConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Free_End_Connection.png";
            treeInfo.VConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\V_Connections.png";
            treeInfo.Ridge.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Ridge.png";
            treeInfo.Nogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            treeInfo.Nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\SecondaryNoging.png";
            treeInfo.Brace.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Bracing.png";
            treeInfo.Brace.IsVisible = false;

            // Horizontal nogging is hidden while the concrete tool is active, unless OPEN_ALL_TREE
            // is set.
            treeInfo.Nogging.IsVisible = IsHorizontalNoggingVisible(treeInfo.Ct);

            treeInfo.Nogging2.IsVisible = true;
            treeInfo.TConnection.IsVisible = false;
            treeInfo.DetailsOnStud.IsVisible = false; ;
            treeInfo.CutOpenings.IsVisible = false;
            treeInfo.HorAdditionalElements.IsVisible = true;
            treeInfo.VerAdditionalElements.IsVisible = true;
            treeInfo.VertHolesElements.IsVisible = false;
            treeInfo.DetailsOnHorElements.IsVisible = false;

            // TConnection ends visible, because this assignment comes after the earlier false one.
            treeInfo.TConnection.IsVisible = true;

            return treeInfo;
        }


        /// <summary>
        /// Builds on GetSidingInfo, so the siding visibility and captions stay, then swaps in the
        /// vertical siding configuration, preview keys and some icons. Ct becomes VerticalSiding
        /// only after GetSidingInfo has worked with Siding, and GetPreviewImage then reads it as
        /// the "VerticalSiding" prefix.
        /// </summary>
        public static TreeNodesInfoVM GetVerticalSidingInfo(Classes.DataClasses.FrameHostType ft)
        {
            TreeNodesInfoVM treeInfo = GetSidingInfo(ft);
            treeInfo.Ct = Config.ConfigurationType.VerticalSiding;

            treeInfo.CommonSettings.PreviewResourceImage = "VerticalSidingWallFrame";

            // These preview keys are set for every host, so on floor and roof hosts they also
            // replace the flooring keys GetSidingInfo assigned.
            treeInfo.OpeningFraming.PreviewResourceImage = "VerticalSidingOpeningFrame";
            treeInfo.FConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            treeInfo.LConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            treeInfo.TConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            treeInfo.DoorFraming.PreviewResourceImage = "VerticalSidingWallFraming_Bottom_Plate_Cut";
            treeInfo.Nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
            // Both nogging nodes keep the log opening preview key whatever the host.
            treeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
            // The second assignment is the icon VerticalNogging keeps. CommonSettings reuses the
            // same vertical nogging icon.
            treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
            treeInfo.CommonSettings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";

            return treeInfo;
        }

        /// <summary>
        /// Starts from GetLogInfo and switches to Ct Siding with siding captions. Floor and roof
        /// hosts get icons from a Floor_Flooring or Roof_Flooring folder and flooring captions.
        /// Wall hosts get vertical siding icons and log connection keys. Visibility for cut
        /// openings, ridge, brace and the detail nodes is then set the same way for both branches.
        /// </summary>
        public static TreeNodesInfoVM GetSidingInfo(Classes.DataClasses.FrameHostType ft)
        {
            TreeNodesInfoVM treeInfo = GetLogInfo(ft);
            treeInfo.Ct = Config.ConfigurationType.Siding;

            // Set for every host. Floor and roof hosts override it with "FlooringWallFrame" in the
            // branch below.
            treeInfo.CommonSettings.PreviewResourceImage = "SidingWallFrame";

            treeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("enumFrameLayerTypeSiding", "Horizontal Siding");
            treeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalSiding", "");

            // Any host other than WallFrame takes this branch. Only RoofFrame picks the "Roof"
            // prefix, and every other host uses "Floor".
            if (ft != FrameHostType.WallFrame)
            {
                string prefixResImage = "Floor";
                if (ft == FrameHostType.RoofFrame)
                {
                    prefixResImage = "Roof";
                }

                // Example: ft = RoofFrame gives ...\Tree\Roof_Flooring\Common_Settings.png. Both
                // nogging nodes reuse this common settings icon from the same folder.
                treeInfo.CommonSettings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\Common_Settings.png";
                treeInfo.CommonSettings.PreviewResourceImage = "FlooringWallFrame";
                treeInfo.WallFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\Wall_Framing.png";
                treeInfo.WindowFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\Window_Framing.png";
                treeInfo.WindowFraming.PreviewResourceImage = "LogOpeningFrame";
                treeInfo.DoorFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\Door_Framing.png";
                treeInfo.DoorFraming.PreviewResourceImage = "LogOpeningFrame";
                treeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\Opening_Framing.png";
                treeInfo.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";
                treeInfo.LConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\L_Connections.png";
                treeInfo.TConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\T_Connections.png";
                treeInfo.FConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\Free_End_Connection.png";
                treeInfo.VConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\V_Connections.png";
                treeInfo.Ridge.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\Ridge.png";
                treeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
                treeInfo.Nogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\Common_Settings.png";
                treeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
                treeInfo.Nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\Common_Settings.png";
                treeInfo.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
                treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\FLFlooring.png";
           

                // Fixed English caption for the second nogging node on floor and roof hosts.
                treeInfo.Nogging2.DisplayName = "Flooring";
                treeInfo.Brace.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Flooring\\Bracing.png";
                treeInfo.CommonSettings.PreviewResourceImage = "FlooringWallFrame";

                // Floor and roof flooring trees hide the door and L, T and V connection nodes and
                // brace, and show the free end, both nogging rows and vertical nogging. Brace is
                // recomputed after the branch.
                treeInfo.WallFraming.IsVisible = true;
                treeInfo.WindowFraming.IsVisible = true;
                treeInfo.DoorFraming.IsVisible = false;
                treeInfo.LConnection.IsVisible = false;
                treeInfo.FConnection.IsVisible = true;
                treeInfo.VConnection.IsVisible = false;
                treeInfo.TConnection.IsVisible = false;
                treeInfo.Nogging2.IsVisible = true;
                treeInfo.Brace.IsVisible = false;
                treeInfo.VerticalNogging.IsVisible = true;
                treeInfo.Ridge.IsVisible = IsRidgeVisible(treeInfo.Ct);
                treeInfo.Nogging.IsVisible = IsHorizontalNoggingVisible(treeInfo.Ct);

                // Vertical nogging becomes longitudinal flooring and the first nogging becomes
                // transverse flooring. Both are looked up by text key.
                treeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionLongitudinalFlooring", "");
                treeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionTransverseFlooring", "");

                // These three icons come from the host frame folder, for example
                // Tree\FloorFrame\AddVer.png, not from the flooring folder.
                treeInfo.VerAdditionalElements.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "Frame\\AddVer.png";
                treeInfo.HorAdditionalElements.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "Frame\\AddHor.png";
                treeInfo.CutOpenings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "Frame\\CutOpenings.png";
            }
            else
            {
                // Wall hosts: vertical nogging and Nogging2 get vertical siding and
                // non-alternating keys. VerticalNogging's icon is assigned twice, and the
                // VerticalNoging.png path is the one that stays.
                treeInfo.VerticalNogging.PreviewResourceImage = "VerticalSidingOpeningFrame";
                treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
                treeInfo.Nogging2.PreviewResourceImage = "NoggingNotAlternating";
                treeInfo.Nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";

                // The door and connection preview keys repeat the log values set in GetLogInfo, so
                // they stay log-based on wall siding.
                treeInfo.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
                treeInfo.LConnection.PreviewResourceImage = "LogOpeningFrame";
                treeInfo.TConnection.PreviewResourceImage = "LogOpeningFrame";
                treeInfo.FConnection.PreviewResourceImage = "LogOpeningFrame";
                treeInfo.VConnection.PreviewResourceImage = "LogOpeningFrame";

                treeInfo.LConnection.IsVisible = true;
                treeInfo.FConnection.IsVisible = true;
                treeInfo.Ridge.IsVisible = IsRidgeVisible(treeInfo.Ct);
                treeInfo.TConnection.IsVisible = true;
            }

            // Runs for every host after the branch. The ridge result from inside either branch is
            // computed again with the same input. The brace set hidden in the floor/roof branch is
            // replaced by IsBraceVisible.
            treeInfo.CutOpenings.IsVisible = true;
           treeInfo.Ridge.IsVisible = IsRidgeVisible(treeInfo.Ct);
            treeInfo.HorAdditionalElements.IsVisible = true;
            treeInfo.VerAdditionalElements.IsVisible = true;

            treeInfo.Brace.IsVisible = IsBraceVisible(treeInfo.Ct);
            // The detail and vertical hole nodes stay hidden for every siding host.
            treeInfo.DetailsOnStud.IsVisible = false;
            treeInfo.VertHolesElements.IsVisible = false;
            treeInfo.DetailsOnHorElements.IsVisible = false;

            return treeInfo;
        }

        /// <summary>
        /// Delegates to IsConcreteVisible, so ridge, brace and horizontal nogging visibility all
        /// follow the same global rule.
        /// </summary>
        private static bool IsRidgeVisible(Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }

        private static bool IsBraceVisible(Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }


        private static bool IsHorizontalNoggingVisible(Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }


        /// <summary>
        /// Returns true when the concrete tool is not active, or when OPEN_ALL_TREE forces every
        /// node open. Example: concrete tool on and flag off gives false, so ridge, brace and
        /// horizontal nogging are hidden.
        /// </summary>
        public static bool IsConcreteVisible()
        {
            return !GLOBAL_STATE.IsConcreteTool() || GLOBAL_SETTINGS.OPEN_ALL_TREE;
        }

        /// <summary>
        /// Builds on GetSidingInfo with Ct Batting and "BattenOpeningFrame" preview keys for
        /// openings, noggings and connections. Floor and roof hosts move icons into a Floor_Batten
        /// or Roof_Batten folder and hide the L and T connections and the second nogging. Wall
        /// hosts use horizontal nailer icons and captions.
        /// </summary>
        public static TreeNodesInfoVM GetBattenInfo(Classes.DataClasses.FrameHostType ft)
        {
            TreeNodesInfoVM treeInfo = GetSidingInfo(ft);
            treeInfo.Ct = Config.ConfigurationType.Batting;


            treeInfo.CommonSettings.PreviewResourceImage = "SidingWallFrame";
            // Fixed English caption. Both branches below replace it: floor/roof with "Batten",
            // wall with the horizontal nailer caption.
            treeInfo.Nogging.DisplayName = "Horizontal Siding";
            treeInfo.WindowFraming.PreviewResourceImage = "BattenOpeningFrame";
            treeInfo.DoorFraming.PreviewResourceImage = "BattenOpeningFrame";
            treeInfo.OpeningFraming.PreviewResourceImage = "BattenOpeningFrame";

            treeInfo.Nogging.PreviewResourceImage = "BattenOpeningFrame";
            treeInfo.Nogging2.PreviewResourceImage = "BattenOpeningFrame";
            treeInfo.VerticalNogging.PreviewResourceImage = "BattenOpeningFrame";

            treeInfo.LConnection.PreviewResourceImage = "BattenOpeningFrame";
            treeInfo.TConnection.PreviewResourceImage = "BattenOpeningFrame";
            treeInfo.FConnection.PreviewResourceImage = "BattenOpeningFrame";
            treeInfo.VConnection.PreviewResourceImage = "BattenOpeningFrame";

            // Only RoofFrame selects the "Roof" folder prefix. Every other non-wall host uses
            // "Floor".
            if (ft != FrameHostType.WallFrame)
            {
                string prefixResImage = "Floor";
                if (ft == FrameHostType.RoofFrame)
                {
                    prefixResImage = "Roof";
                }

                treeInfo.CommonSettings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\Common_Settings.png";
                treeInfo.WallFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\Wall_Framing.png";
                treeInfo.WindowFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\Window_Framing.png";
                treeInfo.DoorFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\Door_Framing.png";
                treeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\Opening_Framing.png";
                treeInfo.LConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\L_Connections.png";
                treeInfo.TConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\T_Connections.png";
                treeInfo.FConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\Free_End_Connection.png";
                treeInfo.VConnection.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\V_Connections.png";
                treeInfo.Ridge.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\Ridge.png";
                treeInfo.Nogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\Noging.png";
                treeInfo.Nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\Noging.png";
                // Vertical nogging takes its icon from the host frame folder, for example
                // Tree\RoofFrame\ContinuousNoging.png, not from the batten folder.
                treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "Frame\\ContinuousNoging.png";

                treeInfo.Brace.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefixResImage + "_Batten\\Bracing.png";

                treeInfo.CommonSettings.PreviewResourceImage = "BattenWallFrame";
                treeInfo.Nogging.DisplayName = "Batten";

                // Floor and roof connection previews use a free-end key for L, T and F. V keeps
                // "BattenOpeningFrame" from above.
                treeInfo.LConnection.PreviewResourceImage = "BattenFreeEnd";
                treeInfo.TConnection.PreviewResourceImage = "BattenFreeEnd";
                treeInfo.FConnection.PreviewResourceImage = "BattenFreeEnd";

                // Floor/roof batten trees show wall framing, free end and vertical nogging, and
                // hide the L and T connections and the second nogging.
                treeInfo.WallFraming.IsVisible = true;
                treeInfo.LConnection.IsVisible = false;
                treeInfo.FConnection.IsVisible = true;
                treeInfo.Ridge.IsVisible = IsRidgeVisible(treeInfo.Ct);

                treeInfo.TConnection.IsVisible = false;
                treeInfo.Nogging2.IsVisible = false;
                treeInfo.VerticalNogging.IsVisible = true;
            }
            else
            {
                // Wall battens reuse the log secondary nogging icon for vertical nogging.
                treeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";
                treeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer", "");
                treeInfo.Nogging2.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer2", "");
                treeInfo.Nogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

                // This later assignment, from the HorizontalNailer folder, is the icon Nogging
                // keeps.
                treeInfo.Nogging.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
                treeInfo.CommonSettings.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
                treeInfo.Nogging2.ResourceImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                treeInfo.CommonSettings.PreviewResourceImage = "HorizontalNailerWallFrame";
                // Wall battens show the L and F connections. Ridge follows the global concrete
                // rule.
                treeInfo.LConnection.IsVisible = true;
                treeInfo.FConnection.IsVisible = true;
                treeInfo.Ridge.IsVisible = IsRidgeVisible(treeInfo.Ct);
            }
            // Applies to both branches and replaces the siding or longitudinal flooring caption
            // that GetSidingInfo gave this node.
            treeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree", "");

            return treeInfo;
        }

        /// <summary>
        /// Copies both types and every node reference onto the target. Afterwards the target and
        /// this object share the same node instances, so a change made through one is seen through
        /// the other. A null target is ignored. A new node property must be added here and in the
        /// tab-based SetTo to be carried over.
        /// </summary>
        public void SetTo(TreeNodesInfoVM TreeInfo)
        {
            if (TreeInfo != null)
            {
                TreeInfo.Ct = this.Ct;
                TreeInfo.Ft = this.Ft;
                TreeInfo.CommonSettings = this.CommonSettings;
                TreeInfo.WallFraming = this.WallFraming;
                TreeInfo.WindowFraming = this.WindowFraming;
                TreeInfo.DoorFraming = this.DoorFraming;
                TreeInfo.OpeningFraming = this.OpeningFraming;
                TreeInfo.LConnection = this.LConnection;
                TreeInfo.TConnection = this.TConnection;
                TreeInfo.FConnection = this.FConnection;
                TreeInfo.VConnection = this.VConnection;
                TreeInfo.Ridge = this.Ridge;
                TreeInfo.Nogging = this.Nogging;
                TreeInfo.Nogging2 = this.Nogging2;
                TreeInfo.VerticalNogging = this.VerticalNogging;
                TreeInfo.Brace = this.Brace;
                TreeInfo.CutOpenings = this.CutOpenings;
                TreeInfo.HorAdditionalElements = this.HorAdditionalElements;
                TreeInfo.VerAdditionalElements = this.VerAdditionalElements;
                TreeInfo.VertHolesElements = this.VertHolesElements;
                TreeInfo.DetailsOnHorElements = this.DetailsOnHorElements;
                TreeInfo.DetailsOnStud = this.DetailsOnStud;
            }
        }
        /// <summary>
        /// Pushes caption, icon and visibility from each node onto the first tab whose TAG matches
        /// a fixed string. Tabs with no match are skipped, and with duplicate tags only the first
        /// tab is updated. Each lookup has its own catch, so a failing tab, or a null collection
        /// making FirstOrDefault throw, does not stop the remaining ones.
        /// </summary>
        internal void SetTo(ObservableCollectionEx<NameIRuleParameterProviderExtended> TreeTabs)
        {
            try
            {
                try
                {
                    // The lookup uses these fixed strings, not the nodes' own TAG values, so a
                    // node's TAG does not decide which tab it updates.
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CommonSettings"), CommonSettings);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WallFraming"), WallFraming);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WindowFraming"), WindowFraming);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DoorFraming"), DoorFraming);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "OpeningFraming"), OpeningFraming);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "LConnection"), LConnection);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "TConnection"), TConnection);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "FConnection"), FConnection);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VConnection"), VConnection);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Ridge"), Ridge);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging"), Nogging);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging2"), Nogging2);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerticalNogging"), VerticalNogging);
                }
                catch
                {

                }
                // Bridging tabs reuse the nogging nodes: "Bridging" takes Nogging's values and
                // "Bridging2" takes Nogging2's. A tree with both nogging and bridging tabs
                // therefore shows identical captions and icons on each pair.
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging"), Nogging);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging2"), Nogging2);
                }
                catch
                {

                }


                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CutOpenings"), CutOpenings);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Brace"), Brace);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "HorAdditionalElements"), HorAdditionalElements);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerAdditionalElements"), VerAdditionalElements);
                }
                catch
                {

                }

                // The tab tag "VerHoleElements" differs from the property name VertHolesElements.
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerHoleElements"), VertHolesElements);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnHorElements"), DetailsOnHorElements);
                }
                catch
                {

                }

                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnStud"), DetailsOnStud);
                }
                catch
                {

                }

            }
            catch
            {
                ;
            }
        }
        /// <summary>
        /// Copies caption and icon. Visibility is copied only while OPEN_ALL_TREE is off, so with
        /// it on the tab keeps its current visibility. A null nodeInfo throws on the first read,
        /// inside the try, and the tab is left unchanged.
        /// </summary>
        private void SetTo(NameIRuleParameterProviderExtended realNode, TreeNodeInfoVM nodeInfo)
        {
            try
            {
                if (realNode != null)
                {
                    realNode.Name = nodeInfo.DisplayName;
                    realNode.ImageResourceName = nodeInfo.ResourceImage;
                    if (!GLOBAL_SETTINGS.OPEN_ALL_TREE) realNode.IsVisible = nodeInfo.IsVisible;
                }
            } catch
            {
            }
        }

        /// <summary>
        /// Returns a preview image key built from a configuration prefix plus a name chosen by tag
        /// and stud type. Example: Ct = Batting, tag "DoorFraming" and KingStud give
        /// "BattenDoorFraming_King_Studs". Ct = Wood on a wall host gives "DoorFraming_King_Studs".
        /// </summary>
        public string GetPreviewImage(string tag, StudType studType)
        {
            string prefixImage = "";
            // The prefix starts empty, so configuration types not listed below, such as the nailer
            // types, get unprefixed keys.
            switch (Ct)
            {
                case Config.ConfigurationType.VerticalSiding:
                    prefixImage = "VerticalSiding";
                    break;
                case Config.ConfigurationType.WoodLog:
                case Config.ConfigurationType.Siding:
                    prefixImage = "Log";
                    break;
                case Config.ConfigurationType.Batting:
                    prefixImage = "Batten";
                    break;
                // Wood gets "Floor" for any non-wall host, including RoofFrame.
                case Config.ConfigurationType.Wood:
                    if(this.Ft != FrameHostType.WallFrame)
                    {
                        prefixImage = "Floor";
                    }

                break;
            }

            try
            {
                switch (tag)
                {
                    case "OpeningFraming":
                    case "WindowFraming":
                        // Header and top-support header studs share one key. The other listed stud
                        // types each map to their own window framing key.
                        switch (studType)
                        {
                            case StudType.HeaderStud:
                            case StudType.TopSupportHeaderStud:
                                return prefixImage + "WindowFraming_Header";
                            case StudType.KingStud:
                                return prefixImage + "WindowFraming_King_Studs";
                            case StudType.SillStud:
                                return prefixImage + "WindowFraming_Sill";
                            case StudType.TrimmerStud:
                                return prefixImage + "WindowFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud:
                                return prefixImage + "WindowFraming_Top_Trimmer_Studs";
                            case StudType.BottomCripleStud:
                                return prefixImage + "WindowFraming_Bottom_Cripple_Studs";
                            case StudType.TopCrippleStud:
                                return prefixImage + "WindowFraming_Top_Cripple_Studs";
                            case StudType.BottomTrimmerStud:
                                return prefixImage + "WindowFraming_Bottom_Trimmer_Studs";
                        }
                        // Stud types without a dedicated key fall back to the window node's stored
                        // preview key, which already carries any factory prefix, so no prefix is
                        // added here.
                        return WindowFraming.PreviewResourceImage;
                    case "DoorFraming":
                        switch (studType)
                        {
                            case StudType.HeaderStud:
                            case StudType.TopSupportHeaderStud:
                                return prefixImage + "DoorFraming_Header";
                            case StudType.KingStud:
                                return prefixImage + "DoorFraming_King_Studs";
                            case StudType.SillStud:
                                // Door sills use the window sill key.
                                return prefixImage + "WindowFraming_Sill";
                            case StudType.TrimmerStud:
                                return prefixImage + "DoorFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud:
                                return prefixImage + "DoorFraming_Top_Trimmer_Studs";
                            case StudType.TopCrippleStud:
                                return prefixImage + "DoorFraming_Top_Cripple_Studs";
                        }
                        // Unlisted door stud types, such as bottom cripple or bottom trimmer
                        // studs, fall back to the door node's stored preview key.
                        return DoorFraming.PreviewResourceImage;
                    // Any other tag, including the wall, connection and nogging tags, is resolved
                    // by stud type alone, except for bottom plates and noggings, which also read
                    // the tag.
                    default:
                        switch (studType)
                        {
                            case StudType.BottomStud:
                                switch (tag)
                                {
                                    // For bottom plates the tag picks the cut or not-cut variant.
                                    // The second tag contains a double underscore and must match
                                    // exactly, and any other tag gives the plain bottom plate key.
                                    case "Bottom_Plate_Cut":
                                        return prefixImage + "WallFraming_Bottom_Plate_Cut";
                                    case "Bottom_Plate__Not_Cut":
                                        return prefixImage + "WallFraming_Bottom_Plate__Not_Cut";
                                }
                                return prefixImage + "WallFraming_Bottom_Plate";

                            // Nogging studs use the tag itself as the key name. For example, Ct =
                            // WoodLog and tag "Nogging" give "LogNogging".
                            case StudType.NoggingStud:
                                return prefixImage + tag;
                            case StudType.VerticalStud:
                                return prefixImage + "WallFraming_Vertical_Stud";
                            case StudType.TopStud:
                                return prefixImage + "WallFraming_Top_Plate";
                            default: return prefixImage + "OpeningFrame";

                        }
                }
            }
            catch { }
                    // Reached only when the lookup throws, since every path inside the try
                    // returns.
                    return OpeningFraming.PreviewResourceImage;
        }


        /// <summary>
        /// Renames the rule parameter providers under each tree tab from their stud type. Tabs
        /// tagged for details on horizontal elements, vertical holes, details on stud, additional
        /// details and horizontal additional elements are left alone. Each tab group has its own
        /// catch, so a failure stops renaming in that group only and the loop moves on to the next
        /// tab.
        /// </summary>
        public void SetTabNames(ObservableCollectionEx<NameIRuleParameterProviderExtended> treeTabs, Autodesk.Revit.DB.Structure.StructuralMaterialType mt)
        {
            try
            {
                if (treeTabs != null)
                {
                    foreach (NameIRuleParameterProviderExtended tabToChange in treeTabs)
                    {
                        try
                        {
                            // Tabs with no provider collection, and null entries in the
                            // collection, are skipped by this check.
                            if (tabToChange?.RuleParamProvider != null && tabToChange.TAG != "DetailsOnHorElements" && tabToChange.TAG != "VerHoleElements" && tabToChange.TAG != "DetailsOnStud" && tabToChange.TAG != "AdditionalDetails" && tabToChange.TAG != "HorAdditionalElements")
                            {
                                foreach (IRuleParameterExtendedProvider tab in tabToChange.RuleParamProvider)
                                {
                                    // Providers tagged CustomDisplayName are skipped entirely,
                                    // including any nested providers they hold.
                                    if (tab.TAG != "CustomDisplayName")
                                    {
                                       // Custom header sill and joined trimmer providers keep
                                       // their name, but the nested-provider pass below still runs
                                       // for them.
                                       if (tab.TAG != "CustomHeaderSill" && tab.TAG != "JoinedOpeningBottomTrimmer" && tab.TAG != "JoinedTrimmerCustomType")
                                        {
                                            string name = GetTabName(Ct, tab.TAG, tab.GroupName, tab.StudsType, mt);
                                            // Nogging rows get a suffix from their index, and
                                            // nogging blocks a suffix from GetIndexString, so
                                            // repeated rows stay distinct. Other providers take
                                            // the plain name.
                                            if (tab is NoggingInfoVM)
                                                tab.DisplayName = name + NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(((NoggingInfoVM)tab).Index);
                                            else
                                            if (tab is NoggingBlockVm noggingBlock)
                                                tab.DisplayName = name + noggingBlock.GetIndexString();
                                            else
                                                tab.DisplayName = name;
                                        }

                                        // Double-tab opening providers hold further providers
                                        // inside parameter values. Only parameters whose value is
                                        // an ObservableCollectionEx of providers are walked, and
                                        // only one level deep.
                                        if (tab is DoubleTabOpeningRuleParameterProviderBase doubleTabProvider)
                                        {
                                            try
                                            {
                                                foreach (var parameter in doubleTabProvider.RuleParameters)
                                                {
                                                    if (parameter.ValueObject is ObservableCollectionEx<IRuleParameterExtendedProvider> nestedProviders)
                                                    {
                                                        foreach (IRuleParameterExtendedProvider provider in nestedProviders)
                                                        {
                                                            // The nested pass skips only the custom header sill
                                                            // and custom display name tags, so joined trimmer
                                                            // providers are renamed at this level.
                                                            if (provider != null && provider.TAG != "CustomHeaderSill" && provider.TAG != "CustomDisplayName")
                                                            {
                                                                string name = GetTabName(Ct, provider.TAG, provider.GroupName, provider.StudsType, mt);
                                                                if (provider is NoggingInfoVM)
                                                                    provider.DisplayName = name + NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(((NoggingInfoVM)provider).Index);
                                                                else
                                                                if (provider is NoggingBlockVm nestedNoggingBlock)
                                                                    provider.DisplayName = name + nestedNoggingBlock.GetIndexString();
                                                                else
                                                                    provider.DisplayName = name;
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
                        }
                        catch
                        {
                            ;
                        }
                    }
                }

            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Returns the stud type name from StudTypeUtilities.GetEnumName when the stud type is
        /// valid and the result is not blank. Otherwise, or if the lookup throws, it returns the
        /// provider's group name passed as defaultValue. Example: StudType.INVALID returns the
        /// group name without any lookup.
        /// </summary>
        private string GetTabName(Config.ConfigurationType ct, string tabTag, string defaultValue, StudType st, Autodesk.Revit.DB.Structure.StructuralMaterialType mt)
        {
            try
            {

                if (st != StudType.INVALID)
                {
                    // The configuration, material and tag are passed through, so the same stud
                    // type can yield different names for different configurations.
                    string result = Classes.Mark.StudTypeUtilities.GetEnumName(st, ct, mt, tabTag);
                    if (!string.IsNullOrWhiteSpace(result))
                        return result;
                }
            }
            catch { }
            return defaultValue;
        }

    }
}
