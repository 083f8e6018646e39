namespace MMS_Master.Properties {
    public partial class Resources {
        
        public static string ME_RGBCORRECTOR_GAIN {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GAIN", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GAINLIFT {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GAINLIFT", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GAMMA {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GAMMA", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GREEN {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GREEN", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GREENBLACK {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GREENBLACK", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GREENCAP {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GREENCAP", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GREENCHANGESAPPLY {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GREENCHANGESAPPLY", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GREENGAIN {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GREENGAIN", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GREENGAMMA {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GREENGAMMA", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GREENLIFT {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GREENLIFT", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GREENRESET {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GREENRESET", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_GREENWHITE {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_GREENWHITE", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_KNOBMODE {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_KNOBMODE", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_LIFT {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_LIFT", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_RED {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_RED", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_REDBLACK {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_REDBLACK", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_REDCAP {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_REDCAP", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_REDCHANGESAPPLY {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_REDCHANGESAPPLY", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_REDGAIN {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_REDGAIN", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_REDGAMMA {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_REDGAMMA", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_REDLIFT {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_REDLIFT", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_REDRESET {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_REDRESET", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_REDWHITE {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_REDWHITE", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_RESETTOUNITY {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_RESETTOUNITY", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_WHITE {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_WHITE", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_WHITEBLACK {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_WHITEBLACK", resourceCulture);
            }
        }
        
        public static string ME_SOURCESELECT_BACKGROUNDS {
            get {
                return ResourceManager.GetString("ME_SOURCESELECT_BACKGROUNDS", resourceCulture);
            }
        }
        
        public static string ME_SOURCESELECT_CUT {
            get {
                return ResourceManager.GetString("ME_SOURCESELECT_CUT", resourceCulture);
            }
        }
        
        public static string ME_SOURCESELECT_FAR {
            get {
                return ResourceManager.GetString("ME_SOURCESELECT_FAR", resourceCulture);
            }
        }
        
        public static string ME_SOURCESELECT_FILL {
            get {
                return ResourceManager.GetString("ME_SOURCESELECT_FILL", resourceCulture);
            }
        }
        
        public static string ME_SOURCESELECT_LOCK {
            get {
                return ResourceManager.GetString("ME_SOURCESELECT_LOCK", resourceCulture);
            }
        }
        
        public static string ME_SOURCESELECT_NEAR {
            get {
                return ResourceManager.GetString("ME_SOURCESELECT_NEAR", resourceCulture);
            }
        }
        
        public static string ME_SOURCESELECT_SOURCENUMBER {
            get {
                return ResourceManager.GetString("ME_SOURCESELECT_SOURCENUMBER", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_AUTO {
            get {
                return ResourceManager.GetString("ME_TRANSITION_AUTO", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_BKD {
            get {
                return ResourceManager.GetString("ME_TRANSITION_BKD", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_CUT {
            get {
                return ResourceManager.GetString("ME_TRANSITION_CUT", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY1AUTO {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY1AUTO", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY1CUT {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY1CUT", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY2AUTO {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY2AUTO", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY2CUT {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY2CUT", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY3AUTO {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY3AUTO", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY3CUT {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY3CUT", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY4AUTO {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY4AUTO", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY4CUT {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY4CUT", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY5AUTO {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY5AUTO", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY5CUT {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY5CUT", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY6AUTO {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY6AUTO", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEY6CUT {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEY6CUT", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEYON {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEYON", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_KEYPRIORITY {
            get {
                return ResourceManager.GetString("ME_TRANSITION_KEYPRIORITY", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_ME1PRI {
            get {
                return ResourceManager.GetString("ME_TRANSITION_ME1PRI", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_ME1SEC {
            get {
                return ResourceManager.GetString("ME_TRANSITION_ME1SEC", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_ME2PRI {
            get {
                return ResourceManager.GetString("ME_TRANSITION_ME2PRI", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_ME2SEC {
            get {
                return ResourceManager.GetString("ME_TRANSITION_ME2SEC", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_ME3PRI {
            get {
                return ResourceManager.GetString("ME_TRANSITION_ME3PRI", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_ME3SEC {
            get {
                return ResourceManager.GetString("ME_TRANSITION_ME3SEC", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_ME4PRI {
            get {
                return ResourceManager.GetString("ME_TRANSITION_ME4PRI", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_ME4SEC {
            get {
                return ResourceManager.GetString("ME_TRANSITION_ME4SEC", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_MIX {
            get {
                return ResourceManager.GetString("ME_TRANSITION_MIX", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_PATTERNLIMIT {
            get {
                return ResourceManager.GetString("ME_TRANSITION_PATTERNLIMIT", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_PGMPSTPRI {
            get {
                return ResourceManager.GetString("ME_TRANSITION_PGMPSTPRI", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_PGMPSTSEC {
            get {
                return ResourceManager.GetString("ME_TRANSITION_PGMPSTSEC", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_PRI {
            get {
                return ResourceManager.GetString("ME_TRANSITION_PRI", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_PSTBLACK {
            get {
                return ResourceManager.GetString("ME_TRANSITION_PSTBLACK", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_RATE {
            get {
                return ResourceManager.GetString("ME_TRANSITION_RATE", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_SEC {
            get {
                return ResourceManager.GetString("ME_TRANSITION_SEC", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_SET {
            get {
                return ResourceManager.GetString("ME_TRANSITION_SET", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_TRANSITIONJOG {
            get {
                return ResourceManager.GetString("ME_TRANSITION_TRANSITIONJOG", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_TRANSPVW {
            get {
                return ResourceManager.GetString("ME_TRANSITION_TRANSPVW", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_TRANSRATE {
            get {
                return ResourceManager.GetString("ME_TRANSITION_TRANSRATE", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_TRIG {
            get {
                return ResourceManager.GetString("ME_TRANSITION_TRIG", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_USER1 {
            get {
                return ResourceManager.GetString("ME_TRANSITION_USER1", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_USER2 {
            get {
                return ResourceManager.GetString("ME_TRANSITION_USER2", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_USER3 {
            get {
                return ResourceManager.GetString("ME_TRANSITION_USER3", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_USER4 {
            get {
                return ResourceManager.GetString("ME_TRANSITION_USER4", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_USER5 {
            get {
                return ResourceManager.GetString("ME_TRANSITION_USER5", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_USER6 {
            get {
                return ResourceManager.GetString("ME_TRANSITION_USER6", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_WIPE1 {
            get {
                return ResourceManager.GetString("ME_TRANSITION_WIPE1", resourceCulture);
            }
        }
        
        public static string ME_TRANSITION_WIPE2 {
            get {
                return ResourceManager.GetString("ME_TRANSITION_WIPE2", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_FAM {
            get {
                return ResourceManager.GetString("ME_USERTRANS_FAM", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_FINALMIXSTARTSAT {
            get {
                return ResourceManager.GetString("ME_USERTRANS_FINALMIXSTARTSAT", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_FULLADDITIVEMIX {
            get {
                return ResourceManager.GetString("ME_USERTRANS_FULLADDITIVEMIX", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_FULLSCREEN {
            get {
                return ResourceManager.GetString("ME_USERTRANS_FULLSCREEN", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_INITIALMIXENDSAT {
            get {
                return ResourceManager.GetString("ME_USERTRANS_INITIALMIXENDSAT", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_INTERMEDIATEVIDEO {
            get {
                return ResourceManager.GetString("ME_USERTRANS_INTERMEDIATEVIDEO", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_INTERMEDIATEVIDEOAPPEARS {
            get {
                return ResourceManager.GetString("ME_USERTRANS_INTERMEDIATEVIDEOAPPEARS", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_MIXTHRUMATTE {
            get {
                return ResourceManager.GetString("ME_USERTRANS_MIXTHRUMATTE", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_NAM {
            get {
                return ResourceManager.GetString("ME_USERTRANS_NAM", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_NAMSOFTNESS {
            get {
                return ResourceManager.GetString("ME_USERTRANS_NAMSOFTNESS", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_NONADDITIVEMIX {
            get {
                return ResourceManager.GetString("ME_USERTRANS_NONADDITIVEMIX", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_ONLYONLAYERS {
            get {
                return ResourceManager.GetString("ME_USERTRANS_ONLYONLAYERS", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_TRANSITIONPROGRESS {
            get {
                return ResourceManager.GetString("ME_USERTRANS_TRANSITIONPROGRESS", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_USERTRANS1 {
            get {
                return ResourceManager.GetString("ME_USERTRANS_USERTRANS1", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_USERTRANS2 {
            get {
                return ResourceManager.GetString("ME_USERTRANS_USERTRANS2", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_USERTRANS3 {
            get {
                return ResourceManager.GetString("ME_USERTRANS_USERTRANS3", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_USERTRANS4 {
            get {
                return ResourceManager.GetString("ME_USERTRANS_USERTRANS4", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_USERTRANS5 {
            get {
                return ResourceManager.GetString("ME_USERTRANS_USERTRANS5", resourceCulture);
            }
        }
        
        public static string ME_USERTRANS_USERTRANS6 {
            get {
                return ResourceManager.GetString("ME_USERTRANS_USERTRANS6", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_ASPECT {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_ASPECT", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_BLACKBECOMES {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_BLACKBECOMES", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_BLACKBRIGHTNESS {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_BLACKBRIGHTNESS", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_BLACKHUE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_BLACKHUE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_BLACKLEVEL {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_BLACKLEVEL", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_BLACKSATURATION {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_BLACKSATURATION", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_BRIGHTNESS {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_BRIGHTNESS", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_CBGAIN {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_CBGAIN", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_CBOFFSET {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_CBOFFSET", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_CHROMA {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_CHROMA", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_CHROMAGAIN {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_CHROMAGAIN", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_CLIPGAINLINEAR {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_CLIPGAINLINEAR", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_COLORMOD {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_COLORMOD", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_COLORMODULATE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_COLORMODULATE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_CRGAIN {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_CRGAIN", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_CROFFSET {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_CROFFSET", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_HUE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_HUE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_HUEMOD {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_HUEMOD", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_HUEMODULATE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_HUEMODULATE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_HUEOFFSET {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_HUEOFFSET", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_HUEROT {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_HUEROT", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_HUEROTATION {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_HUEROTATION", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_LUM {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_LUM", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_LUMGAIN {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_LUMGAIN", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_MODE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_MODE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_MODULATIONCLIP {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_MODULATIONCLIP", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_MODULATIONGAIN {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_MODULATIONGAIN", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_OFFSETINVERT {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_OFFSETINVERT", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_PIX {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_PIX", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_PIXELATEON {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_PIXELATEON", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_PIXELATORSETTINGS {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_PIXELATORSETTINGS", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_POSTERIZE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_POSTERIZE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_POSTERIZELEVELS {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_POSTERIZELEVELS", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_PROC {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_PROC", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_PROCAMPCOLOR {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_PROCAMPCOLOR", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_PROCAMPGAIN {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_PROCAMPGAIN", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_PROCON {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_PROCON", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_PSEUD {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_PSEUD", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_PSEUDOCOLORSETTINGS {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_PSEUDOCOLORSETTINGS", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_PSEUDOON {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_PSEUDOON", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_QUANT {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_QUANT", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_QUANTIZERSETTINGS {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_QUANTIZERSETTINGS", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_RESETPIXELATE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_RESETPIXELATE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_RESETPROC {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_RESETPROC", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_RESETPSEUDO {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_RESETPSEUDO", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_RESETQUANTIZER {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_RESETQUANTIZER", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_SATURATION {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_SATURATION", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_SIZE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_SIZE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_SOLARIZE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_SOLARIZE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_SOLARIZELEVELS {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_SOLARIZELEVELS", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_TILESIZE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_TILESIZE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_UNCAL {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_UNCAL", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_WHITEBECOMES {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_WHITEBECOMES", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_WHITEBRIGHTNESS {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_WHITEBRIGHTNESS", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_WHITEHUE {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_WHITEHUE", resourceCulture);
            }
        }
        
        public static string ME_VIDEOPROC_WHITESATURATION {
            get {
                return ResourceManager.GetString("ME_VIDEOPROC_WHITESATURATION", resourceCulture);
            }
        }
        
        public static string MEDIA_PORT {
            get {
                return ResourceManager.GetString("MEDIA_PORT", resourceCulture);
            }
        }
        
        public static string MEDIA_PORT_CONFIGURATION {
            get {
                return ResourceManager.GetString("MEDIA_PORT_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string MEDIA_PORT_INPUT_NUMBER {
            get {
                return ResourceManager.GetString("MEDIA_PORT_INPUT_NUMBER", resourceCulture);
            }
        }
        
        public static string MEDIA_PORT_IO_BOARD_NUMBER {
            get {
                return ResourceManager.GetString("MEDIA_PORT_IO_BOARD_NUMBER", resourceCulture);
            }
        }
        
        public static string MEDIA_PORT_OUTPUT_NUMBER {
            get {
                return ResourceManager.GetString("MEDIA_PORT_OUTPUT_NUMBER", resourceCulture);
            }
        }
        
        public static string MEDIA_PORT_VIDEO_OUT {
            get {
                return ResourceManager.GetString("MEDIA_PORT_VIDEO_OUT", resourceCulture);
            }
        }
        
        public static string MESSAGE_ACQUIRING {
            get {
                return ResourceManager.GetString("MESSAGE_ACQUIRING", resourceCulture);
            }
        }
        
        public static string MESSAGE_AUDIOFILEMISSING {
            get {
                return ResourceManager.GetString("MESSAGE_AUDIOFILEMISSING", resourceCulture);
            }
        }
        
        public static string MESSAGE_AUDIOFILENOTFOUNDFORLOAD {
            get {
                return ResourceManager.GetString("MESSAGE_AUDIOFILENOTFOUNDFORLOAD", resourceCulture);
            }
        }
        
        public static string MESSAGE_AUDIOTRACKNOTPRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_AUDIOTRACKNOTPRESENT", resourceCulture);
            }
        }
        
        public static string MESSAGE_BACKUPCACHECOMPLETEDERROR {
            get {
                return ResourceManager.GetString("MESSAGE_BACKUPCACHECOMPLETEDERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_BACKUPCACHECOMPLETEDSUCCESSFULLY {
            get {
                return ResourceManager.GetString("MESSAGE_BACKUPCACHECOMPLETEDSUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string MESSAGE_BACKUPCACHEFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_BACKUPCACHEFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_BACKUPCACHEWASCANCELLED {
            get {
                return ResourceManager.GetString("MESSAGE_BACKUPCACHEWASCANCELLED", resourceCulture);
            }
        }
        
        public static string MESSAGE_BACKUPFAILEDNOBACKUPDEFINED {
            get {
                return ResourceManager.GetString("MESSAGE_BACKUPFAILEDNOBACKUPDEFINED", resourceCulture);
            }
        }
        
        public static string MESSAGE_BACKUPFAILEDNOIMAGESINCACHE {
            get {
                return ResourceManager.GetString("MESSAGE_BACKUPFAILEDNOIMAGESINCACHE", resourceCulture);
            }
        }
        
        public static string MESSAGE_BACKUPPATHNOTFOUND {
            get {
                return ResourceManager.GetString("MESSAGE_BACKUPPATHNOTFOUND", resourceCulture);
            }
        }
        
        public static string MESSAGE_BADREQUEST {
            get {
                return ResourceManager.GetString("MESSAGE_BADREQUEST", resourceCulture);
            }
        }
        
        public static string MESSAGE_BUTTONMAPPINGCHANGE {
            get {
                return ResourceManager.GetString("MESSAGE_BUTTONMAPPINGCHANGE", resourceCulture);
            }
        }
    }
}
