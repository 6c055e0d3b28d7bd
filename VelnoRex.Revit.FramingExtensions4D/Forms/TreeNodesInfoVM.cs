/*
 * Builds the caption, icon, visibility and preview picture name for each node of the framing
 * settings tree, and pushes them onto the live tree tabs. Every instance starts from the wall
 * defaults in the field initializers, and the parameterless constructor then sets captions from
 * the global state. The static factories for floor, roof, log, nailer, siding, vertical siding and
 * batten systems each build on an earlier layout and override what differs, so the order of
 * assignments inside each factory decides the final values. The host-type constructor takes over
 * the floor or roof layout through SetTo, which hands node objects across rather than copying
 * their values. The tab-collection SetTo matches live tabs by hard-coded tag strings, SetTabNames
 * renames rule parameter tabs through the stud-type lookup, and GetPreviewImage builds preview
 * picture names from the system prefix, node tag and stud type.
 */
using Autodesk.Revit.DB.Structure;
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses;
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using VelnoRex.Revit.FramingExtensions4D.Classes.Mark;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Revit.FramingExtensions4D.Forms.RP;
using VelnoRex.Wpf.Extensions.ObservableCollections;
using System;
using System.Linq;

namespace VelnoRex.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Holds the caption, tree icon, tag and preview picture name for every node of the framing
    /// settings tree. Each factory starts from the wall defaults set in the field initializers and
    /// then overrides per host type and layout system, so later assignments win over earlier ones.
    /// </summary>
    public class TreeNodesInfoVM
    {
        /// <summary>
        /// Тип чертежа раскладки
        /// </summary>
        private FrameHostType _ft = FrameHostType.FloorFrame;

        /// <summary>
        /// Система раскладки
        /// </summary>
        private ConfigurationType ct;

        #region Properties

        #region public FrameHostType Ft

        /// <summary>
        /// Starts as FloorFrame, even for an instance built by the parameterless constructor.
        /// GetPreviewImage reads it only under the Wood system, where any value other than
        /// WallFrame selects the "Floor" picture prefix.
        /// </summary>
        public FrameHostType Ft
        {
            get { return _ft; }
            set { _ft = value; }
        }

        #endregion

        #region public ConfigurationType Ct

        /// <summary>
        /// Only the factories and SetTo assign this, so an instance from either constructor keeps
        /// the enum default unless the floor or roof layout is copied in. GetPreviewImage switches
        /// on it to choose the picture prefix, and SetTabNames passes it to the stud-type name
        /// lookup.
        /// </summary>
        public ConfigurationType Ct
        {
            get { return ct; }
            set { ct = value; }
        }

        #endregion

        #region public TreeNodeInfoVM CommonSettings

        /// <summary>
        /// Constructor arguments are the caption, the tree icon URI, the tag matched against tree
        /// tab tags, and the preview picture name.
        /// </summary>
        private TreeNodeInfoVM _commonSettings = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionCommonSettings", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "CommonSettings", "WallFrame");

        /// <summary>
        /// Each node property has a setter so that SetTo can swap in another instance's node
        /// object. A caller holding the old node afterwards no longer sees changes made through
        /// this property, because the property now points at a different object.
        /// </summary>
        public TreeNodeInfoVM CommonSettings
        {
            get { return _commonSettings; }
            set { _commonSettings = value; }
        }

        #endregion

        #region public TreeNodeInfoVM WallFraming

        /// <summary>
        /// The literal "Wall Framing" caption never reaches the tree, because both constructors
        /// pass through the parameterless one, which always replaces this caption. The icon is the
        /// same common settings picture as the node above, and the floor, roof, log and nailer
        /// factories each swap it for a folder-specific one.
        /// </summary>
        private TreeNodeInfoVM _wallFraming = new TreeNodeInfoVM(
            "Wall Framing", 
            "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", 
            "WallFraming", 
            "OpeningFrame");

        public TreeNodeInfoVM WallFraming
        {
            get { return _wallFraming; }
            set { _wallFraming = value; }
        }

        #endregion

        #region public TreeNodeInfoVM WindowFraming

        private TreeNodeInfoVM _windowFraming = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionWindowFraming", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png", "WindowFraming", "OpeningFrame");

        public TreeNodeInfoVM WindowFraming
        {
            get { return _windowFraming; }
            set { _windowFraming = value; }
        }

        #endregion

        #region public TreeNodeInfoVM DoorFraming

        /// <summary>
        /// Unlike the window, opening and connection nodes, this node's preview starts as
        /// "DoorFraming" rather than "OpeningFrame", so the floor factory turns it into
        /// "FloorDoorFraming".
        /// </summary>
        private TreeNodeInfoVM _doorFraming = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionDoorFraming", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Door_Framing.png", "DoorFraming", "DoorFraming");

        public TreeNodeInfoVM DoorFraming
        {
            get { return _doorFraming; }
            set { _doorFraming = value; }
        }

        #endregion

        #region public TreeNodeInfoVM OpeningFraming

        private TreeNodeInfoVM _openingFraming = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionOpeningFraming", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Opening_Framing.png", "OpeningFraming", "OpeningFrame");

        public TreeNodeInfoVM OpeningFraming
        {
            get { return _openingFraming; }
            set { _openingFraming = value; }
        }

        #endregion

        #region public TreeNodeInfoVM LConnection

        private TreeNodeInfoVM _lConnection = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionLConnection", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\L_Connections.png", "LConnection", "OpeningFrame");

        public TreeNodeInfoVM LConnection
        {
            get { return _lConnection; }
            set { _lConnection = value; }
        }

        #endregion

        #region public TreeNodeInfoVM TConnection

        private TreeNodeInfoVM _tConnection = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionTConnection", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\T_Connections.png", "TConnection", "OpeningFrame");

        public TreeNodeInfoVM TConnection
        {
            get { return _tConnection; }
            set { _tConnection = value; }
        }

        #endregion

        #region public TreeNodeInfoVM FConnection

        /// <summary>
        /// The constructor replaces this caption with the string for "globalCaptionFConnection", a
        /// different key from the one used here.
        /// </summary>
        private TreeNodeInfoVM _fConnection = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionFreeEndConnection", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Free_End_Connection.png", "FConnection", "OpeningFrame");

        public TreeNodeInfoVM FConnection
        {
            get { return _fConnection; }
            set { _fConnection = value; }
        }

        #endregion

        #region public TreeNodeInfoVM VConnection

        private TreeNodeInfoVM _vConnection = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionVConnectionTree", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\V_Connections.png", "VConnection", "OpeningFrame");

        public TreeNodeInfoVM VConnection
        {
            get { return _vConnection; }
            set { _vConnection = value; }
        }

        #endregion

        #region public TreeNodeInfoVM Ridge

        private TreeNodeInfoVM _ridge = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionRidgeStud", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Ridge.png", "Ridge", "OpeningFrame");

        public TreeNodeInfoVM Ridge
        {
            get { return _ridge; }
            set { _ridge = value; }
        }

        #endregion

        #region public TreeNodeInfoVM Nogging

        /// <summary>
        /// The floor and roof factories prefix the "Nogging" preview to "FloorNogging" or
        /// "RoofNogging". On steel, the host-type constructor later sets it to "Bridging".
        /// </summary>
        private TreeNodeInfoVM _nogging = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionNogging1", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Nogging");

        public TreeNodeInfoVM Nogging
        {
            get { return _nogging; }
            set { _nogging = value; }
        }

        #endregion

        #region public TreeNodeInfoVM Nogging2

        /// <summary>
        /// Shares the "Nogging" tag with the first nogging node but starts with the "Bridging"
        /// preview.
        /// </summary>
        private TreeNodeInfoVM _nogging2 = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionNogging2", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Bridging");

        public TreeNodeInfoVM Nogging2
        {
            get { return _nogging2; }
            set { _nogging2 = value; }
        }

        #endregion

        #region public TreeNodeInfoVM VerticalNogging

        /// <summary>
        /// This node uses the same "Nogging" tag as both nogging nodes. Its preview is the only one
        /// here that mentions the not-alternating secondary layout.
        /// </summary>
        private TreeNodeInfoVM _verticalNogging = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\SecondaryNoging.png", "Nogging", "SecondaryNoggingNotAlternating");

        public TreeNodeInfoVM VerticalNogging
        {
            get { return _verticalNogging; }
            set { _verticalNogging = value; }
        }

        #endregion

        #region public TreeNodeInfoVM CutOpenings

        /// <summary>
        /// This node and the four nodes after it also carry the "Nogging" tag. The floor and roof
        /// factories never prefix their previews, so these names stay the same on every host.
        /// </summary>
        private TreeNodeInfoVM _cutOpenings = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("tabHorizontalServiceHoles", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\CutOpenings.png", "Nogging", "HorizontalServiceHoles");

        public TreeNodeInfoVM CutOpenings
        {
            get { return _cutOpenings; }
            set { _cutOpenings = value; }
        }

        #endregion

        #region public TreeNodeInfoVM HorAdditionalElements

        private TreeNodeInfoVM _horAdditionalElements = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("treeHorizontalAdditionalElements", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddHor.png", "Nogging", "AddHorElement");

        public TreeNodeInfoVM HorAdditionalElements
        {
            get { return _horAdditionalElements; }
            set { _horAdditionalElements = value; }
        }

        #endregion

        #region public TreeNodeInfoVM VertHolesElements

        private TreeNodeInfoVM _vertHolesElements = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("tabVerticalServiceHoles", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddVerHoles");

        public TreeNodeInfoVM VertHolesElements
        {
            get { return _vertHolesElements; }
            set { _vertHolesElements = value; }
        }

        #endregion

        #region public TreeNodeInfoVM DetailsOnStud

        /// <summary>
        /// This starts with the vertical holes icon and the same preview name as
        /// DetailsOnHorElements. The floor and roof factories change its icon to
        /// DetailsOnHorizontal.png.
        /// </summary>
        private TreeNodeInfoVM _detailsOnStud = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("tabDetailsOnStud", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddDetailsonHorizontal");

        public TreeNodeInfoVM DetailsOnStud
        {
            get { return _detailsOnStud; }
            set { _detailsOnStud = value; }
        }

        #endregion

        #region public TreeNodeInfoVM DetailsOnHorElements

        private TreeNodeInfoVM _detailsOnHorElements = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("tabDetailsOnHorizontal", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\DetailsOnHorizontal.png", "Nogging", "AddDetailsonHorizontal");

        public TreeNodeInfoVM DetailsOnHorElements
        {
            get { return _detailsOnHorElements; }
            set { _detailsOnHorElements = value; }
        }

        #endregion

        #region public TreeNodeInfoVM VerAdditionalElements

        private TreeNodeInfoVM _verAdditionalElements = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddVer.png", "Nogging", "AddVerElement");

        public TreeNodeInfoVM VerAdditionalElements
        {
            get { return _verAdditionalElements; }
            set { _verAdditionalElements = value; }
        }

        #endregion

        #region public TreeNodeInfoVM Brace

        private TreeNodeInfoVM _brace = new TreeNodeInfoVM(
            FramingLocalizationUtils.GetString("globalCaptionBracing", ""), "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bracing.png", "Brace", "Bracing");

        public TreeNodeInfoVM Brace
        {
            get { return _brace; }
            set { _brace = value; }
        }

        #endregion

        #endregion

        /// <summary>
        /// The wall caption is the current host name followed by the localised "Framing". In the
        /// roof tool it is replaced by the roof-specific caption.
        /// </summary>
        public TreeNodesInfoVM()
        {
            // This runs for every instance, including those created inside the factories, so each
            // factory result carries the host caption from GLOBAL_STATE at the moment it is built.
            _wallFraming.DisplayName = GLOBAL_STATE.GetFrameHostString() +  " " + FramingLocalizationUtils.GetString("globalCaptionFraming", "");

            // In the roof tool the composed caption is discarded. This check depends only on
            // global state, not on any host type passed to the other constructor.
            if (GLOBAL_STATE.IsRoof())
            {
                _wallFraming.DisplayName = FramingLocalizationUtils.GetString("globalCaptionStudTopBottomPlateTreeNodeTextRoof", "");
            }

            // The connection captions are read again here at construction time, so they follow the
            // current localisation. The free-end caption comes from a different key than its field
            // initializer.
            this.LConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionLConnection", "");

            this.TConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionTConnection", "");

            this.VConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVConnectionTree", "");

            this.FConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionFConnection", "");

        }

        /// <summary>
        /// Runs the parameterless constructor first so the captions it sets exist before the floor
        /// or roof layout replaces every node. The steel and host-specific image overrides below
        /// then run on those replaced nodes.
        /// </summary>
        public TreeNodesInfoVM(FrameHostType ft, StructuralMaterialType mt = StructuralMaterialType.Wood)
            : this()
        {
            // For floors and roofs, SetTo overwrites this value with the FloorFrame or RoofFrame
            // of the built layout. The icon folder chosen at the end still comes from the ft
            // argument.
            Ft = ft;

            if (ft != FrameHostType.WallFrame)
            {
                // Any host type other than WallFrame and RoofFrame takes the floor layout.
                if (ft == FrameHostType.RoofFrame)
                {
                    // GetRoofInfo builds a separate instance, and SetTo then hands its node
                    // objects to this one. This instance ends up sharing those nodes rather than
                    // holding copies.
                    GetRoofInfo().SetTo(this);
                }
                else
                {
                    // The floor layout replaces every node object here, so the steel and folder
                    // overrides below change the floor nodes, not the initializer ones.
                    GetFloorInfo().SetTo(this);
                }
            }

            // On walls this result sticks: Nogging gets the Bridging icon, and its preview changes
            // from "Nogging" to "Bridging". On floors and roofs the tag and the "Bridging"
            // previews also stay, replacing "FloorNogging" or "RoofNogging" and the matching
            // Nogging2 prefix, while the icons are overwritten in the next block.
            if (mt == StructuralMaterialType.Steel)
            {
                _nogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging.TAG = "Nogging";
                _nogging.PreviewResourceImage = "Bridging";
                _nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging2.TAG = "Nogging";
                _nogging2.PreviewResourceImage = "Bridging";
            }

            // Runs after the steel block, so on floors and roofs these icons replace the steel
            // bridging icons.
            if (ft != FrameHostType.WallFrame)
            {
                // The ft argument is used here, not Ft, which SetTo may have changed.
                var frameTypeString = ft.ToString();
                // The folder comes from the enum name. For example, FloorFrame gives
                // "...\Tree\FloorFrame\Noging.png", so each FrameHostType other than WallFrame
                // needs a matching image folder.
                _nogging.ResourceImage = $"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\{frameTypeString}\\Noging.png";
                // For FloorFrame and RoofFrame this gives the same ContinuousNoging.png path the
                // floor or roof factory already set. The assignment matters after the steel block
                // has replaced that icon.
                _nogging2.ResourceImage = $"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\{frameTypeString}\\ContinuousNoging.png";
            }
        }



        #region Get wood Tree Info

        /// <summary>
        /// Preview info for floor wood setting
        /// </summary>
        /// <returns></returns>
        public static TreeNodesInfoVM GetFloorInfo()
        {
            // Built with the parameterless constructor, so it carries the wall defaults before the
            // floor overrides below.
            TreeNodesInfoVM nodeInfo = new TreeNodesInfoVM();
            // With Ft FloorFrame and Ct Wood, GetPreviewImage on this instance uses the "Floor"
            // prefix for stud pictures.
            nodeInfo.Ft = FrameHostType.FloorFrame;
            nodeInfo.Ct = ConfigurationType.Wood;

            #region Общие поля TreeNodeInfoVM
            //Общие поля==============
            nodeInfo.CommonSettings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Common_Settings.png";
            // Every node icon is moved to the FloorFrame folder. Captions and visibility are
            // handled separately below.
            nodeInfo.WallFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Wall_Framing.png";
            nodeInfo.WindowFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Window_Framing.png";
            nodeInfo.DoorFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Door_Framing.png";
            nodeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Opening_Framing.png";
            nodeInfo.LConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\L_Connections.png";
            nodeInfo.TConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\T_Connections.png";
            nodeInfo.FConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Free_End_Connection.png";
            nodeInfo.VConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\V_Connections.png";
            nodeInfo.Ridge.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Ridge.png";
            nodeInfo.Nogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Noging.png";
            nodeInfo.Nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            nodeInfo.Brace.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Bracing.png";
            nodeInfo.HorAdditionalElements.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddHor.png";
            nodeInfo.VerAdditionalElements.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddVer.png";
            nodeInfo.CutOpenings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\CutOpenings.png";
            nodeInfo.DetailsOnHorElements.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            // Details on stud shares the horizontal details icon on floors, replacing the vertical
            // holes icon from its initializer.
            nodeInfo.DetailsOnStud.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            nodeInfo.VertHolesElements.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\VerticalHoles.png";
            // The common node's preview is set whole and is not prefixed below.
            nodeInfo.CommonSettings.PreviewResourceImage = "FloorWallFrame";
            #endregion

            #region Обновление текстов 
            // These captions use the floor-specific keys for the service holes and details nodes.
            // The additional stud caption is the same key as its initializer.
            nodeInfo.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", "");
            nodeInfo.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor", "");
            nodeInfo.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor", "");
            nodeInfo.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor", "");
            nodeInfo.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor", "");

            // Floors show window framing and ridge, but hide door framing and the L, T and V
            // connections.
            nodeInfo.WindowFraming.IsVisible = true;
            nodeInfo.DoorFraming.IsVisible = false;
            nodeInfo.Ridge.IsVisible = true;

            nodeInfo.LConnection.IsVisible = false;
            nodeInfo.TConnection.IsVisible = false;
            nodeInfo.VConnection.IsVisible = false;
            #endregion

            #region Fix images for floor frame and roof frame

            // The ridge node takes a floor-specific caption. The roof factory uses this same key.
            nodeInfo.Ridge.DisplayName = FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor", "");

            // Each preview name gets "Floor" prepended. For example, "OpeningFrame" becomes
            // "FloorOpeningFrame". Applying this a second time to the same nodes would give
            // "FloorFloor...".
            const string previewImageFolder = "Floor";
            // For example, WallFraming's initial "OpeningFrame" becomes "FloorOpeningFrame".
            nodeInfo.WallFraming.PreviewResourceImage = previewImageFolder + nodeInfo.WallFraming.PreviewResourceImage;
            nodeInfo.WindowFraming.PreviewResourceImage = previewImageFolder + nodeInfo.WindowFraming.PreviewResourceImage;
            // "DoorFraming" becomes "FloorDoorFraming". GetPreviewImage returns this name for door
            // stud types that have no picture of their own.
            nodeInfo.DoorFraming.PreviewResourceImage = previewImageFolder + nodeInfo.DoorFraming.PreviewResourceImage;
            nodeInfo.OpeningFraming.PreviewResourceImage = previewImageFolder + nodeInfo.OpeningFraming.PreviewResourceImage;
            nodeInfo.LConnection.PreviewResourceImage = previewImageFolder + nodeInfo.LConnection.PreviewResourceImage;
            nodeInfo.TConnection.PreviewResourceImage = previewImageFolder + nodeInfo.TConnection.PreviewResourceImage;
            nodeInfo.FConnection.PreviewResourceImage = previewImageFolder + nodeInfo.FConnection.PreviewResourceImage;
            nodeInfo.VConnection.PreviewResourceImage = previewImageFolder + nodeInfo.VConnection.PreviewResourceImage;
            nodeInfo.Ridge.PreviewResourceImage = previewImageFolder + nodeInfo.Ridge.PreviewResourceImage;
            nodeInfo.Nogging.PreviewResourceImage = previewImageFolder + nodeInfo.Nogging.PreviewResourceImage;
            // Nogging2 starts as "Bridging", so it becomes "FloorBridging".
            nodeInfo.Nogging2.PreviewResourceImage = previewImageFolder + nodeInfo.Nogging2.PreviewResourceImage;
            // "SecondaryNoggingNotAlternating" becomes "FloorSecondaryNoggingNotAlternating". The
            // service holes, additional element and details nodes are not in this list and keep
            // their unprefixed names.
            nodeInfo.VerticalNogging.PreviewResourceImage = previewImageFolder + nodeInfo.VerticalNogging.PreviewResourceImage;
            // Brace keeps its preview name without the prefix.
            nodeInfo.Brace.PreviewResourceImage = nodeInfo.Brace.PreviewResourceImage;


            #endregion

            // The result is a complete instance that the host-type constructor hands over through
            // SetTo, or that a caller uses directly.
            return nodeInfo;
        }

        /// <summary>
        /// Preview info for roof wood setting
        /// </summary>
        /// <returns></returns>
        public static TreeNodesInfoVM GetRoofInfo()
        {
            // This is built the same way as the floor layout: wall defaults first, with the roof
            // caption already applied by the constructor when the roof tool is active.
            TreeNodesInfoVM nodeInfo = new TreeNodesInfoVM();
            // Ct is Wood while Ft is RoofFrame, so GetPreviewImage uses the "Floor" prefix for
            // stud pictures, even though the node previews below carry "Roof".
            nodeInfo.Ft = FrameHostType.RoofFrame;
            nodeInfo.Ct = ConfigurationType.Wood;

            #region Общие поля TreeNodeInfoVM
            //Общие поля==============
            nodeInfo.CommonSettings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Common_Settings.png";
            nodeInfo.WallFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Wall_Framing.png";
            nodeInfo.WindowFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Window_Framing.png";
            nodeInfo.DoorFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Door_Framing.png";
            nodeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Opening_Framing.png";
            nodeInfo.LConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\L_Connections.png";
            nodeInfo.TConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\T_Connections.png";
            nodeInfo.FConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Free_End_Connection.png";
            nodeInfo.VConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\V_Connections.png";
            nodeInfo.Ridge.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Ridge.png";
            nodeInfo.Nogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Noging.png";
            nodeInfo.Nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
            nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
            nodeInfo.Brace.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Bracing.png";
            nodeInfo.HorAdditionalElements.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddHor.png";
            nodeInfo.VerAdditionalElements.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddVer.png";
            nodeInfo.CutOpenings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\CutOpenings.png";
            nodeInfo.DetailsOnHorElements.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";
            nodeInfo.DetailsOnStud.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";
            nodeInfo.VertHolesElements.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\VerticalHoles.png";
            // This is set whole and is not run through the "Roof" prefixing below.
            nodeInfo.CommonSettings.PreviewResourceImage = "RoofWallFrame";
            //=========================
            #endregion

            #region Обновление текстов 
            nodeInfo.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", "");
            // Roofs reuse the floor caption keys for the details and service hole nodes.
            nodeInfo.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor", "");
            nodeInfo.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor", "");
            nodeInfo.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor", "");
            nodeInfo.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor", "");

            // The visibility here is identical to the floor layout: window framing and ridge are
            // shown, while door framing and the L, T and V connections are hidden.
            nodeInfo.WindowFraming.IsVisible = true;
            nodeInfo.DoorFraming.IsVisible = false;
            nodeInfo.Ridge.IsVisible = true;

            nodeInfo.LConnection.IsVisible = false;
            nodeInfo.TConnection.IsVisible = false;
            nodeInfo.VConnection.IsVisible = false;
            #endregion

            #region Fix images for floor frame and roof frame

            // The roof ridge also uses the floor ridge caption key.
            nodeInfo.Ridge.DisplayName = FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor", "");


            // Same prefixing as for floors, with "Roof". For example, "OpeningFrame" becomes
            // "RoofOpeningFrame".
            const string previewImageFolder = "Roof";
            nodeInfo.WallFraming.PreviewResourceImage = previewImageFolder + nodeInfo.WallFraming.PreviewResourceImage;
            nodeInfo.WindowFraming.PreviewResourceImage = previewImageFolder + nodeInfo.WindowFraming.PreviewResourceImage;
            // For example, "DoorFraming" becomes "RoofDoorFraming", and Nogging2's "Bridging"
            // becomes "RoofBridging".
            nodeInfo.DoorFraming.PreviewResourceImage = previewImageFolder + nodeInfo.DoorFraming.PreviewResourceImage;
            nodeInfo.OpeningFraming.PreviewResourceImage = previewImageFolder + nodeInfo.OpeningFraming.PreviewResourceImage;
            nodeInfo.LConnection.PreviewResourceImage = previewImageFolder + nodeInfo.LConnection.PreviewResourceImage;
            nodeInfo.TConnection.PreviewResourceImage = previewImageFolder + nodeInfo.TConnection.PreviewResourceImage;
            nodeInfo.FConnection.PreviewResourceImage = previewImageFolder + nodeInfo.FConnection.PreviewResourceImage;
            nodeInfo.VConnection.PreviewResourceImage = previewImageFolder + nodeInfo.VConnection.PreviewResourceImage;
            nodeInfo.Ridge.PreviewResourceImage = previewImageFolder + nodeInfo.Ridge.PreviewResourceImage;
            nodeInfo.Nogging.PreviewResourceImage = previewImageFolder + nodeInfo.Nogging.PreviewResourceImage;
            nodeInfo.Nogging2.PreviewResourceImage = previewImageFolder + nodeInfo.Nogging2.PreviewResourceImage;
            nodeInfo.VerticalNogging.PreviewResourceImage = previewImageFolder + nodeInfo.VerticalNogging.PreviewResourceImage;
            nodeInfo.Brace.PreviewResourceImage = nodeInfo.Brace.PreviewResourceImage;


            #endregion

            // The host-type constructor passes this instance to SetTo when it is given RoofFrame.
            return nodeInfo;
        }
        #endregion

        #region Get log tree info

        /// <summary>
        /// Preview info for log setting
        /// </summary>
        /// <returns></returns>
        public static TreeNodesInfoVM GetLogInfo(FrameHostType ft)
        {
            // Always built from the wall layout, whatever host type is passed in.
            TreeNodesInfoVM nodeInfo = new TreeNodesInfoVM(FrameHostType.WallFrame);
            // The host-type constructor is called with the default Wood material, so the steel
            // bridging icons never apply here. Ct WoodLog makes GetPreviewImage use the "Log"
            // prefix.
            nodeInfo.Ct = ConfigurationType.WoodLog;

            #region Общие поля TreeNodeInfoVM

            //Общие поля==============
            nodeInfo.CommonSettings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Common_Settings.png";
            // The log previews are set whole rather than prefixed. The window, opening and nogging
            // nodes share the "LogOpeningFrame" picture.
            nodeInfo.CommonSettings.PreviewResourceImage = "LogWallFrame";
            nodeInfo.WallFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Wall_Framing.png";

            nodeInfo.WindowFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Window_Framing.png";
            nodeInfo.WindowFraming.PreviewResourceImage = "LogOpeningFrame";

            nodeInfo.DoorFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Door_Framing.png";
            nodeInfo.DoorFraming.PreviewResourceImage = "LogOpeningFrame";

            nodeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Opening_Framing.png";
            nodeInfo.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";
            nodeInfo.LConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\L_Connections.png";
            nodeInfo.TConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\T_Connections.png";
            nodeInfo.FConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Free_End_Connection.png";
            nodeInfo.VConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\V_Connections.png";
            nodeInfo.Ridge.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Ridge.png";

            // All three nogging nodes show the same "LogOpeningFrame" preview. The vertical
            // nogging gets the secondary nogging icon from the Log folder.
            nodeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
            nodeInfo.Nogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            nodeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            nodeInfo.Nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            nodeInfo.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
            nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";
            // This caption is a fixed string, not a localised lookup. GetSidingInfo replaces it
            // when building on this layout.
            nodeInfo.Nogging.DisplayName = "Wood Log";
            nodeInfo.Brace.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Bracing.png";
            //=========================
            #endregion

            #region Режим отображения
            nodeInfo.Brace.IsVisible = false;
            // Log walls hide bracing, ridge, service holes and both details nodes, and show all
            // four connections. The three nogging nodes are not assigned here, so they keep their
            // visibility from the wall layout.
            nodeInfo.Ridge.IsVisible = false;
            nodeInfo.LConnection.IsVisible = true;
            nodeInfo.TConnection.IsVisible = true;
            nodeInfo.VConnection.IsVisible = true;
            nodeInfo.FConnection.IsVisible = true;

            nodeInfo.CutOpenings.IsVisible = false;
            nodeInfo.HorAdditionalElements.IsVisible = true;

            nodeInfo.DetailsOnStud.IsVisible = false;
            nodeInfo.VerAdditionalElements.IsVisible = true;
            nodeInfo.VertHolesElements.IsVisible = false;
            nodeInfo.DetailsOnHorElements.IsVisible = false;
            #endregion

            // Overrides the LogOpeningFrame door preview set above with the cut bottom plate
            // picture.
            nodeInfo.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
            // The connection previews are set after the visibility block. They use the same shared
            // log picture as the opening nodes.
            nodeInfo.LConnection.PreviewResourceImage = "LogOpeningFrame";
            nodeInfo.TConnection.PreviewResourceImage = "LogOpeningFrame";
            nodeInfo.FConnection.PreviewResourceImage = "LogOpeningFrame";
            nodeInfo.VConnection.PreviewResourceImage = "LogOpeningFrame";
            // Replaces the Log nogging icon set earlier with the shared tree icon.
            nodeInfo.Nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
            // GetSidingInfo, and through it the vertical siding and batten trees, start from this
            // result.
            return nodeInfo;

        }

        #endregion

        #region Tree info for siding

        /// <summary>
        /// Builds on the wall layout and stores the given system type, which
        /// IsHorizontalNoggingVisible then receives.
        /// </summary>
        public static TreeNodesInfoVM GetNailerInfo(FrameHostType ft, ConfigurationType cf)
        {
            // The nailer tree starts from the plain wall layout, with Wood material and no floor
            // or roof replacement.
            TreeNodesInfoVM nodeInfo = new TreeNodesInfoVM(FrameHostType.WallFrame);
            // The caller's system type is stored before the visibility checks, which receive it.
            // GetPreviewImage picks a prefix only if this is one of the systems it lists.
            nodeInfo.Ct = cf;
            #region Общие поля TreeNodeInfoVM

            //Общие поля==============
            nodeInfo.CommonSettings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Common_Settings.png";
            // Only the common settings preview changes. Every other node keeps its wall preview
            // name.
            nodeInfo.CommonSettings.PreviewResourceImage = "NailerWallFrame";
            nodeInfo.WallFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Wall_Framing.png";

            nodeInfo.WindowFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Window_Framing.png";
            nodeInfo.DoorFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Door_Framing.png";
            nodeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Opening_Framing.png";
            nodeInfo.LConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\L_Connections.png";
            nodeInfo.TConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\T_Connections.png";
            nodeInfo.FConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Free_End_Connection.png";
            nodeInfo.VConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\V_Connections.png";
            nodeInfo.Ridge.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Ridge.png";
            // Both horizontal nogging nodes show the same Nail icon.
            nodeInfo.Nogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            nodeInfo.Nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\SecondaryNoging.png";
            nodeInfo.Brace.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Bracing.png";
            //=========================
            #endregion

            #region Режим отображения
            nodeInfo.Brace.IsVisible = false;

            // The first nogging node is hidden in the concrete tool unless OPEN_ALL_TREE is set.
            // The second is always shown.
            nodeInfo.Nogging.IsVisible = IsHorizontalNoggingVisible(nodeInfo.Ct);
            nodeInfo.Nogging2.IsVisible = true;
            nodeInfo.TConnection.IsVisible = false;

            nodeInfo.DetailsOnStud.IsVisible = false;
            nodeInfo.CutOpenings.IsVisible = false;
            nodeInfo.HorAdditionalElements.IsVisible = true;
            nodeInfo.VerAdditionalElements.IsVisible = true;
            nodeInfo.VertHolesElements.IsVisible = false;
            nodeInfo.DetailsOnHorElements.IsVisible = false;
            // Final value for the T connection is visible, replacing the hidden setting above.
            nodeInfo.TConnection.IsVisible = true;
            #endregion

            // The window, door, ridge and connection visibility is left as the wall layout had it,
            // apart from the T connection.
            return nodeInfo;

        }
        #endregion

        #region Get Vertical Siding TreeInfo

        /// <summary>
        /// треенод для вертикальной обшивки
        /// </summary>
        /// <param name="ft"></param>
        /// <returns></returns>
        public static TreeNodesInfoVM GetVerticalSidingInfo(FrameHostType ft)
        {
            // Builds on the siding info, which in turn builds on the log info, so only the
            // differences from siding are set here.
            TreeNodesInfoVM nodeInfo = GetSidingInfo(ft);
            // Ct VerticalSiding makes GetPreviewImage use the "VerticalSiding" prefix for stud
            // pictures.
            nodeInfo.Ct = ConfigurationType.VerticalSiding;

            //Preview
            nodeInfo.CommonSettings.PreviewResourceImage = "VerticalSidingWallFrame";
            // These previews are set for every host type, so on floors and roofs they replace the
            // "LogOpeningFrame" and "FlooringWallFrame" names from the siding flooring branch.
            nodeInfo.OpeningFraming.PreviewResourceImage = "VerticalSidingOpeningFrame";
            nodeInfo.FConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            nodeInfo.LConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            nodeInfo.TConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            // The door preview names the cut bottom plate picture with the vertical siding prefix.
            nodeInfo.DoorFraming.PreviewResourceImage = "VerticalSidingWallFraming_Bottom_Plate_Cut";

            // On floors and roofs this replaces the flooring Common_Settings icon with the shared
            // nogging icon.
            nodeInfo.Nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

            // These reset both horizontal nogging previews to the log picture for every host type.
            nodeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
            nodeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";


            nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
            // This second assignment is the one that takes effect.
            nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
            // The common settings node reuses the vertical nogging icon.
            nodeInfo.CommonSettings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";

            // Visibility and the caption are inherited unchanged from the siding tree, including
            // the concrete-tool checks.
            return nodeInfo;
        }

        #endregion

        #region Get siding tree inof

        /// <summary>
        /// Вернуть TreeInfo для обшивки
        /// </summary>
        /// <param name="ft"></param>
        /// <returns></returns>
        public static TreeNodesInfoVM GetSidingInfo(FrameHostType ft)
        {
            // Starts from the log tree and overrides it for siding. GetVerticalSidingInfo and
            // GetBattenInfo build on this result in turn.
            TreeNodesInfoVM nodeInfo = GetLogInfo(ft);
            // Ct Siding makes GetPreviewImage use the "Log" prefix, the same as the log system.
            nodeInfo.Ct = ConfigurationType.Siding;

            //режим отображения
            nodeInfo.CommonSettings.PreviewResourceImage = "SidingWallFrame";
            // These captions apply to walls. The floor and roof branch below replaces both of them
            // with flooring captions.
            nodeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("enumFrameLayerTypeSiding", "Horizontal Siding");
            nodeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalSiding", "");

            // Floors and roofs get the flooring icon set, and walls get the vertical siding icon
            // set.
            if (ft != FrameHostType.WallFrame)
            {
                #region Common properties

                // The folder is "Floor_Flooring" or "Roof_Flooring", depending on the host type.
                string frameType = "Floor"; // pathPart = Roof if got roof frame
                // Only RoofFrame switches the folder to roof. Every other non-wall host type uses
                // "Floor_Flooring".
                if (ft == FrameHostType.RoofFrame)
                    frameType = "Roof";

                //Common============
                nodeInfo.CommonSettings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\Common_Settings.png";
                // The same preview is assigned again in the visibility block below.
                nodeInfo.CommonSettings.PreviewResourceImage = "FlooringWallFrame";

                nodeInfo.WallFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\Wall_Framing.png";

                nodeInfo.WindowFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\Window_Framing.png";
                nodeInfo.WindowFraming.PreviewResourceImage = "LogOpeningFrame";

                nodeInfo.DoorFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\Door_Framing.png";
                nodeInfo.DoorFraming.PreviewResourceImage = "LogOpeningFrame";

                nodeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\Opening_Framing.png";
                nodeInfo.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";
                nodeInfo.LConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\L_Connections.png";
                nodeInfo.TConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\T_Connections.png";
                nodeInfo.FConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\Free_End_Connection.png";
                nodeInfo.VConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\V_Connections.png";
                nodeInfo.Ridge.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\Ridge.png";

                nodeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
                // On floors and roofs, both horizontal nogging nodes show the flooring common
                // settings icon.
                nodeInfo.Nogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\Common_Settings.png";
                nodeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
                nodeInfo.Nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\Common_Settings.png";

                nodeInfo.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
                nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\FLFlooring.png";
                // This fixed caption is kept in the siding result. The vertical siding tree keeps
                // it too, while the batten tree renames the vertical node instead.
                nodeInfo.Nogging2.DisplayName = "Flooring";

                nodeInfo.Brace.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Flooring\\Bracing.png";
                #endregion

                #region Visibility controls

                //режим отображения
                nodeInfo.CommonSettings.PreviewResourceImage = "FlooringWallFrame";
                // Flooring shows wall framing, window framing, the free end and vertical nogging,
                // and hides door framing and the L, T and V connections.
                nodeInfo.WallFraming.IsVisible = true;

                nodeInfo.WindowFraming.IsVisible = true;
                nodeInfo.DoorFraming.IsVisible = false;
                nodeInfo.LConnection.IsVisible = false;
                nodeInfo.FConnection.IsVisible = true;

                // This is set again after the branch, so this line does not decide the final
                // value.
                nodeInfo.Ridge.IsVisible = IsRidgeVisible(nodeInfo.Ct);
                nodeInfo.VConnection.IsVisible = false;
                nodeInfo.TConnection.IsVisible = false;

                nodeInfo.Nogging2.IsVisible = true;
                nodeInfo.Brace.IsVisible = false;

                nodeInfo.VerticalNogging.IsVisible = true;
                // The transverse flooring node is hidden in the concrete tool unless OPEN_ALL_TREE
                // is set.
                nodeInfo.Nogging.IsVisible = IsHorizontalNoggingVisible(nodeInfo.Ct);
                #endregion

                #region Text changes

                //Flooring
                nodeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionLongitudinalFlooring", "");
                // These replace the horizontal and vertical siding captions set before the branch.
                nodeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionTransverseFlooring", "");

                // These icons come from the "FloorFrame" and "RoofFrame" folders, not the flooring
                // folders.
                nodeInfo.VerAdditionalElements.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "Frame\\AddVer.png";
                nodeInfo.HorAdditionalElements.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "Frame\\AddHor.png";
                nodeInfo.CutOpenings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "Frame\\CutOpenings.png";
                #endregion
            }
            else
            {
                // For walls, the vertical siding node takes the vertical siding preview. Nogging2
                // takes the not-alternating preview, which has no Log prefix.
                nodeInfo.VerticalNogging.PreviewResourceImage = "VerticalSidingOpeningFrame";
                nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
                nodeInfo.Nogging2.PreviewResourceImage = "NoggingNotAlternating";

                nodeInfo.Nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                // This second icon assignment replaces the Noging.png set a few lines above.
                nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
                nodeInfo.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
                nodeInfo.LConnection.PreviewResourceImage = "LogOpeningFrame";
                nodeInfo.TConnection.PreviewResourceImage = "LogOpeningFrame";
                nodeInfo.FConnection.PreviewResourceImage = "LogOpeningFrame";
                nodeInfo.VConnection.PreviewResourceImage = "LogOpeningFrame";

                // Wall siding shows the L, T and free-end connections. VConnection visibility is
                // left as the log layout set it.
                nodeInfo.LConnection.IsVisible = true;
                nodeInfo.FConnection.IsVisible = true;
                nodeInfo.Ridge.IsVisible = IsRidgeVisible(nodeInfo.Ct);
                nodeInfo.TConnection.IsVisible = true;
            }

            // From here on the settings apply to every host type. Service holes and both
            // additional element nodes are shown, and the details and vertical holes nodes are
            // hidden.
            nodeInfo.CutOpenings.IsVisible = true;
            // Runs for both branches and sets the final ridge visibility.
            nodeInfo.Ridge.IsVisible = IsRidgeVisible(nodeInfo.Ct);
            nodeInfo.HorAdditionalElements.IsVisible = true;
            nodeInfo.VerAdditionalElements.IsVisible = true;
            // Bracing was hidden by the log layout and becomes visible again here, except in the
            // concrete tool without OPEN_ALL_TREE.
            nodeInfo.Brace.IsVisible = IsBraceVisible(nodeInfo.Ct);

            nodeInfo.DetailsOnStud.IsVisible = false;
            nodeInfo.VertHolesElements.IsVisible = false;
            nodeInfo.DetailsOnHorElements.IsVisible = false;

            // GetVerticalSidingInfo and GetBattenInfo each build on this result and change only
            // what differs.
            return nodeInfo;
        }

        /// <summary>
        /// Rdige 
        /// </summary>
        /// <param name="ct"></param>
        /// <returns></returns>
        private static bool IsRidgeVisible(ConfigurationType ct)
        {
            // The ridge is shown whenever the concrete tool is inactive or OPEN_ALL_TREE is set.
            return IsConcreteVisible();
        }

        /// <summary>
        /// Brace visibility
        /// </summary>
        /// <param name="ct"></param>
        /// <returns></returns>
        private static bool IsBraceVisible(ConfigurationType ct)
        {
            // Bracing visibility follows the same concrete-tool rule as the ridge.
            return IsConcreteVisible();
        }

        /// <summary>
        /// Nogging1 visibility
        /// </summary>
        /// <param name="ct"></param>
        /// <returns></returns>
        private static bool IsHorizontalNoggingVisible(ConfigurationType ct)
        {
            // The first horizontal nogging node follows the same concrete-tool rule.
            return IsConcreteVisible();
        }

        /// <summary>
        /// Only not concrete 
        /// </summary>
        /// <returns></returns>
        public static bool IsConcreteVisible()
        {
            // True outside the concrete tool, or when OPEN_ALL_TREE forces every node open.
            return !GLOBAL_STATE.IsConcreteTool() || GLOBAL_SETTINGS.OPEN_ALL_TREE;
        }

        #endregion

        #region Get batten tree info

        /// <summary>
        /// Builds on the siding tree. The previews set before the branch apply to walls, floors and
        /// roofs alike.
        /// </summary>
        public static TreeNodesInfoVM GetBattenInfo(FrameHostType ft)
        {
            // Building on siding means it has already passed through the log layout and the siding
            // visibility rules, including the flooring branch on floors and roofs.
            TreeNodesInfoVM nodeInfo = GetSidingInfo(ft);
            // Ct Batting makes GetPreviewImage use the "Batten" prefix.
            nodeInfo.Ct = ConfigurationType.Batting;

            //режим отображения
            nodeInfo.CommonSettings.PreviewResourceImage = "SidingWallFrame";

            //Preview
            nodeInfo.Nogging.DisplayName = "Horizontal Siding";
            // This fixed caption is replaced in both branches below, by "Batten" on floors and
            // roofs or by the nailer caption on walls.
            nodeInfo.WindowFraming.PreviewResourceImage = "BattenOpeningFrame";
            nodeInfo.DoorFraming.PreviewResourceImage = "BattenOpeningFrame";
            nodeInfo.OpeningFraming.PreviewResourceImage = "BattenOpeningFrame";
            nodeInfo.Nogging.PreviewResourceImage = "BattenOpeningFrame";
            nodeInfo.Nogging2.PreviewResourceImage = "BattenOpeningFrame";
            nodeInfo.VerticalNogging.PreviewResourceImage = "BattenOpeningFrame";

            nodeInfo.LConnection.PreviewResourceImage = "BattenOpeningFrame";
            nodeInfo.TConnection.PreviewResourceImage = "BattenOpeningFrame";
            nodeInfo.FConnection.PreviewResourceImage = "BattenOpeningFrame";
            // On floors and roofs the L, T and free-end previews are changed below, but the V
            // connection keeps BattenOpeningFrame.
            nodeInfo.VConnection.PreviewResourceImage = "BattenOpeningFrame";


            // Floors and roofs get the batten icon set, and walls get the horizontal nailer icons
            // and captions.
            if (ft != FrameHostType.WallFrame)
            {
                #region Flooring Common props
                // Any non-wall host other than RoofFrame uses the "Floor_Batten" folder.
                string frameType = "Floor"; // pathPart = Roof if got roof frame
                if (ft == FrameHostType.RoofFrame)
                    frameType = "Roof";

                //Common============
                nodeInfo.CommonSettings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\Common_Settings.png";

                nodeInfo.WallFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\Wall_Framing.png";

                nodeInfo.WindowFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\Window_Framing.png";
                nodeInfo.DoorFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\Door_Framing.png";
                nodeInfo.OpeningFraming.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\Opening_Framing.png";
                nodeInfo.LConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\L_Connections.png";
                nodeInfo.TConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\T_Connections.png";
                nodeInfo.FConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\Free_End_Connection.png";
                nodeInfo.VConnection.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\V_Connections.png";
                nodeInfo.Ridge.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\Ridge.png";
                nodeInfo.Nogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\Noging.png";
                nodeInfo.Nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\Noging.png";

                // The vertical nogging icon comes from the FloorFrame or RoofFrame folder, not the
                // batten folder. For example, a floor gives "FloorFrame\ContinuousNoging.png".
                nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "Frame\\ContinuousNoging.png";
                nodeInfo.Brace.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameType + "_Batten\\Bracing.png";
                #endregion

                #region  TextChanges and visibility

                // This replaces the "SidingWallFrame" preview set before the branch.
                nodeInfo.CommonSettings.PreviewResourceImage = "BattenWallFrame";

                //Flooring
                nodeInfo.Nogging.DisplayName = "Batten";
                // On floors and roofs this replaces the BattenOpeningFrame connection previews set
                // above.
                nodeInfo.LConnection.PreviewResourceImage = "BattenFreeEnd";
                nodeInfo.TConnection.PreviewResourceImage = "BattenFreeEnd";
                nodeInfo.FConnection.PreviewResourceImage = "BattenFreeEnd";
                //=====режим отображения
                nodeInfo.WallFraming.IsVisible = true;

                // On floors and roofs the L and T connections and the second nogging node are
                // hidden, and the free end and vertical nogging are shown.
                nodeInfo.LConnection.IsVisible = false;
                nodeInfo.FConnection.IsVisible = true;
                nodeInfo.Ridge.IsVisible = IsRidgeVisible(nodeInfo.Ct);
                nodeInfo.TConnection.IsVisible = false;
                nodeInfo.Nogging2.IsVisible = false;

                nodeInfo.VerticalNogging.IsVisible = true;

                #endregion
            }
            else
            {
                #region 

                // For walls, the vertical nogging uses the Log secondary nogging icon.
                nodeInfo.VerticalNogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";

                //Прменяем тектс для Nailer
                //нужно поемнять два текста Horizontal Nailer и Horizontal Nailer 2
                nodeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer", "");
                // Both horizontal nogging nodes get nailer captions, replacing the siding caption.
                nodeInfo.Nogging2.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer2", "");

                nodeInfo.Nogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                // This second assignment is the one that takes effect.
                nodeInfo.Nogging.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
                // The common settings node reuses the horizontal nailer icon.
                nodeInfo.CommonSettings.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";

                nodeInfo.Nogging2.ResourceImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                // This replaces the "SidingWallFrame" preview set before the branch.
                nodeInfo.CommonSettings.PreviewResourceImage = "HorizontalNailerWallFrame";
                nodeInfo.LConnection.IsVisible = true;
                nodeInfo.FConnection.IsVisible = true;
                nodeInfo.Ridge.IsVisible = IsRidgeVisible(nodeInfo.Ct);
                #endregion
            }

            // Applies to every host type and replaces the vertical siding or flooring caption
            // inherited from the siding tree.
            nodeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree", "");
            // Visibility not touched here, such as bracing and service holes, keeps the values
            // from the siding tree.
            return nodeInfo;
        }

        #endregion

        /// <summary>
        /// При создании TreeNodesInfoVM
        /// присваеваем свойства управляющего класса составу слоев стен и перекрытий
        /// назначенных в текущей подсистеме
        /// </summary>
        /// <param name="treeInfo"></param>
        public void SetTo(TreeNodesInfoVM treeInfo)
        {
            // Passes the node objects themselves, so a later change to a node through either
            // instance shows in both.
            if (treeInfo != null)
            {

                // Ct and Ft are copied along with the nodes. When the host-type constructor calls
                // this, the target's Ft becomes the built layout's FloorFrame or RoofFrame.
                treeInfo.Ct = Ct;
                treeInfo.Ft = Ft;

                // After this block both instances point at the same node objects. A null target
                // leaves everything unchanged.
                treeInfo.CommonSettings = CommonSettings;
                treeInfo.WallFraming = WallFraming;
                treeInfo.WindowFraming = WindowFraming;
                treeInfo.DoorFraming = DoorFraming;
                treeInfo.OpeningFraming = OpeningFraming;
                treeInfo.LConnection = LConnection;
                treeInfo.TConnection = TConnection;
                treeInfo.FConnection = FConnection;
                treeInfo.VConnection = VConnection;
                treeInfo.Ridge = Ridge;
                treeInfo.Nogging = Nogging;
                treeInfo.Nogging2 = Nogging2;
                treeInfo.VerticalNogging = VerticalNogging;
                treeInfo.Brace = Brace;
                treeInfo.CutOpenings = CutOpenings;
                treeInfo.HorAdditionalElements = HorAdditionalElements;
                treeInfo.VerAdditionalElements = VerAdditionalElements;
                treeInfo.VertHolesElements = VertHolesElements;
                treeInfo.DetailsOnHorElements = DetailsOnHorElements;
                treeInfo.DetailsOnStud = DetailsOnStud;

            }
        }

        /// <summary>
        /// Copies the caption, icon and visibility into the live tree tabs by tag. A tag that is
        /// absent gives null from FirstOrDefault and is skipped.
        /// </summary>
        internal void SetTo(ObservableCollectionEx<NameIRuleParameterProviderExtended> treeTabs)
        {
            // Each tab is wrapped on its own so one failing tab does not stop the rest from being
            // updated.
            try
            {
                // Tabs are found by the hard-coded strings in these calls, not by each node's own
                // TAG. If treeTabs is null, FirstOrDefault throws ArgumentNullException, each
                // catch absorbs it, and no tab changes. When several tabs share a tag, only the
                // first one is updated.
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "CommonSettings"), CommonSettings);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "WallFraming"), WallFraming);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "WindowFraming"), WindowFraming);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "DoorFraming"), DoorFraming);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "OpeningFraming"), OpeningFraming);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "LConnection"), LConnection);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "TConnection"), TConnection);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "FConnection"), FConnection);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "VConnection"), VConnection);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "Ridge"), Ridge);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "Nogging"), Nogging);
            }
            catch
            {

            }

            try
            {
                // This tab is matched by "Nogging2", while the Nogging2 node's own TAG is
                // "Nogging".
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "Nogging2"), Nogging2);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "VerticalNogging"), VerticalNogging);
            }
            catch
            {

            }

            try
            {
                // The "Bridging" and "Bridging2" tabs take their text and icon from the Nogging
                // and Nogging2 nodes, the same as the "Nogging" and "Nogging2" tabs.
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "Bridging"), Nogging);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "Bridging2"), Nogging2);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "CutOpenings"), CutOpenings);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "Brace"), Brace);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "HorAdditionalElements"), HorAdditionalElements);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "VerAdditionalElements"), VerAdditionalElements);
            }
            catch
            {

            }

            try
            {
                // The live tab tag is "VerHoleElements", while the node here is VertHolesElements.
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "VerHoleElements"), VertHolesElements);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "DetailsOnHorElements"), DetailsOnHorElements);
            }
            catch
            {

            }

            try
            {
                SetTo(treeTabs.FirstOrDefault(x => x.TAG == "DetailsOnStud"), DetailsOnStud);
            }
            catch
            {

            }
        }

        private void SetTo(NameIRuleParameterProviderExtended realNode, TreeNodeInfoVM nodeInfo)
        {
            try
            {
                // A null realNode, meaning no tab with that tag, is skipped. A null nodeInfo would
                // throw on DisplayName, and the catch absorbs that.
                if (realNode != null)
                {
                    realNode.Name = nodeInfo.DisplayName;
                    // Only the caption and icon are copied. The preview picture name stays on the
                    // node and is not pushed to the tab.
                    realNode.ImageResourceName = nodeInfo.ResourceImage;

                    // When OPEN_ALL_TREE is set, tab visibility is left untouched so every tab
                    // stays as it is. Otherwise the node's visibility is applied.
                    if (!GLOBAL_SETTINGS.OPEN_ALL_TREE)
                    {
                        // Tab visibility is copied only when OPEN_ALL_TREE is off.
                        realNode.IsVisible = nodeInfo.IsVisible;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds a preview picture name from a layout-system prefix, the node tag and the stud
        /// type. For example, Batting with tag "DoorFraming" and KingStud gives
        /// "BattenDoorFraming_King_Studs".
        /// </summary>
        public string GetPreviewImage(string tag, StudType studType)
        {
            // Wood walls and any system not listed keep an empty prefix, so they use the plain
            // wall picture names.
            string imageStart = "";
            // For example, Ct WoodLog or Siding gives "Log", Batting gives "Batten",
            // VerticalSiding gives "VerticalSiding", and Wood gives "Floor" or "" depending on Ft.
            switch (Ct)
            {
                case ConfigurationType.VerticalSiding:
                    imageStart = "VerticalSiding";
                    break;
                // Both log and horizontal siding use the Log pictures.
                case ConfigurationType.WoodLog:
                case ConfigurationType.Siding:
                    imageStart = "Log";
                    break;

                case ConfigurationType.Batting:
                    imageStart = "Batten";
                    break;

                // For Wood with Ft FloorFrame and a window TrimmerStud, this yields
                // "FloorWindowFraming_Trimmer_Studs".
                case ConfigurationType.Wood:
                    {

                        // Floors and roofs both map to the "Floor" pictures here, because roofs
                        // have no separate prefix in this switch.
                        if (Ft != FrameHostType.WallFrame)
                        {
                            imageStart = "Floor";
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            try
            {
                // A null or unlisted tag goes to the default case, which covers the wall,
                // connection and nogging nodes.
                switch (tag)
                {
                    // Window and opening nodes share one picture set.
                    case "WindowFraming":
                    case "OpeningFraming":
                        {
                            //для Opening и window используем одни и теже
                            switch (studType)
                            {
                                case StudType.TrimmerStud:
                                    {
                                        // For example, Batting gives
                                        // "BattenWindowFraming_Trimmer_Studs". The OpeningFraming
                                        // tag also returns this "WindowFraming" name.
                                        return $"{imageStart}WindowFraming_Trimmer_Studs";
                                    }

                                case StudType.TopTrimmerStud:

                                    return $"{imageStart}WindowFraming_Top_Trimmer_Studs";

                                // Header and top support header studs share one header picture.
                                case StudType.HeaderStud:
                                case StudType.TopSupportHeaderStud:
                                    return $"{imageStart}WindowFraming_Header";
                                case StudType.BottomCripleStud:
                                    return $"{imageStart}WindowFraming_Bottom_Cripple_Studs";
                                case StudType.TopCrippleStud:
                                    return $"{imageStart}WindowFraming_Top_Cripple_Studs";
                                case StudType.SillStud:
                                    return $"{imageStart}WindowFraming_Sill";
                                case StudType.KingStud:
                                    return $"{imageStart}WindowFraming_King_Studs";
                                case StudType.BottomTrimmerStud:
                                    return $"{imageStart}WindowFraming_Bottom_Trimmer_Studs";

                                default:
                                    {
                                        // Stud types without their own picture fall back to the
                                        // node's own preview name.
                                        return WindowFraming.PreviewResourceImage;
                                    }

                            }
                        }
                    // The door case mirrors the window case, with its own picture names for
                    // trimmer, king, header and top cripple studs.
                    case "DoorFraming":
                        {
                            switch (studType)
                            {
                                case StudType.TrimmerStud:
                                    {
                                        return $"{imageStart}DoorFraming_Trimmer_Studs";
                                    }

                                case StudType.TopTrimmerStud:
                                    {

                                        return $"{imageStart}DoorFraming_Top_Trimmer_Studs";

                                    }


                                case StudType.KingStud:
                                    {

                                        return $"{imageStart}DoorFraming_King_Studs";

                                    }

                                case StudType.HeaderStud:
                                case StudType.TopSupportHeaderStud:
                                    return $"{imageStart}DoorFraming_Header";
                                case StudType.TopCrippleStud:
                                    return $"{imageStart}DoorFraming_Top_Cripple_Studs";
                                // A door sill uses the window sill picture.
                                case StudType.SillStud:
                                    return $"{imageStart}WindowFraming_Sill";
                                //убралии потомучто нет в если свойство проема отметки нижних подкосов
                                case StudType.BottomTrimmerStud:
                                // These stud types fall through to the default case and return the
                                // door node's own preview. For a floor instance that is
                                // "FloorDoorFraming".
                                case StudType.BottomCripleStud:

                                default:
                                    {
                                        return DoorFraming.PreviewResourceImage;
                                    }
                            }
                        }


                    // Every tag that is not a window, opening or door tag reaches this case, so
                    // the stud type alone chooses the picture.
                    default:
                        {
                            switch (studType)
                            {
                                // A top plate ignores the tag. For example, the Log prefix gives
                                // "LogWallFraming_Top_Plate".
                                case StudType.TopStud:
                                    {

                                        return $"{imageStart}WallFraming_Top_Plate";


                                    }
                                case StudType.BottomStud:
                                    {
                                        // For a bottom plate, the tag chooses between the cut,
                                        // not-cut and plain pictures. For example,
                                        // "Bottom_Plate_Cut" with the Log prefix gives
                                        // "LogWallFraming_Bottom_Plate_Cut".
                                        switch (tag)
                                        {
                                            case ("Bottom_Plate_Cut"):
                                                return $"{imageStart}WallFraming_Bottom_Plate_Cut";

                                            case ("Bottom_Plate__Not_Cut"):
                                                return $"{imageStart}WallFraming_Bottom_Plate__Not_Cut";

                                            default:
                                                return $"{imageStart}WallFraming_Bottom_Plate";

                                        }
                                    }

                                // The nogging picture name is the prefix joined directly to the
                                // tag. For example, "Log" plus "Nogging" gives "LogNogging".
                                case StudType.NoggingStud:
                                    return $"{imageStart}{tag}";
                                case StudType.VerticalStud:
                                    return $"{imageStart}WallFraming_Vertical_Stud";
                                // INVALID, WallEndFEnd and any unlisted stud type all return the
                                // prefix followed by "OpeningFrame". With an empty prefix this is
                                // plain "OpeningFrame".
                                case StudType.INVALID:
                                case StudType.WallEndFEnd:
                                    return $"{imageStart}OpeningFrame";

                                default:
                                    {
                                        // Every path in this try returns, so the fallback after
                                        // the catch is reached only if something inside the switch
                                        // throws.
                                        return $"{imageStart}OpeningFrame";
                                    }

                            }
                        }


                }
            }
            catch
            {

            }

            //иначе мы берем картинку OpeningFrame если что то пошло не так
            return OpeningFraming.PreviewResourceImage;
        }

        /// <summary>
        /// Renames each rule parameter tab after its stud type for the current system and material.
        /// Tabs whose tag is in the list below keep their names.
        /// </summary>
        public void SetTabNames(ObservableCollectionEx<NameIRuleParameterProviderExtended> treeTabs, StructuralMaterialType mt)
        {
            // The outer catch covers failures outside the per-tab blocks, such as enumerating the
            // collection itself.
            try
            {
                // A null collection leaves every name unchanged.
                if (treeTabs != null)
                {
                    foreach (var item in treeTabs)
                    {
                        // Each tab has its own try block so that one failing item leaves the
                        // others renamed.
                        try
                        {
                            // A null tab, or a tab without a rule parameter provider, is skipped.
                            if (item?.RuleParamProvider != null)
                            {
                                // Tabs with these five tags keep every parameter name, and their
                                // double-tab contents are not visited either.
                                if (item.TAG != "DetailsOnHorElements" && item.TAG != "VerHoleElements" && item.TAG != "DetailsOnStud" && item.TAG != "AdditionalDetails" && item.TAG != "HorAdditionalElements")
                                {
                                    foreach (var ruleParam in item.RuleParamProvider)
                                    {
                                        // A "CustomDisplayName" parameter is skipped entirely,
                                        // including any second tab it may hold.
                                        if (ruleParam.TAG != "CustomDisplayName")
                                        {
                                            // These parameters keep their own names, but their
                                            // second-tab providers are still renamed below.
                                            if (ruleParam.TAG != "CustomHeaderSill" && ruleParam.TAG != "JoinedOpeningBottomTrimmer" &&
                                                ruleParam.TAG != "JoinedTrimmerCustomType")
                                            {
                                                // The parameter's GroupName is the fallback name
                                                // whenever the stud-type lookup gives nothing
                                                // usable.
                                                string ruleParamName = GetTabName(Ct, ruleParam.TAG, ruleParam.GroupName, ruleParam.StudsType, mt);
                                                switch (ruleParam)
                                                {
                                                    case NoggingInfoVM noggingInfo:
                                                        // Nogging tabs get a Roman-numeral suffix from their
                                                        // index. The name's own "SkipFirst" indicates the
                                                        // first index gets none.
                                                        ruleParam.DisplayName = ruleParamName + NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(noggingInfo.Index);
                                                        break;
                                                    case NoggingBlockVm blockVm:
                                                        // The block's own index string is appended after the
                                                        // stud-type name.
                                                        ruleParam.DisplayName = ruleParamName + blockVm.GetIndexString();
                                                        break;
                                                    default:
                                                        ruleParam.DisplayName = ruleParamName;
                                                        break;
                                                }
                                            }

                                            // Double-tab opening providers hold a further
                                            // collection of providers in a parameter value, and
                                            // those are renamed by the same rules.
                                            if (ruleParam is DoubleTabOpeningRuleParameterProviderBase secondTab)
                                            {
                                                // Failures inside the second tab are absorbed here,
                                                // so the outer tab's own rename already made above
                                                // stays in place.
                                                try
                                                {
                                                    foreach (var secondTabParameter in secondTab.RuleParameters)
                                                    {
                                                        // Only parameters whose value is a provider
                                                        // collection are descended into. Parameters with any
                                                        // other value are ignored.
                                                        if (secondTabParameter.ValueObject is
                                                            ObservableCollectionEx<IRuleParameterExtendedProvider>
                                                            extendedProviders)
                                                        {
                                                            foreach (var provider in extendedProviders)
                                                            {

                                                                // Inside the second tab only CustomHeaderSill and
                                                                // CustomDisplayName are skipped, so providers tagged
                                                                // JoinedOpeningBottomTrimmer or
                                                                // JoinedTrimmerCustomType are renamed here, even
                                                                // though they keep their names at the outer level.
                                                                // Null providers are skipped.
                                                                if (provider != null && provider.TAG != "CustomHeaderSill" && provider.TAG != "CustomDisplayName")
                                                                {
                                                                    string ruleParamName =
                                                                        GetTabName(Ct, provider.TAG, provider.GroupName,
                                                                            provider.StudsType, mt);
                                                                    switch (provider)
                                                                    {
                                                                        case NoggingInfoVM noggingInfo:
                                                                            provider.DisplayName = ruleParamName +
                                                                                                   NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(
                                                                                                       noggingInfo.Index);
                                                                            break;
                                                                        case NoggingBlockVm blockVm:

                                                                            provider.DisplayName =
                                                                                ruleParamName +
                                                                                blockVm.GetIndexString();
                                                                            break;
                                                                        default:
                                                                            provider.DisplayName =
                                                                                ruleParamName;
                                                                            break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                    // ignored
                                                }

                                            }
                                        }

                                    }

                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                }

            }
            catch
            {

            }
        }


        /// <summary>
        /// Returns the stud-type name for the system and material. It falls back to the given
        /// default when the stud type is INVALID, when the lookup yields a blank name, or when it
        /// throws.
        /// </summary>
        private string GetTabName(ConfigurationType ct, string tabTag, string defaultValue, StudType st, StructuralMaterialType mt)
        {
            // A lookup that throws is absorbed, so a failing lookup leads to the same fallback as
            // a blank result.
            try
            {
                if (st != StudType.INVALID)
                {
                    // The lookup receives the system type, material and tab tag, so the same stud
                    // type can be named differently for log, siding or steel.
                    var name = StudTypeUtilities.GetEnumName(st, ct, mt, tabTag);
                    if (!string.IsNullOrWhiteSpace(name))
                        return name;
                }
            }
            catch
            {

            }

            // For example, a parameter with stud type INVALID and GroupName "Header" keeps
            // "Header". If GroupName is null, null is returned.
            return defaultValue;
        }
    }
}
