namespace MMS_Master.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string USERSETUPS_PANELPREFS_STRIPEAUX {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_STRIPEAUX", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_SYSTEMCOLORS {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_SYSTEMCOLORS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_TFT {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_TFT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_THIRD {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_THIRD", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_THIRDSHIFT {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_THIRDSHIFT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_THIRDSHIFT_DUPLICATE0 {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_THIRDSHIFT_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_THIRTYFIVE {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_THIRTYFIVE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_TIME {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_TIME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_TINTEDSCHEME {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_TINTEDSCHEME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_TOPROW {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_TOPROW", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_TWENTYFIVE {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_TWENTYFIVE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_U1 {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_U1", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_U2 {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_U2", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_UPPERMESTRIPE {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_UPPERMESTRIPE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_USERCOLOR {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_USERCOLOR", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_USERCOLORS {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_USERCOLORS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_VIDEOPROC {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_VIDEOPROC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_PANELPREFS_VIDPROCMENU {
            get {
                return ResourceManager.GetString("USERSETUPS_PANELPREFS_VIDPROCMENU", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_A {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_A", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ACTION {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ACTION", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_AUDIOENABLE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_AUDIOENABLE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_AUTORUN {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_AUTORUN", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_AUTOTRANS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_AUTOTRANS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_AUXBUS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_AUXBUS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_AUXBUSES {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_AUXBUSES", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_AUXBUSSUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_AUXBUSSUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_B {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_B", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_BACKGROUNDGENERATORSUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_BACKGROUNDGENERATORSUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_BKGNDCOLORS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_BKGNDCOLORS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_BKGNDGEN {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_BKGNDGEN", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_BOT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_BOT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_BOTHSIDES {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_BOTHSIDES", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_BUSLINK {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_BUSLINK", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_BUSLINKSUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_BUSLINKSUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CAMERASOURCE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CAMERASOURCE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CAMERASOURCESUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CAMERASOURCESUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CENTER {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CENTER", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CLEARNAMES {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CLEARNAMES", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CONTROL {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CONTROL", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CROSSHAIR {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CROSSHAIR", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CROSSHAIRHORZ {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CROSSHAIRHORZ", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CROSSHAIRVERT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CROSSHAIRVERT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CUES {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CUES", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CUESUBLEVEL {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CUESUBLEVEL", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_CUT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_CUT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_DEFAULTKEYFRAME {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_DEFAULTKEYFRAME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_DEFINABLE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_DEFINABLE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_DEVCLIPSTORE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_DEVCLIPSTORE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_DEVCLIPSTORESUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_DEVCLIPSTORESUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_DONE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_DONE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_DONE_DUPLICATE0 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_DONE_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EBUTITLE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EBUTITLE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EDPM_PRI {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EDPM_PRI", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EDPM_SEC {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EDPM_SEC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EDPMEXTSUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EDPMEXTSUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EDPMPRI {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EDPMPRI", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EDPMSEC {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EDPMSEC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EDPMSYSTEM {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EDPMSYSTEM", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EFFECTRUN {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EFFECTRUN", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EMEM_PREFS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EMEM_PREFS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EMEMPREFS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EMEMPREFS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ENABLE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ENABLE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ENABLED {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ENABLED", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ENGSOURCE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ENGSOURCE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ENGSOURCEID {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ENGSOURCEID", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ENGSOURCEIDS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ENGSOURCEIDS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_EXTDEV {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_EXTDEV", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_FACTORYDEFAULT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_FACTORYDEFAULT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_FAR {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_FAR", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_FIXEDSOURCES {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_FIXEDSOURCES", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_GPI_INPUTS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_GPI_INPUTS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_GPIINDISABLED {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_GPIINDISABLED", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_GPIINPUTS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_GPIINPUTS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_GPINAME {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_GPINAME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_GPIOUT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_GPIOUT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_GPIOUTPUTS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_GPIOUTPUTS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_GPIOUTPUTSUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_GPIOUTPUTSUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_GREENONAIR {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_GREENONAIR", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_HORZ {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_HORZ", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_IDENTIFY {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_IDENTIFY", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_IMAGE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_IMAGE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_IMAGE_STORE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_IMAGE_STORE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_IMAGESTORE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_IMAGESTORE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_IMAGESTORECHANNEL {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_IMAGESTORECHANNEL", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_IMAGESTORESUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_IMAGESTORESUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_KEYER1 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_KEYER1", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_KEYER2 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_KEYER2", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_KEYER3 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_KEYER3", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_KEYER4 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_KEYER4", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_KEYER5 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_KEYER5", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_KEYER6 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_KEYER6", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_KEYPADHEADER_ENTERNAME {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_KEYPADHEADER_ENTERNAME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_LAYOUT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_LAYOUT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_LEARN {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_LEARN", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_LEFT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_LEFT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_LEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_LEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_LOGICALAUXBUSID {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_LOGICALAUXBUSID", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_LOGICALID {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_LOGICALID", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_LOGICALID2 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_LOGICALID2", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_LOGICALNAME {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_LOGICALNAME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_LOGSOURCE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_LOGSOURCE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MACRONUMBER {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MACRONUMBER", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MACROS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MACROS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MACROSUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MACROSUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MASTEREMEM {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MASTEREMEM", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MATCHDEF {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MATCHDEF", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MATCHDEFDOT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MATCHDEFDOT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MATCHDEFSUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MATCHDEFSUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ME {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ME1PRI {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ME1PRI", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ME1SEC {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ME1SEC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ME2PRI {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ME2PRI", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ME2SEC {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ME2SEC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ME3PRI {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ME3PRI", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ME3SEC {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ME3SEC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ME4PRI {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ME4PRI", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ME4SEC {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ME4SEC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MENUNAME {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MENUNAME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MEPARTITIONS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MEPARTITIONS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MEPARTITIONSUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MEPARTITIONSUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MEVIEW {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MEVIEW", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MISC {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MISC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MISCLEVELNAME {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MISCLEVELNAME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MODULENAME {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MODULENAME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MODULENAME_DUPLICATE0 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MODULENAME_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MULTIVIEWERPREF {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MULTIVIEWERPREF", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_MUPVWMODESCHOONERAPVWKEYS24 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_MUPVWMODESCHOONERAPVWKEYS24", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_NAME {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_NAME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_NAMEMISCLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_NAMEMISCLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_NEAR {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_NEAR", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_NONE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_NONE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_NOTASSIGNED {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_NOTASSIGNED", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_OFF {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_OFF", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_OLEDINVERT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_OLEDINVERT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_OLEDNAME {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_OLEDNAME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ONAIR {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ONAIR", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_OUTPUTAUDIOGROUP {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_OUTPUTAUDIOGROUP", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PARTITION {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PARTITION", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PATCHKEY {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PATCHKEY", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PATCHKEYID {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PATCHKEYID", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PBUS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PBUS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PBUSDEVICES {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PBUSDEVICES", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PBUSDEVICESUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PBUSDEVICESUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PGM {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PGM", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PGM_PRI {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PGM_PRI", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PGM_SEC {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PGM_SEC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PGMPRI {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PGMPRI", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PGMSEC {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PGMSEC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PGMSPVWSKEYS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PGMSPVWSKEYS", resourceCulture);
            }
        }
    }
}
