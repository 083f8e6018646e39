namespace MMS_Master.Properties {
    public partial class Resources {

        public static string SOURCEOPS_AUXBUSES_BBUSISKEY {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BBUSISKEY", resourceCulture);
            }
        }

        public static string SOURCEOPS_AUXBUSES_BLACK {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BLACK", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_BLACKLEVEL {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BLACKLEVEL", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_BLUE {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BLUE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_BLUEBLACK {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BLUEBLACK", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_BLUECHANGESAPPLY {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BLUECHANGESAPPLY", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_BLUEGAIN {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BLUEGAIN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_BLUEGAMMA {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BLUEGAMMA", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_BLUELIFT {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BLUELIFT", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_BLUERESET {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BLUERESET", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_BLUEWHITE {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_BLUEWHITE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_CBGAIN {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_CBGAIN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_CBOFFSET {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_CBOFFSET", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_CHROMA {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_CHROMA", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_CHROMAGAIN {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_CHROMAGAIN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_CORRECTIONON {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_CORRECTIONON", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_CRGAIN {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_CRGAIN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_CROFFSET {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_CROFFSET", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_CUTNORMAL {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_CUTNORMAL", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_FAR {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_FAR", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GAIN {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GAIN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GAINLIFT {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GAINLIFT", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GAMMA {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GAMMA", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GREEN {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GREEN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GREENBLACK {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GREENBLACK", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GREENCHANGESAPPLY {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GREENCHANGESAPPLY", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GREENGAIN {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GREENGAIN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GREENGAMMA {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GREENGAMMA", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GREENLIFT {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GREENLIFT", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GREENRESET {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GREENRESET", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_GREENWHITE {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_GREENWHITE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_KNOBMODE {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_KNOBMODE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_LIFT {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_LIFT", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_LUM {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_LUM", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_LUMGAIN {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_LUMGAIN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_NEAR {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_NEAR", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_PREVIEWPRIMARY {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_PREVIEWPRIMARY", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_PROCAMPCOLOR {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_PROCAMPCOLOR", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_PROCAMPGAIN {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_PROCAMPGAIN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_PROCON {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_PROCON", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_RED {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_RED", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_REDBLACK {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_REDBLACK", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_REDCHANGESAPPLY {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_REDCHANGESAPPLY", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_REDGAIN {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_REDGAIN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_REDGAMMA {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_REDGAMMA", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_REDLIFT {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_REDLIFT", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_REDRESET {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_REDRESET", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_REDWHITE {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_REDWHITE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_RESETPROC {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_RESETPROC", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_RESETTOUNITY {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_RESETTOUNITY", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_RGB {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_RGB", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_RGBCORRECTION {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_RGBCORRECTION", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_SOURCESELECT {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_SOURCESELECT", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_SWITCHEDPREVIEW {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_SWITCHEDPREVIEW", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_TRANSLOCK {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_TRANSLOCK", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_UNCAL {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_UNCAL", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_WHITE {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_WHITE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_WHITEBLACK {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_WHITEBLACK", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_YUV {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_YUV", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_YUVCORRECTION {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_YUVCORRECTION", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_AUXBUSES_YUVRGB {
            get {
                return ResourceManager.GetString("SOURCEOPS_AUXBUSES_YUVRGB", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_A {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_A", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_ALLSOURCES1TO1 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_ALLSOURCES1TO1", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_AUXBUSSES {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_AUXBUSSES", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_B {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_B", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_BREAK {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_BREAK", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_BUSHOLDINHIBITSLINKS {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_BUSHOLDINHIBITSLINKS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_BUSLINKINGBUSCONTROLLINGSELF {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_BUSLINKINGBUSCONTROLLINGSELF", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_BUSLINKINGBUSHASMASTER {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_BUSLINKINGBUSHASMASTER", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_BUSLINKINGRECURSIVE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_BUSLINKINGRECURSIVE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_C {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_C", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CANCEL {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CANCEL", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CH1 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CH1", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CH2 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CH2", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CH3 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CH3", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CH4 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CH4", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CH5 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CH5", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CH6 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CH6", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CONTROLLER {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CONTROLLER", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CONTROLLINGBUS {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CONTROLLINGBUS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CONTROLLINGSRC {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CONTROLLINGSRC", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_COPYFROMBUS {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_COPYFROMBUS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_COPYLINKTABLE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_COPYLINKTABLE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_COPYTOBUS {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_COPYTOBUS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_CURRENTLINK {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_CURRENTLINK", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_D {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_D", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_DIALOGMSG {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_DIALOGMSG", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_DIALOGTITLE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_DIALOGTITLE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_EDPMINPUTS {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_EDPMINPUTS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_ENTERSOURCETABLE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_ENTERSOURCETABLE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_FAR {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_FAR", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_FROMTHISBUS {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_FROMTHISBUS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_ID {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_ID", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_INHIBITALLLINKS {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_INHIBITALLLINKS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_KEY1 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_KEY1", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_KEY2 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_KEY2", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_KEY3 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_KEY3", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_KEY4 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_KEY4", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_KEY5 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_KEY5", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_KEY6 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_KEY6", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_LINKALLSRCONETOONE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_LINKALLSRCONETOONE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_LINKBUS {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_LINKBUS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_LINKED {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_LINKED", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_LINKEDSRC {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_LINKEDSRC", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_LINKENABLE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_LINKENABLE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_LINKSSETUP {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_LINKSSETUP", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_ME1 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_ME1", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_ME2 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_ME2", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_ME3 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_ME3", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_ME4 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_ME4", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_MEBUSSES {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_MEBUSSES", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_NAME {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_NAME", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_NEAR {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_NEAR", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_NONE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_NONE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_PGM {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_PGM", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_RENAME {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_RENAME", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_SETALLLINKSTOCURRENTSRC {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_SETALLLINKSTOCURRENTSRC", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_SETALLLINKSTONONE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_SETALLLINKSTONONE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_SETALLONETOONE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_SETALLONETOONE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_SETALLTOCURRENT {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_SETALLTOCURRENT", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_SETALLTONONE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_SETALLTONONE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_SETTONONE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_SETTONONE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_SOURCE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_SOURCE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_SOURCETABLE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_SOURCETABLE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_SOURCETABLES {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_SOURCETABLES", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_STANDARDTABLE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_STANDARDTABLE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_STORE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_STORE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_TABLE {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_TABLE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_TABLESETUP {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_TABLESETUP", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_TOTHISBUS {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_TOTHISBUS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_U1 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_U1", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_BUSLINKS_U2 {
            get {
                return ResourceManager.GetString("SOURCEOPS_BUSLINKS_U2", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_AB {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_AB", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_AI {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_AI", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_AUTOBLACK {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_AUTOBLACK", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_AUTOIRIS {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_AUTOIRIS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_CAMERASELECT {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_CAMERASELECT", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_CAMNDFILTER1_16 {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_CAMNDFILTER1_16", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_CAMNDFILTER1_4 {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_CAMNDFILTER1_4", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_CAMNDFILTER1_64 {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_CAMNDFILTER1_64", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_CAMNDFILTERCLR {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_CAMNDFILTERCLR", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_CB {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_CB", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_COLORBARS {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_COLORBARS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_ENABLE {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_ENABLE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_GREEN {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_GREEN", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_LIVEOPS {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_LIVEOPS", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_ND {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_ND", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_NDFILTER {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_NDFILTER", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_RED {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_RED", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_SCENEFILEFASTRECALL {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_SCENEFILEFASTRECALL", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_SCENEFILEINEMEM {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_SCENEFILEINEMEM", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_SCENEFILES {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_SCENEFILES", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_SFILE {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_SFILE", resourceCulture);
            }
        }
        
        public static string SOURCEOPS_CAMERA_YELLOW {
            get {
                return ResourceManager.GetString("SOURCEOPS_CAMERA_YELLOW", resourceCulture);
            }
        }
    }
}
