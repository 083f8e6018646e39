namespace MMS_Master.Properties {
    public partial class Resources {

        public static string MESSAGE_UPLOAD {
            get {
                return ResourceManager.GetString("MESSAGE_UPLOAD", resourceCulture);
            }
        }

        public static string MESSAGE_VIDEOTRACKNOTPRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_VIDEOTRACKNOTPRESENT", resourceCulture);
            }
        }

        public static string MESSAGE_WAITINGFORFRAMEDISKSTATUSCHANGED {
            get {
                return ResourceManager.GetString("MESSAGE_WAITINGFORFRAMEDISKSTATUSCHANGED", resourceCulture);
            }
        }

        public static string MESSAGE_WAITINGRESPONSEFROMFRAME {
            get {
                return ResourceManager.GetString("MESSAGE_WAITINGRESPONSEFROMFRAME", resourceCulture);
            }
        }

        public static string MESSAGE_WARNING {
            get {
                return ResourceManager.GetString("MESSAGE_WARNING", resourceCulture);
            }
        }

        public static string MESSAGE_WARNING_ {
            get {
                return ResourceManager.GetString("MESSAGE_WARNING_", resourceCulture);
            }
        }

        public static string MMS_MASTER_MESSAGE_ERROR {
            get {
                return ResourceManager.GetString("MMS_MASTER_MESSAGE_ERROR", resourceCulture);
            }
        }

        public static string MOD_IO_CONFIG {
            get {
                return ResourceManager.GetString("MOD_IO_CONFIG", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_ANCILLARY {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_ANCILLARY", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_AUDIO {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_AUDIO", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_BOARD_INPUT {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_BOARD_INPUT", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_BOARD_OUTPUT {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_BOARD_OUTPUT", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_GATEWAY {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_GATEWAY", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_IGMPV3SSM {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_IGMPV3SSM", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_INPUTS {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_INPUTS", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_LOCAL_IP {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_LOCAL_IP", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_MODE {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_MODE", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_OUTPUTS {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_OUTPUTS", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_PORT_CONFIG {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_PORT_CONFIG", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_RECEIVE_IP {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_RECEIVE_IP", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_SFP_NUMBER {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_SFP_NUMBER", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_ST20227 {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_ST20227", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_SUBNET_MASK {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_SUBNET_MASK", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_SYSTEM_INPUT {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_SYSTEM_INPUT", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_SYSTEM_OUTPUT {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_SYSTEM_OUTPUT", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_TRANSMIT_IP {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_TRANSMIT_IP", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_UDP_PORT {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_UDP_PORT", resourceCulture);
            }
        }

        public static string MOD_IO_IP_CONFIG_VIDEO {
            get {
                return ResourceManager.GetString("MOD_IO_IP_CONFIG_VIDEO", resourceCulture);
            }
        }

        public static string MODE {
            get {
                return ResourceManager.GetString("MODE", resourceCulture);
            }
        }

        public static string MODE_4KTICO_ST20226 {
            get {
                return ResourceManager.GetString("MODE_4KTICO_ST20226", resourceCulture);
            }
        }

        public static string MODE_AUTO_DETECT {
            get {
                return ResourceManager.GetString("MODE_AUTO_DETECT", resourceCulture);
            }
        }

        public static string MODE_RFC4175 {
            get {
                return ResourceManager.GetString("MODE_RFC4175", resourceCulture);
            }
        }

        public static string MODE_ST20226 {
            get {
                return ResourceManager.GetString("MODE_ST20226", resourceCulture);
            }
        }

        public static string MODULAR_IO {
            get {
                return ResourceManager.GetString("MODULAR_IO", resourceCulture);
            }
        }

        public static string MODULAR_IP_CONFIG {
            get {
                return ResourceManager.GetString("MODULAR_IP_CONFIG", resourceCulture);
            }
        }

        public static string MULTIVIEWERS {
            get {
                return ResourceManager.GetString("MULTIVIEWERS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_COPYSWAP {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_COPYSWAP", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_DEVICES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_DEVICES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_E_MEMTIMELINE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_E-MEMTIMELINE", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_EDPM {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_EDPM", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_EMEMTL {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_EMEMTL", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_ENGSETUP {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_ENGSETUP", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_FILEOPS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_FILEOPS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_IDPM {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_IDPM", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_IMAGESTORE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_IMAGESTORE", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_ISTORE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_ISTORE", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_KEYER {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_KEYER", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_MACROS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_MACROS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_ME {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_ME", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_PICTURE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_PICTURE", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_ROUTER {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_ROUTER", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_SOURCEOPS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_SOURCEOPS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_STYLEC {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_STYLEC", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_USERSET {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_USERSET", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_USERSETUPS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_USERSETUPS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_FIRSTLEVEL_WIPES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_FIRSTLEVEL_WIPES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_ACQUIRERESOURCES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_ACQUIRERESOURCES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_ALLFILES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_ALLFILES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_ATTACH {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_ATTACH", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_AUXBUSES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_AUXBUSES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_BACKUPRESTORE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_BACKUPRESTORE", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_BORDER {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_BORDER", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_BORDERLINE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_BORDERLINE", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_BORDERLINE_DUPLICATE0 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_BORDERLINE_DUPLICATE0", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_BUSLINKS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_BUSLINKS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_CACHEOPS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_CACHEOPS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_CAMERAS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_CAMERAS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_CATALOG {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_CATALOG", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_CLIPSTORECONFIG {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_CLIPSTORECONFIG", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_COMBINER {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_COMBINER", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_COMMANDTRIGGERS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_COMMANDTRIGGERS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_CONTROL {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_CONTROL", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_CONTROL_DUPLICATE0 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_CONTROL_DUPLICATE0", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_CORNERPINNING {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_CORNERPINNING", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_CUES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_CUES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_DEFOCUS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_DEFOCUS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_E_MEM {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_E-MEM", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_EDITOR {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_EDITOR", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_EDPM {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_EDPM", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_EDPM_DUPLICATE0 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_EDPM_DUPLICATE0", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_EDPM_DUPLICATE0_DUPLICATE1 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_EDPM_DUPLICATE0_DUPLICATE1", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_EDPMFILES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_EDPMFILES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_EFFECTSSEND {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_EFFECTSSEND", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_ENABLES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_ENABLES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_ENGLOGIN {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_ENGLOGIN", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_ENGSETUP {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_ENGSETUP", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_EVENTLIST {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_EVENTLIST", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_FILMLOOK {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_FILMLOOK", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_GANGS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_GANGS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_GPIENABLES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_GPIENABLES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_GPIOUTPUTS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_GPIOUTPUTS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_I_STOREENV {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_I-STOREENV", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_IMAGES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_IMAGES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_IMAGESTORE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_IMAGESTORE", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_IN_PANELVIDEO {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_IN-PANELVIDEO", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_INSTALLOPTIONS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_INSTALLOPTIONS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_JUPITER_BASICXY {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_JUPITER_BASICXY", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_JUPITER_MULTILEVELXY {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_JUPITER_MULTILEVELXY", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_KEYER {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_KEYER", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_KEYSTORE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_KEYSTORE", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_KURL {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_KURL", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_LIBRARY {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_LIBRARY", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_LIGHTING {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_LIGHTING", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MACRO {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MACRO", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MACROOPS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MACROOPS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MACROS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MACROS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MASK {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MASK", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MATTES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MATTES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MATTES_DUPLICATE0 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MATTES_DUPLICATE0", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MATTES_DUPLICATE0_DUPLICATE1 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MATTES_DUPLICATE0_DUPLICATE1", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MATTES_DUPLICATE0_DUPLICATE1_DUPLICATE2 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MATTES_DUPLICATE0_DUPLICATE1_DUPLICATE2", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_ME {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_ME", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MENU1VIDEO {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MENU1VIDEO", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MENU2VIDEO {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MENU2VIDEO", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MODE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MODE", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MODE_DUPLICATE0 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MODE_DUPLICATE0", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MODIOCONFIG {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MODIOCONFIG", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_MODIOCONFIG_DUPLICATE0 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_MODIOCONFIG_DUPLICATE0", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_NEWTON {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_NEWTON", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_NODESETTINGS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_NODESETTINGS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_OFFSETTRANS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_OFFSETTRANS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_OUTPUTRECURSIVE {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_OUTPUTRECURSIVE", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_OUTPUTS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_OUTPUTS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_PANELMEM {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_PANELMEM", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_PANELPREFS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_PANELPREFS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_PATH {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_PATH", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_PATTERNS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_PATTERNS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_PBUS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_PBUS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_PBUSENABLES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_PBUSENABLES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_PBUSGPIENABLES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_PBUSGPIENABLES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_PBUSGPIENABLESTAB {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_PBUSGPIENABLESTAB", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_PORTSDEVICES {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_PORTSDEVICES", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_PRIORITY {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_PRIORITY", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_R_MEM {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_R_MEM", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_RECALLRUN {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_RECALLRUN", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_REGISTEROPS {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_REGISTEROPS", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_RGBCOLORCORRECT {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_RGBCOLORCORRECT", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_ROUTER {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_ROUTER", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_ROUTERMEM {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_ROUTERMEM", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_SAVELOAD {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SAVELOAD", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_SETDEFMATCHDEF {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SETDEFMATCHDEF", resourceCulture);
            }
        }

        public static string NAVBTNLABEL_SECONDLEVEL_SETDEFMATCHDEF_DUPLICATE0 {
            get {
                return ResourceManager.GetString("NAVBTNLABEL_SECONDLEVEL_SETDEFMATCHDEF_DUPLICATE0", resourceCulture);
            }
        }
    }
}
