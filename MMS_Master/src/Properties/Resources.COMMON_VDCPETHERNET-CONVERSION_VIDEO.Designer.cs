namespace MMS_Master.Properties {
    public partial class Resources {
        
        public static string COMMON_VDCPETHERNET {
            get {
                return ResourceManager.GetString("COMMON_VDCPETHERNET", resourceCulture);
            }
        }
        
        public static string COMMON_VDCPSERIAL {
            get {
                return ResourceManager.GetString("COMMON_VDCPSERIAL", resourceCulture);
            }
        }
        
        public static string COMMON_VTR {
            get {
                return ResourceManager.GetString("COMMON_VTR", resourceCulture);
            }
        }
        
        public static string COMMON_WIPE {
            get {
                return ResourceManager.GetString("COMMON_WIPE", resourceCulture);
            }
        }
        
        public static string CONFIRMATION_PROMPT_TITLE {
            get {
                return ResourceManager.GetString("CONFIRMATION_PROMPT_TITLE", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_INCLUDE {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_INCLUDE", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_ALLOCATEDRESOUCE {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_ALLOCATEDRESOUCE", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_COPY {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_COPY", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_FROM {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_FROM", resourceCulture);
            }
        }

        public static string COPYSWAP_COMMON_OPERATIONS {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_OPERATIONS", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_OPERATIONCOMPLETED {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_OPERATIONCOMPLETED", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_OPERATIONINPROGRESS {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_OPERATIONINPROGRESS", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_TO {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_TO", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_WIPE1 {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_WIPE1", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_WIPE2 {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_WIPE2", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_SECWIPE1 {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_SECWIPE1", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_SECWIPE2 {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_SECWIPE2", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_PRIWIPE1 {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_PRIWIPE1", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_PRIWIPE2 {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_PRIWIPE2", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_SWAP {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_SWAP", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COMMON_UNDO {
            get {
                return ResourceManager.GetString("COPYSWAP_COMMON_UNDO", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_EFFECTSUBLEVELS {
            get {
                return ResourceManager.GetString("COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_EFFECTSUBLEVELS", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_ENTERDESTINATIONREGISTER {
            get {
                return ResourceManager.GetString("COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_ENTERDESTINATIONREGISTER", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_ENTERSOURCEREGISTER {
            get {
                return ResourceManager.GetString("COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_ENTERSOURCEREGISTER", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_FROMEFFECTNUMBER {
            get {
                return ResourceManager.GetString("COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_FROMEFFECTNUMBER", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_INCLUDEALLSUBLEVELS {
            get {
                return ResourceManager.GetString("COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_INCLUDEALLSUBLEVELS", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_REQUIRESUBLEVELFORCOPY {
            get {
                return ResourceManager.GetString("COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_REQUIRESUBLEVELFORCOPY", resourceCulture);
            }
        }
        
        public static string COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_TOEFFECTNUMBER {
            get {
                return ResourceManager.GetString("COPYSWAP_COPYSWAP_TIMELINE_MESSAGE_TOEFFECTNUMBER", resourceCulture);
            }
        }
        
        public static string COPYSWAP_KEYER_IDPM {
            get {
                return ResourceManager.GetString("COPYSWAP_KEYER_IDPM", resourceCulture);
            }
        }
        
        public static string COPYSWAP_KEYER_MATTES {
            get {
                return ResourceManager.GetString("COPYSWAP_KEYER_MATTES", resourceCulture);
            }
        }
        
        public static string COPYSWAP_KEYER_WIPES {
            get {
                return ResourceManager.GetString("COPYSWAP_KEYER_WIPES", resourceCulture);
            }
        }
        
        public static string COPYSWAP_MATTES_BASEMATTE {
            get {
                return ResourceManager.GetString("COPYSWAP_MATTES_BASEMATTE", resourceCulture);
            }
        }
        
        public static string COPYSWAP_MATTES_BKGD1 {
            get {
                return ResourceManager.GetString("COPYSWAP_MATTES_BKGD1", resourceCulture);
            }
        }
        
        public static string COPYSWAP_MATTES_BKGD2 {
            get {
                return ResourceManager.GetString("COPYSWAP_MATTES_BKGD2", resourceCulture);
            }
        }
        
        public static string COPYSWAP_MATTES_FILL {
            get {
                return ResourceManager.GetString("COPYSWAP_MATTES_FILL", resourceCulture);
            }
        }
        
        public static string COPYSWAP_MATTES_GLOW {
            get {
                return ResourceManager.GetString("COPYSWAP_MATTES_GLOW", resourceCulture);
            }
        }
        
        public static string COPYSWAP_MATTES_PTNBORDER {
            get {
                return ResourceManager.GetString("COPYSWAP_MATTES_PTNBORDER", resourceCulture);
            }
        }
        
        public static string COPYSWAP_MATTES_SHADOW {
            get {
                return ResourceManager.GetString("COPYSWAP_MATTES_SHADOW", resourceCulture);
            }
        }
        
        public static string COPYSWAP_MATTES_WASHMATTE {
            get {
                return ResourceManager.GetString("COPYSWAP_MATTES_WASHMATTE", resourceCulture);
            }
        }
        
        public static string COPYSWAP_MATTES_WASHPARAMS {
            get {
                return ResourceManager.GetString("COPYSWAP_MATTES_WASHPARAMS", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_ALLBUSSES {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_ALLBUSSES", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_ALLMESEDPM {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_ALLMESEDPM", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_ALLSOURCES {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_ALLSOURCES", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_BKGDA {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_BKGDA", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_BKGDB {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_BKGDB", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_CANCEL {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_CANCEL", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_DEFAULT {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_DEFAULT", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_NONE {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_NONE", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_NOTFOREDPM {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_NOTFOREDPM", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_SOURCE {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_SOURCE", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_UTIL1 {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_UTIL1", resourceCulture);
            }
        }
        
        public static string COPYSWAP_SOURCEMEM_UTIL2 {
            get {
                return ResourceManager.GetString("COPYSWAP_SOURCEMEM_UTIL2", resourceCulture);
            }
        }
        
        public static string COPYSWAP_WIPES_FORCEMASK {
            get {
                return ResourceManager.GetString("COPYSWAP_WIPES_FORCEMASK", resourceCulture);
            }
        }
        
        public static string COPYSWAP_WIPES_INHIBITMASK {
            get {
                return ResourceManager.GetString("COPYSWAP_WIPES_INHIBITMASK", resourceCulture);
            }
        }
        
        public static string COPYSWAP_WIPES_ME1PRI {
            get {
                return ResourceManager.GetString("COPYSWAP_WIPES_ME1PRI", resourceCulture);
            }
        }
        
        public static string COPYSWAP_WIPES_ME2PRI {
            get {
                return ResourceManager.GetString("COPYSWAP_WIPES_ME2PRI", resourceCulture);
            }
        }
        
        public static string COPYSWAP_WIPES_ME3PRI {
            get {
                return ResourceManager.GetString("COPYSWAP_WIPES_ME3PRI", resourceCulture);
            }
        }
        
        public static string COPYSWAP_WIPES_ME4PRI {
            get {
                return ResourceManager.GetString("COPYSWAP_WIPES_ME4PRI", resourceCulture);
            }
        }
        
        public static string COPYSWAP_WIPES_MESPLITCOPYERRORMSG {
            get {
                return ResourceManager.GetString("COPYSWAP_WIPES_MESPLITCOPYERRORMSG", resourceCulture);
            }
        }
        
        public static string COPYSWAP_WIPES_PGMPSTPRI {
            get {
                return ResourceManager.GetString("COPYSWAP_WIPES_PGMPSTPRI", resourceCulture);
            }
        }
        
        public static string COPYSWAP_WIPES_PRESETPATT {
            get {
                return ResourceManager.GetString("COPYSWAP_WIPES_PRESETPATT", resourceCulture);
            }
        }
        
        public static string COPYSWAP_WIPES_SOURCEBOXCOPYERRORMSG {
            get {
                return ResourceManager.GetString("COPYSWAP_WIPES_SOURCEBOXCOPYERRORMSG", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_CHOOSESUITEORSURFACE1_CHOOSESUITEORSURFACE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_CHOOSESUITEORSURFACE1_CHOOSESUITEORSURFACE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_CHOOSESUITEORSURFACE1_SURFACEA {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_CHOOSESUITEORSURFACE1_SURFACEA", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_CHOOSESUITEORSURFACE1_SURFACEB {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_CHOOSESUITEORSURFACE1_SURFACEB", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_CHOOSESUITEORSURFACE2_CHOOSESUITE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_CHOOSESUITEORSURFACE2_CHOOSESUITE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_FILEBROWSER_OPENSELECTED {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_FILEBROWSER_OPENSELECTED", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_FILEBROWSER_TOPDIRECTORY {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_FILEBROWSER_TOPDIRECTORY", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_FILEBROWSER_UPDIRECTORY {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_FILEBROWSER_UPDIRECTORY", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_GENERICSELECTOR_CANCEL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_GENERICSELECTOR_CANCEL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_HISTORYFAVOURITE_CLEARFAVOURITE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_HISTORYFAVOURITE_CLEARFAVOURITE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_HISTORYFAVOURITE_CLEARHISTORY {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_HISTORYFAVOURITE_CLEARHISTORY", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_HISTORYFAVOURITE_FAVOURITES {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_HISTORYFAVOURITE_FAVOURITES", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_HISTORYFAVOURITE_HISTORY {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_HISTORYFAVOURITE_HISTORY", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_HISTORYFAVOURITE_LASTMENU {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_HISTORYFAVOURITE_LASTMENU", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_HISTORYFAVOURITE_LEARN {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_HISTORYFAVOURITE_LEARN", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_HISTORYFAVOURITE_OF {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_HISTORYFAVOURITE_OF", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_IMAGEBROWSER_OPENSELECTED {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_IMAGEBROWSER_OPENSELECTED", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_IMAGEBROWSER_TOPDIRECTORY {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_IMAGEBROWSER_TOPDIRECTORY", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_IMAGEBROWSER_UPDIRECTORY {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_IMAGEBROWSER_UPDIRECTORY", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_IMAGENUMINPUT_IMAGEDESCRIPTION {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_IMAGENUMINPUT_IMAGEDESCRIPTION", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_INSERTCOMMENT_DIALOG_BOX_ENTERCOMMENT {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_INSERTCOMMENT_DIALOG_BOX_ENTERCOMMENT", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_INSERTDELAY_DIALOG_BOX_ENTERDELAY {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_INSERTDELAY_DIALOG_BOX_ENTERDELAY", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_INSERTDELAY_DIALOG_BOX_FIELDS {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_INSERTDELAY_DIALOG_BOX_FIELDS", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_INSERTDELAY_DIALOG_BOX_FRAMES {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_INSERTDELAY_DIALOG_BOX_FRAMES", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_INSERTDELAY_DIALOG_BOX_SECONDS {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_INSERTDELAY_DIALOG_BOX_SECONDS", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_INSERTDELAY_DIALOG_BOX_USERPAUSE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_INSERTDELAY_DIALOG_BOX_USERPAUSE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_KEYERSTATUSPANELUSERCONTROL_IDPM {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_KEYERSTATUSPANELUSERCONTROL_IDPM", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_KEYERSTATUSPANELUSERCONTROL_TWODPM {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_KEYERSTATUSPANELUSERCONTROL_TWODPM", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_KURLPATHCONTROL_CURVE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_KURLPATHCONTROL_CURVE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_KURLPATHCONTROL_HOLD {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_KURLPATHCONTROL_HOLD", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_KURLPATHCONTROL_LINEAR {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_KURLPATHCONTROL_LINEAR", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_KURLPATHCONTROL_PATHCTRL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_KURLPATHCONTROL_PATHCTRL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_KURLPATHCONTROL_SLINEAR {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_KURLPATHCONTROL_SLINEAR", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_APPLY {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_APPLY", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_CANCEL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_CANCEL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_DESCRIPTION {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_DID {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_DID", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_EDITVALUE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_EDITVALUE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_GROUP {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_GROUP", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_PID {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_PID", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_TIER1 {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_TIER1", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_TIER2 {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_TIER2", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_TIER3 {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_TIER3", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_VALUE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_EDITLINE_DIALOG_BOX_VALUE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_CANCEL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_CANCEL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_DESCRIPTION {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_DID {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_DID", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_ENTERVALUE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_ENTERVALUE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_INSERTMINORMAXVALUE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_INSERTMINORMAXVALUE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_MAXIMUM {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_MAXIMUM", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_MINIMUM {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_MINIMUM", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_NO {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_NO", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_PID {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_PID", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_SAVE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_SAVE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_TYPE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_TYPE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_VALUE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_VALUE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_YES {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_INSERTVALUE_DIALOG_BOX_YES", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_NUMERICAL_INPUT_ENTERREGRANGEMACRONUMINPUTMSG {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_NUMERICAL_INPUT_ENTERREGRANGEMACRONUMINPUTMSG", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_NUMERICAL_INPUT_NEXTCOMMA {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_NUMERICAL_INPUT_NEXTCOMMA", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_NUMERICAL_INPUT_THRUDASH {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_NUMERICAL_INPUT_THRUDASH", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_TRANSITIONELEMENTS_DIALOG_BOX_CAPTION {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_TRANSITIONELEMENTS_DIALOG_BOX_CAPTION", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_TRANSITIONELEMENTS_DIALOG_BOX_DID {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_TRANSITIONELEMENTS_DIALOG_BOX_DID", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MACRO_TRANSITIONELEMENTS_DIALOG_BOX_PID {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MACRO_TRANSITIONELEMENTS_DIALOG_BOX_PID", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MMS_ALLOKCANCEL_DIALOG_BOX_CANCEL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMS_ALLOKCANCEL_DIALOG_BOX_CANCEL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MMS_ALLOKCANCEL_DIALOG_BOX_IGNOREALL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMS_ALLOKCANCEL_DIALOG_BOX_IGNOREALL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MMS_ALLOKCANCEL_DIALOG_BOX_OK {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMS_ALLOKCANCEL_DIALOG_BOX_OK", resourceCulture);
            }
        }

        public static string CUSTOMCONTROL_MMS_DIALOG_BOX_CANCEL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMS_DIALOG_BOX_CANCEL", resourceCulture);
            }
        }

        public static string CUSTOMCONTROL_MMS_DIALOG_BOX_NO {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMS_DIALOG_BOX_NO", resourceCulture);
            }
        }

        public static string CUSTOMCONTROL_MMS_DIALOG_BOX_NOTOALL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMS_DIALOG_BOX_NOTOALL", resourceCulture);
            }
        }

        public static string CUSTOMCONTROL_MMS_DIALOG_BOX_OK {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMS_DIALOG_BOX_OK", resourceCulture);
            }
        }

        public static string CONTROLLER {
            get {
                return ResourceManager.GetString("CONTROLLER", resourceCulture);
            }
        }

        public static string CONVERSION_MATCHSYNC {
            get {
                return ResourceManager.GetString("CONVERSION_MATCHSYNC", resourceCulture);
            }
        }

        public static string CONVERSION_MOD_IO {
            get {
                return ResourceManager.GetString("CONVERSION_MOD_IO", resourceCulture);
            }
        }

        public static string CONVERSION_VIDEO_IO {
            get {
                return ResourceManager.GetString("CONVERSION_VIDEO_IO", resourceCulture);
            }
        }

    }
}
