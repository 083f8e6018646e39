namespace MMS_Master.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Show Files.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_SHOWFILES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SHOWFILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Definition.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_SOURCEDEFINITION {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SOURCEDEFINITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Holds.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_SOURCEHOLDS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SOURCEHOLDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Memory.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_SOURCEMEMORY {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SOURCEMEMORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Rules.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_SOURCERULES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SOURCERULES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Rules.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_SOURCERULES_DUPLICATE0 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SOURCERULES_DUPLICATE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Table.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_SOURCETABLE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SOURCETABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splits, Mirrors.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_SPLITSMIRRORS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SPLITSMIRRORS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_STATUS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style Center.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_STYLECENTER {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_STYLECENTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suite Prefs.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_SUITEPREFS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SUITEPREFS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switcher Tally.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_SWITCHERTALLY {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SWITCHERTALLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Patterns.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_TESTPATTERNS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_TESTPATTERNS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timelines.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_TIMELINE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_TIMELINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_TIMELINEEDIT {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_TIMELINEEDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Events.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_TIMELINEEVENTS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_TIMELINEEVENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_TIMELINEVIEW {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_TIMELINEVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transform.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_TRANSFORM {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_TRANSFORM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transition.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_TRANSITION {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_TRANSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set-up Assignments.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_USERSETUPS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_USERSETUPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Trans.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_USERTRANS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_USERTRANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video Proc.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_VIDEOPROC {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_VIDEOPROC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video Settings.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_VIDEOSETTINGS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_VIDEOSETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wipes.
        /// </summary>
        public static string NAVBTNLABEL_SECONDLEVEL_WIPES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_WIPES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap NavFrame_1280x768 {
            get {
                object obj = ResourceManager.GetObject("NavFrame_1280x768", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap NavFrame_1280x800 {
            get {
                object obj = ResourceManager.GetObject("NavFrame_1280x800", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP.
        /// </summary>
        public static string NMOS_BOARD_CONFIG_DHCP {
            get {
                return ResourceManager.GetString("NMOS_BOARD_CONFIG_DHCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to STATIC.
        /// </summary>
        public static string NMOS_BOARD_CONFIG_STATIC {
            get {
                return ResourceManager.GetString("NMOS_BOARD_CONFIG_STATIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No IO board present ...
        /// </summary>
        public static string NO_IO_BOARD_PRESENT {
            get {
                return ResourceManager.GetString("NO_IO_BOARD_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Media Port Match Def Present, Please Create Match Def At Relevant Option UI.
        /// </summary>
        public static string NO_MEDIA_PORT_MATCH_DEF_PRESENT {
            get {
                return ResourceManager.GetString("NO_MEDIA_PORT_MATCH_DEF_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Media Port Set Def Present, Please Create Set Def At Relevant Option UI.
        /// </summary>
        public static string NO_MEDIA_PORT_SET_DEF_PRESENT {
            get {
                return ResourceManager.GetString("NO_MEDIA_PORT_SET_DEF_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No modular IO board present ...
        /// </summary>
        public static string NO_MOD_IO_BOARD_PRESENT {
            get {
                return ResourceManager.GetString("NO_MOD_IO_BOARD_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Video.
        /// </summary>
        public static string NO_VIDEO {
            get {
                return ResourceManager.GetString("NO_VIDEO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nominal.
        /// </summary>
        public static string NOMINAL_CLIPPING {
            get {
                return ResourceManager.GetString("NOMINAL_CLIPPING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NO_LICENSE.
        /// </summary>
        public static string NOT_LICENSED {
            get {
                return ResourceManager.GetString("NOT_LICENSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Present.
        /// </summary>
        public static string NOT_PRESENT {
            get {
                return ResourceManager.GetString("NOT_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FULL_ME_SUPPORTED.
        /// </summary>
        public static string NUMBER_OF_FULL_MES_ALLOWED {
            get {
                return ResourceManager.GetString("NUMBER_OF_FULL_MES_ALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FULL_VPES_SUPPORTED.
        /// </summary>
        public static string NUMBER_OF_FULL_VPES_ALLOWED {
            get {
                return ResourceManager.GetString("NUMBER_OF_FULL_VPES_ALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Odd FIeld.
        /// </summary>
        public static string ODD_FIELD {
            get {
                return ResourceManager.GetString("ODD_FIELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Audio Group.
        /// </summary>
        public static string OUTPUT_AUDIO_GROUP {
            get {
                return ResourceManager.GetString("OUTPUT_AUDIO_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outputs.
        /// </summary>
        public static string OUTPUTS {
            get {
                return ResourceManager.GetString("OUTPUTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color Space.
        /// </summary>
        public static string OUTPUTS_COLOR_SPC {
            get {
                return ResourceManager.GetString("OUTPUTS_COLOR_SPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BT.2020.
        /// </summary>
        public static string OUTPUTS_COLOR_SPC_REC2020 {
            get {
                return ResourceManager.GetString("OUTPUTS_COLOR_SPC_REC2020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BT.709.
        /// </summary>
        public static string OUTPUTS_COLOR_SPC_REC709 {
            get {
                return ResourceManager.GetString("OUTPUTS_COLOR_SPC_REC709", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto.
        /// </summary>
        public static string OUTPUTS_HDR_AUTO {
            get {
                return ResourceManager.GetString("OUTPUTS_HDR_AUTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HLG.
        /// </summary>
        public static string OUTPUTS_HDR_HLG {
            get {
                return ResourceManager.GetString("OUTPUTS_HDR_HLG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PQ.
        /// </summary>
        public static string OUTPUTS_HDR_PQ {
            get {
                return ResourceManager.GetString("OUTPUTS_HDR_PQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SDR.
        /// </summary>
        public static string OUTPUTS_HDR_SDR {
            get {
                return ResourceManager.GetString("OUTPUTS_HDR_SDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SLOG-3.
        /// </summary>
        public static string OUTPUTS_HDR_SLOG3 {
            get {
                return ResourceManager.GetString("OUTPUTS_HDR_SLOG3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out Type.
        /// </summary>
        public static string OUTPUTS_HDR_TYPE_SETUP {
            get {
                return ResourceManager.GetString("OUTPUTS_HDR_TYPE_SETUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payload.
        /// </summary>
        public static string OUTPUTS_PAYLOAD {
            get {
                return ResourceManager.GetString("OUTPUTS_PAYLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4k.
        /// </summary>
        public static string OUTPUTS_PAYLOAD_4K {
            get {
                return ResourceManager.GetString("OUTPUTS_PAYLOAD_4K", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HDR.
        /// </summary>
        public static string OUTPUTS_PAYLOAD_HDR {
            get {
                return ResourceManager.GetString("OUTPUTS_PAYLOAD_HDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10 B.
        /// </summary>
        public static string OUTPUTS_RES_10BIT {
            get {
                return ResourceManager.GetString("OUTPUTS_RES_10BIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10 B Full.
        /// </summary>
        public static string OUTPUTS_RES_10BITFULL {
            get {
                return ResourceManager.GetString("OUTPUTS_RES_10BITFULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolution.
        /// </summary>
        public static string OUTPUTS_RESOLUTION {
            get {
                return ResourceManager.GetString("OUTPUTS_RESOLUTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clean Feed Comb.
        /// </summary>
        public static string PICTURE_COMBINER_CLEANFEED {
            get {
                return ResourceManager.GetString("PICTURE_COMBINER_CLEANFEED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EDA Comb.
        /// </summary>
        public static string PICTURE_COMBINER_EDA {
            get {
                return ResourceManager.GetString("PICTURE_COMBINER_EDA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EDB Comb.
        /// </summary>
        public static string PICTURE_COMBINER_EDB {
            get {
                return ResourceManager.GetString("PICTURE_COMBINER_EDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EDC Comb.
        /// </summary>
        public static string PICTURE_COMBINER_EDC {
            get {
                return ResourceManager.GetString("PICTURE_COMBINER_EDC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EDD Comb.
        /// </summary>
        public static string PICTURE_COMBINER_EDD {
            get {
                return ResourceManager.GetString("PICTURE_COMBINER_EDD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Comb.
        /// </summary>
        public static string PICTURE_COMBINER_PROGRAM {
            get {
                return ResourceManager.GetString("PICTURE_COMBINER_PROGRAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PORT 1.
        /// </summary>
        public static string PORT_1 {
            get {
                return ResourceManager.GetString("PORT_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PORT 2.
        /// </summary>
        public static string PORT_2 {
            get {
                return ResourceManager.GetString("PORT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PORT 3.
        /// </summary>
        public static string PORT_3 {
            get {
                return ResourceManager.GetString("PORT_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PORT 4.
        /// </summary>
        public static string PORT_4 {
            get {
                return ResourceManager.GetString("PORT_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PORT 5.
        /// </summary>
        public static string PORT_5 {
            get {
                return ResourceManager.GetString("PORT_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PORT 6.
        /// </summary>
        public static string PORT_6 {
            get {
                return ResourceManager.GetString("PORT_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PORT 7.
        /// </summary>
        public static string PORT_7 {
            get {
                return ResourceManager.GetString("PORT_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PORT 8.
        /// </summary>
        public static string PORT_8 {
            get {
                return ResourceManager.GetString("PORT_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ports/Devices.
        /// </summary>
        public static string PORTS_DEVICES {
            get {
                return ResourceManager.GetString("PORTS_DEVICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QSFP H.
        /// </summary>
        public static string QSFP_LABEL {
            get {
                return ResourceManager.GetString("QSFP_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quad Link.
        /// </summary>
        public static string QUAD_LINK {
            get {
                return ResourceManager.GetString("QUAD_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release All In Group.
        /// </summary>
        public static string RELEASE_ALL_IN_GROUP {
            get {
                return ResourceManager.GetString("RELEASE_ALL_IN_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release Selected.
        /// </summary>
        public static string RELEASE_SELECTED {
            get {
                return ResourceManager.GetString("RELEASE_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote Storage.
        /// </summary>
        public static string REMOTE_STORAGE {
            get {
                return ResourceManager.GetString("REMOTE_STORAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1080p.
        /// </summary>
        public static string RES1080P {
            get {
                return ResourceManager.GetString("RES1080P", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Router.
        /// </summary>
        public static string ROUTER {
            get {
                return ResourceManager.GetString("ROUTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About Jupiter Control (Basic X-Y Mode).
        /// </summary>
        public static string ROUTER_JUPITER_ABOUTJUPITERBASICXY {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ABOUTJUPITERBASICXY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About Jupiter Control (Multi-Level X-Y Mode).
        /// </summary>
        public static string ROUTER_JUPITER_ABOUTJUPITERMULTILEVELXY {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ABOUTJUPITERMULTILEVELXY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ALL LEVELS.
        /// </summary>
        public static string ROUTER_JUPITER_ALLLEVELS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ALLLEVELS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assign for:.
        /// </summary>
        public static string ROUTER_JUPITER_ASSIGNFOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ASSIGNFOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assign Function Key.
        /// </summary>
        public static string ROUTER_JUPITER_ASSIGNFUNCKEY {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ASSIGNFUNCKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assign Function Key.
        /// </summary>
        public static string ROUTER_JUPITER_ASSIGNFUNCTIONKEY {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ASSIGNFUNCTIONKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bold.
        /// </summary>
        public static string ROUTER_JUPITER_BOLD {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_BOLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string ROUTER_JUPITER_CANCEL {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saved file doesn&apos;t contain the complete destination address information.
        /// </summary>
        public static string ROUTER_JUPITER_CANNOTFINDSAVEDEST {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_CANNOTFINDSAVEDEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Setting Password.
        /// </summary>
        public static string ROUTER_JUPITER_CHANGESETPASSWORD {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_CHANGESETPASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear Preset.
        /// </summary>
        public static string ROUTER_JUPITER_CLEARPRESET {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_CLEARPRESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string ROUTER_JUPITER_CLOSE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get the router information, connect abort.
        /// </summary>
        public static string ROUTER_JUPITER_COULDNOTGETROUTERINFO {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_COULDNOTGETROUTERINFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete this Entries?.
        /// </summary>
        public static string ROUTER_JUPITER_DELETEENTRIESMSG {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DELETEENTRIESMSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Entry.
        /// </summary>
        public static string ROUTER_JUPITER_DELETEENTRY {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DELETEENTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete this Entry?.
        /// </summary>
        public static string ROUTER_JUPITER_DELETEENTRYMSG {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DELETEENTRYMSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dest.
        /// </summary>
        public static string ROUTER_JUPITER_DEST {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination.
        /// </summary>
        public static string ROUTER_JUPITER_DESTINATION {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DESTINATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination Categories.
        /// </summary>
        public static string ROUTER_JUPITER_DESTINATIONCATEGORIES {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DESTINATIONCATEGORIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination Entries.
        /// </summary>
        public static string ROUTER_JUPITER_DESTINATIONENTRIES {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DESTINATIONENTRIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destindex.
        /// </summary>
        public static string ROUTER_JUPITER_DESTINDEX {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DESTINDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination Name Change.
        /// </summary>
        public static string ROUTER_JUPITER_DESTNAMECHANGE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DESTNAMECHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnect Router.
        /// </summary>
        public static string ROUTER_JUPITER_DISCONNECTROUTER {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DISCONNECTROUTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to Route Dest-{0} from Source-{1}.
        /// </summary>
        public static string ROUTER_JUPITER_DOSWITCHFAILED {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DOSWITCHFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do Switch(s).
        /// </summary>
        public static string ROUTER_JUPITER_DOSWITCHS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_DOSWITCHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E&amp;xit.
        /// </summary>
        public static string ROUTER_JUPITER_E_XIT {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_E_XIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Destination Background Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITDESTBKGDCOLOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITDESTBKGDCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Destination Text Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITDESTTEXTCOLOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITDESTTEXTCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Destination Text Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITDESTTEXTCOLOR_DUPLICATE0 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITDESTTEXTCOLOR_DUPLICATE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Different Preset Text Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITDIFFPRESETTEXTCOLOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITDIFFPRESETTEXTCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Locked Text Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITLOCKEDTEXTCOLOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITLOCKEDTEXTCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Preset Text Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITPRESETTEXTCOLOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITPRESETTEXTCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Protected Text Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITPROTEXTCOLOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITPROTEXTCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Select Background Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITSELBKGDCOLOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITSELBKGDCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Source Text Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITSOURCETEXTCOLOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITSOURCETEXTCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Source Background Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITSRCBKGDCOLOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITSRCBKGDCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Status Text Color....
        /// </summary>
        public static string ROUTER_JUPITER_EDITSTATUSTEXTCOLOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EDITSTATUSTEXTCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entry { 0} of { 1}.
        /// </summary>
        public static string ROUTER_JUPITER_ENTRY {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ENTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Execute Sequence.
        /// </summary>
        public static string ROUTER_JUPITER_EXECUTESEQUENCE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EXECUTESEQUENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Execute Sequences.
        /// </summary>
        public static string ROUTER_JUPITER_EXECUTESEQUENCES {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EXECUTESEQUENCES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to to.
        /// </summary>
        public static string ROUTER_JUPITER_EXESEQMSG1 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EXESEQMSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Executing old Jupiter System sequences will cause routing errors. They are not needed unless you have a saved x-y button table.
        ///
        ///Are you sure you want to proceed?.
        /// </summary>
        public static string ROUTER_JUPITER_EXESEQMSG2 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EXESEQMSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string ROUTER_JUPITER_EXPORT {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exported sequence.
        /// </summary>
        public static string ROUTER_JUPITER_EXPORTSEQ {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EXPORTSEQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Sequence.
        /// </summary>
        public static string ROUTER_JUPITER_EXPORTSEQUENCE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EXPORTSEQUENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Sequences.
        /// </summary>
        public static string ROUTER_JUPITER_EXPORTSEQUENCES {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_EXPORTSEQUENCES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to saved sequence file.
        /// </summary>
        public static string ROUTER_JUPITER_FAILEDSAVEDSEQFILE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_FAILEDSAVEDSEQFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        public static string ROUTER_JUPITER_FILE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Font.
        /// </summary>
        public static string ROUTER_JUPITER_FONT {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_FONT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get router status, connect abort.
        /// </summary>
        public static string ROUTER_JUPITER_GETSTATUSDATAFAILED {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_GETSTATUSDATAFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string ROUTER_JUPITER_HELP {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Jupiter Sequences.
        /// </summary>
        public static string ROUTER_JUPITER_IMPORTSEQCAPTION {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_IMPORTSEQCAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to max.
        /// </summary>
        public static string ROUTER_JUPITER_IMPORTSEQMSG1 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_IMPORTSEQMSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to sequences cannot be imported. To import all sequences,destroy all local sequences.
        ///
        ///OK to destroy all local sequences?.
        /// </summary>
        public static string ROUTER_JUPITER_IMPORTSEQMSG2 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_IMPORTSEQMSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Sequence.
        /// </summary>
        public static string ROUTER_JUPITER_IMPORTSEQUENCE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_IMPORTSEQUENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert Entry Above.
        /// </summary>
        public static string ROUTER_JUPITER_INSERTENTRYABOVE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_INSERTENTRYABOVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert Entry Below.
        /// </summary>
        public static string ROUTER_JUPITER_INSERTENTRYBELOW {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_INSERTENTRYBELOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Italic.
        /// </summary>
        public static string ROUTER_JUPITER_ITALIC {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ITALIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jupiter Sys Seq.
        /// </summary>
        public static string ROUTER_JUPITER_JUPITERSYSSEQ {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_JUPITERSYSSEQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jupiter System Sequences.
        /// </summary>
        public static string ROUTER_JUPITER_JUPITERSYSTEMSEQUENCES {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_JUPITERSYSTEMSEQUENCES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Levels.
        /// </summary>
        public static string ROUTER_JUPITER_LEVEL {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_LEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local Sequences.
        /// </summary>
        public static string ROUTER_JUPITER_LOCALSEQUENCES {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_LOCALSEQUENCES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock.
        /// </summary>
        public static string ROUTER_JUPITER_LOCK {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_LOCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked.
        /// </summary>
        public static string ROUTER_JUPITER_LOCKED {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_LOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match to Config.
        /// </summary>
        public static string ROUTER_JUPITER_MATCHCONFIG {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_MATCHCONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string ROUTER_JUPITER_NAME {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string ROUTER_JUPITER_NAME_DUPLICATE0 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_NAME_DUPLICATE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Entry.
        /// </summary>
        public static string ROUTER_JUPITER_NEWENTRY {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_NEWENTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Name.
        /// </summary>
        public static string ROUTER_JUPITER_NEWNAME {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_NEWNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Sequence.
        /// </summary>
        public static string ROUTER_JUPITER_NEWSEQUENCE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_NEWSEQUENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get level information in save file.
        /// </summary>
        public static string ROUTER_JUPITER_NOLEVELINFOINSAVEDFILE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_NOLEVELINFOINSAVEDFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Doesn&apos;t exist in the current configuration.
        ///
        ///It will not be imported.
        ///
        /// </summary>
        public static string ROUTER_JUPITER_NOTEXISTINCURRENTCONFIG {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_NOTEXISTINCURRENTCONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string ROUTER_JUPITER_OK {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to open router status filefile-{ 0} .
        /// </summary>
        public static string ROUTER_JUPITER_OPENSTATUSFILE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_OPENSTATUSFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Option.
        /// </summary>
        public static string ROUTER_JUPITER_OPTION {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string ROUTER_JUPITER_OPTIONS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options For.
        /// </summary>
        public static string ROUTER_JUPITER_OPTIONSFOR {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_OPTIONSFOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If numeric password has been entered, clicking here will toggle the numeric password shown / hidden.
        /// </summary>
        public static string ROUTER_JUPITER_PASSWORDTOOLTIP {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_PASSWORDTOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path/Full.
        /// </summary>
        public static string ROUTER_JUPITER_PATHFULL {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_PATHFULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select a destination.
        /// </summary>
        public static string ROUTER_JUPITER_PLSSELDEST {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_PLSSELDEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset.
        /// </summary>
        public static string ROUTER_JUPITER_PRESET {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_PRESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset.
        /// </summary>
        public static string ROUTER_JUPITER_PRESET_DUPLICATE0 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_PRESET_DUPLICATE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protect.
        /// </summary>
        public static string ROUTER_JUPITER_PROTECT {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_PROTECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protected.
        /// </summary>
        public static string ROUTER_JUPITER_PROTECTED {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_PROTECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recall Preset.
        /// </summary>
        public static string ROUTER_JUPITER_RECALLPRESET {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_RECALLPRESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recall to Preset.
        /// </summary>
        public static string ROUTER_JUPITER_RECALLTOPRESET {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_RECALLTOPRESET", resourceCulture);
            }
        }
    }
}
