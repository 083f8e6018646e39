namespace MMS_Master.Properties {
    public partial class Resources {
        public static string ROUTER_JUPITER_RECONNECTROUTERSETTINGS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_RECONNECTROUTERSETTINGS", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_REMOVESEQMSG1 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_REMOVESEQMSG1", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_REMOVESEQMSG2 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_REMOVESEQMSG2", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_REMOVESEQUENCE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_REMOVESEQUENCE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_RENAMELABEL {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_RENAMELABEL", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_RENAMESEQCAPTION {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_RENAMESEQCAPTION", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_RENAMESEQMSG1 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_RENAMESEQMSG1", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_RENAMESEQMSG2 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_RENAMESEQMSG2", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_REQPWTOOPENOPTIONS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_REQPWTOOPENOPTIONS", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_RESTOREALLDEFAULTS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_RESTOREALLDEFAULTS", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_ROUTERCONNECTION {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ROUTERCONNECTION", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_ROUTERDISCONNECT {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ROUTERDISCONNECT", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_ROUTERINDEX {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ROUTERINDEX", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_ROUTERRECONNECT {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_ROUTERRECONNECT", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SAVE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SAVE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SAVECHANGESCAPTION {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SAVECHANGESCAPTION", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SAVECHANGESMSG1 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SAVECHANGESMSG1", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SAVESEQCAPTION {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SAVESEQCAPTION", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SAVESEQMSG1 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SAVESEQMSG1", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SAVESEQMSG2 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SAVESEQMSG2", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SAVESEQUENCEFILE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SAVESEQUENCEFILE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SAVESTATUS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SAVESTATUS", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SAVESTATUS_DUPLICATE0 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SAVESTATUS_DUPLICATE0", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SELECTED {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SELECTED", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SELECTSOURCE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SELECTSOURCE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SEQEMPTYMSG {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SEQEMPTYMSG", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SEQUENCE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SEQUENCE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SEQUENCEFILESAVE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SEQUENCEFILESAVE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SEQUENCENAME {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SEQUENCENAME", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SEQUENCEREQUESTFAILEDMSG {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SEQUENCEREQUESTFAILEDMSG", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SEQUENCEREQUESTMSG1 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SEQUENCEREQUESTMSG1", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SEQUENCEREQUESTMSG2 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SEQUENCEREQUESTMSG2", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SEQUENCES {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SEQUENCES", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SEQUENCES_DUPLICATE0 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SEQUENCES_DUPLICATE0", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SETTINGS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SETTINGS", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SIZE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SIZE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SKIP {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SKIP", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SKIPEMPTYCATEGORY {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SKIPEMPTYCATEGORY", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SOURCE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SOURCE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SOURCECATEGORIES {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SOURCECATEGORIES", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SOURCEENTRIES {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SOURCEENTRIES", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SOURCEINDEX {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SOURCEINDEX", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SOURCEUSEDBY {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SOURCEUSEDBY", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SRCNAMECHANGE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SRCNAMECHANGE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_STATUS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_STATUS", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_STATUS_DUPLICATE0 {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_STATUS_DUPLICATE0", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_STATUSFILESAVED {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_STATUSFILESAVED", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_STICKYLEVELS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_STICKYLEVELS", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_SYSTEMCONNECTIONS {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_SYSTEMCONNECTIONS", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_TAKE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_TAKE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_UNLOCK {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_UNLOCK", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_UNPROTECT {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_UNPROTECT", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_USEDIFFNAMEMSG {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_USEDIFFNAMEMSG", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_VALIDATESEQCAPTION {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_VALIDATESEQCAPTION", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_VALIDATESEQMSG {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_VALIDATESEQMSG", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_VIEW {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_VIEW", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_VIEWSEQUENCE {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_VIEWSEQUENCE", resourceCulture);
            }
        }
        public static string ROUTER_JUPITER_WANTRECALLCURRENTDEST {
            get {
                return ResourceManager.GetString("ROUTER_JUPITER_WANTRECALLCURRENTDEST", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_ALLONAIRPROTECTION {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_ALLONAIRPROTECTION", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_ALLPROTECTIONOFF {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_ALLPROTECTIONOFF", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_ALLPROTECTIONON {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_ALLPROTECTIONON", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_DESTINATION {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_DESTINATION", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_ENABLE {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_ENABLE", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_ONAIRPROTECTION {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_ONAIRPROTECTION", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_PROTECTIONOFF {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_PROTECTIONOFF", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_PROTECTIONON {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_PROTECTIONON", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_RMEM {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_RMEM", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_ROUTERDESTINATIONS {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_ROUTERDESTINATIONS", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_ROUTERPROTECTION {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_ROUTERPROTECTION", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_SEARCHROUTERSOURCE {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_SEARCHROUTERSOURCE", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_SOURCE {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_SOURCE", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERCONTROL_SWITCHERSOURCE {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERCONTROL_SWITCHERSOURCE", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_AUTORECALL {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_AUTORECALL", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_BANK {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_BANK", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_COMMENT {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_COMMENT", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_ENABLEALL {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_ENABLEALL", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_ENTERRMEMCOMMENT {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_ENTERRMEMCOMMENT", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_ENTERRMEMNAME {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_ENTERRMEMNAME", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_LEARN {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_LEARN", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_MODE {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_MODE", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_NAME {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_NAME", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_PREVIEW {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_PREVIEW", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_R_MEM {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_R-MEM", resourceCulture);
            }
        }
        public static string ROUTER_ROUTERRMEM_REGISTER {
            get {
                return ResourceManager.GetString("ROUTER_ROUTERRMEM_REGISTER", resourceCulture);
            }
        }
        public static string SAVE {
            get {
                return ResourceManager.GetString("SAVE", resourceCulture);
            }
        }
        public static string SAVE_CACHE_COMPLETED_ERROR {
            get {
                return ResourceManager.GetString("SAVE_CACHE_COMPLETED_ERROR", resourceCulture);
            }
        }
        public static string SAVE_CACHE_COMPLETED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("SAVE_CACHE_COMPLETED_SUCCESSFULLY", resourceCulture);
            }
        }
        public static string SELECT_ALL {
            get {
                return ResourceManager.GetString("SELECT_ALL", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_BAD_MEDIATYPE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_BAD_MEDIATYPE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_BAD_MOVIE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_BAD_MOVIE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_BAD_STREAM {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_BAD_STREAM", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_BAD_UML_FORM {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_BAD_UML_FORM", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_BOTTOM_FIELD_FIRST {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_BOTTOM_FIELD_FIRST", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_GENERAL_FAILURE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_GENERAL_FAILURE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_NET_ERROR {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_NET_ERROR", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_OPEN_GOP {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_OPEN_GOP", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_SRL_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_SRL_NOT_ALLOWED", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_STRM_TOO_SHORT {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_STRM_TOO_SHORT", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_UMF_FORM {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_UMF_FORM", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_UNSUPPORTED_AUDIO_FORMAT {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_UNSUPPORTED_AUDIO_FORMAT", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_UNSUPPORTED_AUDIO_SAMPLESIZE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_UNSUPPORTED_AUDIO_SAMPLESIZE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_UNSUPPORTED_AUDIO_SAMPLING {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_UNSUPPORTED_AUDIO_SAMPLING", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_FLT_UNSUPPORTED_VIDEO_RESOLUTION {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_FLT_UNSUPPORTED_VIDEO_RESOLUTION", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_INPROG_MOVIE_TIMEOUT {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_INPROG_MOVIE_TIMEOUT", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MDP_BAD_MOVIE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MDP_BAD_MOVIE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MDP_BAD_UML_FORM {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MDP_BAD_UML_FORM", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MDP_GENERAL_FAILURE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MDP_GENERAL_FAILURE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MDP_MDS_ERROR {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MDP_MDS_ERROR", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MDP_MOVIE_EXISTS {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MDP_MOVIE_EXISTS", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MDP_MOVIE_NOT_EXIST {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MDP_MOVIE_NOT_EXIST", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MDP_XFER_NOT_DEF {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MDP_XFER_NOT_DEF", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MXF_CONFORMANCE_FAILURE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MXF_CONFORMANCE_FAILURE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MXF_DICTIONARY_LOOKUP_ERROR {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MXF_DICTIONARY_LOOKUP_ERROR", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MXF_GENERAL_FAILURE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MXF_GENERAL_FAILURE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MXF_HDR_CONSISTENCY_FAILURE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MXF_HDR_CONSISTENCY_FAILURE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MXF_KLVPARSE_FAILURE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MXF_KLVPARSE_FAILURE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MXF_MISSING_ESSENCE_DATA {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MXF_MISSING_ESSENCE_DATA", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MXF_OPEN_HEADER_FAILURE {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MXF_OPEN_HEADER_FAILURE", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MXF_RUNINS_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MXF_RUNINS_NOT_SUPPORTED", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MXF_UNSUPPORTED_OP_FORMAT {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MXF_UNSUPPORTED_OP_FORMAT", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_MXF_UNSUPPORTED_VID_FORMAT {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_MXF_UNSUPPORTED_VID_FORMAT", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_NO_SYS_RESOURCES {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_NO_SYS_RESOURCES", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_XFER_ABORTED_NO_PROGRESS {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_XFER_ABORTED_NO_PROGRESS", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_XFER_BAD_UML_FORM {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_XFER_BAD_UML_FORM", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_XFER_CTL_ABORTED {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_XFER_CTL_ABORTED", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_XFER_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_XFER_NOT_SUPPORTED", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_XFER_REACH_QUEUE_CAPACITY {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_XFER_REACH_QUEUE_CAPACITY", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_E_XFER_SESSION_LOAD_ERROR {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_E_XFER_SESSION_LOAD_ERROR", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_MMSRV_E_BIN_EXIST {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_MMSRV_E_BIN_EXIST", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_MOVSRV_E_ALREADY_OPEN {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_MOVSRV_E_ALREADY_OPEN", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_MOVSRV_E_COPY_MOVIE_DENIED {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_MOVSRV_E_COPY_MOVIE_DENIED", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_MOVSRV_E_DUPLICATE_NAME {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_MOVSRV_E_DUPLICATE_NAME", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_MOVSRV_E_INVALID_INPUT {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_MOVSRV_E_INVALID_INPUT", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_MOVSRV_E_MOVIE_LOCKED {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_MOVSRV_E_MOVIE_LOCKED", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_MOVSRV_E_OBJECT_READONLY {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_MOVSRV_E_OBJECT_READONLY", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_MOVSRV_E_PERMISSION_DENIED {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_MOVSRV_E_PERMISSION_DENIED", resourceCulture);
            }
        }
        public static string SERVERMESSAGE_UNSPECIFIEDERROR {
            get {
                return ResourceManager.GetString("SERVERMESSAGE_UNSPECIFIEDERROR", resourceCulture);
            }
        }
        public static string SET_DEF_1_16 {
            get {
                return ResourceManager.GetString("SET_DEF_1_16", resourceCulture);
            }
        }
        public static string SETDEF_CONFIG {
            get {
                return ResourceManager.GetString("SETDEF_CONFIG", resourceCulture);
            }
        }
        public static string SFP {
            get {
                return ResourceManager.GetString("SFP", resourceCulture);
            }
        }
        public static string SFP_LABEL {
            get {
                return ResourceManager.GetString("SFP_LABEL", resourceCulture);
            }
        }
        public static string SFP_MODE_2_1 {
            get {
                return ResourceManager.GetString("SFP_MODE_2_1", resourceCulture);
            }
        }
        public static string SFP_MODE_4_2 {
            get {
                return ResourceManager.GetString("SFP_MODE_4_2", resourceCulture);
            }
        }
        public static string SFP_MODE_8_4 {
            get {
                return ResourceManager.GetString("SFP_MODE_8_4", resourceCulture);
            }
        }
        public static string SFP_SPEED_100G {
            get {
                return ResourceManager.GetString("SFP_SPEED_100G", resourceCulture);
            }
        }
        public static string SFP_SPEED_100GS {
            get {
                return ResourceManager.GetString("SFP_SPEED_100GS", resourceCulture);
            }
        }
        public static string SFP_SPEED_10G {
            get {
                return ResourceManager.GetString("SFP_SPEED_10G", resourceCulture);
            }
        }
        public static string SFP_SPEED_25G {
            get {
                return ResourceManager.GetString("SFP_SPEED_25G", resourceCulture);
            }
        }
        public static string SOURCE_DEFINE {
            get {
                return ResourceManager.GetString("SOURCE_DEFINE", resourceCulture);
            }
        }
        public static string SOURCEOPS_AUXBUSES_AUX {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_AUX", resourceCulture);
            }
        }
        public static string SOURCEOPS_AUXBUSES_AUXBUSTRANSITION {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_AUXBUSTRANSITION", resourceCulture);
            }
        }
        public static string SOURCEOPS_AUXBUSES_AUXNAME {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_AUXNAME", resourceCulture);
            }
        }
    }
}
