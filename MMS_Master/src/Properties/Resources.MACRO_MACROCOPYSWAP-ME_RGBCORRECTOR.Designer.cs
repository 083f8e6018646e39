namespace MMS_Master.Properties {
    
    
    public partial class Resources {
        
        public static string MACRO_MACROCOPYSWAP_DELETE {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_DELETE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_END {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_END", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_EXECUTE {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_EXECUTE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_FROM {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_FROM", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_HELP {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_HELP", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_MACROOPERATIONS {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_MACROOPERATIONS", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_NAME {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_NAME", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_PAGE {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_PAGE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_RANGE {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_RANGE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_REGISTER {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_REGISTER", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_START {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_START", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_SWAP {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_SWAP", resourceCulture);
            }
        }
        
        public static string MACRO_MACROCOPYSWAP_TO {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_TO", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITLINE_SPECIFYCOMPONENTMESSAGE {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITLINE_SPECIFYCOMPONENTMESSAGE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITLINE_SPECIFYLOCATIONMESSAGE {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITLINE_SPECIFYLOCATIONMESSAGE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_ACTION {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_ACTION", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_BUILDEDIT {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_BUILDEDIT", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_BUILDNEWLINE {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_BUILDNEWLINE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_CANCEL {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_CANCEL", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_COMPONENT {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_COMPONENT", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_DELETELINE {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_DELETELINE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_DUPLICATELINE {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_DUPLICATELINE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_EDITLINE {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_EDITLINE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_ENTERCOMMENT {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_ENTERCOMMENT", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_FIELDS {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_FIELDS", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_FRAMES {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_FRAMES", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_INSERTCOMMENT {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_INSERTCOMMENT", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_INSERTDELAY {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_INSERTDELAY", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_INSERTNEWLINE {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_INSERTNEWLINE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_LINE {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_LINE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_LOCATION {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_LOCATION", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_MACRO {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_MACRO", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_MACROBUILDER {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_MACROBUILDER", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_MACROLINENUMBER {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_MACROLINENUMBER", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_MOVEDOWN {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_MOVEDOWN", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_MOVEUP {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_MOVEUP", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_PANELNAME {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_PANELNAME", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_SAVE {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_SAVE", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_SECS {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_SECS", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_SINGLESTEP {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_SINGLESTEP", resourceCulture);
            }
        }
        
        public static string MACRO_MACROEDITOR_VALUE {
            get {
                return ResourceManager.GetString("MACRO_MACROEDITOR_VALUE", resourceCulture);
            }
        }
        
        public static string MACRO_RUN_CSA {
            get {
                return ResourceManager.GetString("MACRO_RUN_CSA", resourceCulture);
            }
        }
        
        public static string MACRO_RUN_CSB {
            get {
                return ResourceManager.GetString("MACRO_RUN_CSB", resourceCulture);
            }
        }
        
        public static string MACRO_RUN_EMEM {
            get {
                return ResourceManager.GetString("MACRO_RUN_EMEM", resourceCulture);
            }
        }
        
        public static string MACRO_RUN_GPI {
            get {
                return ResourceManager.GetString("MACRO_RUN_GPI", resourceCulture);
            }
        }
        
        public static string MACRO_RUN_LOG {
            get {
                return ResourceManager.GetString("MACRO_RUN_LOG", resourceCulture);
            }
        }
        
        public static string MACRO_RUN_SCROLLRUNLOG {
            get {
                return ResourceManager.GetString("MACRO_RUN_SCROLLRUNLOG", resourceCulture);
            }
        }
        
        public static string MACRO_RUN_STOPALL {
            get {
                return ResourceManager.GetString("MACRO_RUN_STOPALL", resourceCulture);
            }
        }
        
        public static string MACRO_RUN_SUITEMACROCONTROL {
            get {
                return ResourceManager.GetString("MACRO_RUN_SUITEMACROCONTROL", resourceCulture);
            }
        }
        
        public static string MACRO_RUN_UNLOADALL {
            get {
                return ResourceManager.GetString("MACRO_RUN_UNLOADALL", resourceCulture);
            }
        }
        
        public static string MACRO_RUN_USERLOGIN {
            get {
                return ResourceManager.GetString("MACRO_RUN_USERLOGIN", resourceCulture);
            }
        }
        
        public static string MATCH_DEF_1_16 {
            get {
                return ResourceManager.GetString("MATCH_DEF_1_16", resourceCulture);
            }
        }
        
        public static string MATCH_DEF_17_32 {
            get {
                return ResourceManager.GetString("MATCH_DEF_17_32", resourceCulture);
            }
        }
        
        public static string MATCHDEF_CONFIG {
            get {
                return ResourceManager.GetString("MATCHDEF_CONFIG", resourceCulture);
            }
        }
        
        public static string MATCHDEF_SETDEF {
            get {
                return ResourceManager.GetString("MATCHDEF_SETDEF", resourceCulture);
            }
        }
        
        public static string MATTE_LIMITING {
            get {
                return ResourceManager.GetString("MATTE_LIMITING", resourceCulture);
            }
        }
        
        public static string MATTE_LIMITING_BOTH {
            get {
                return ResourceManager.GetString("MATTE_LIMITING_BOTH", resourceCulture);
            }
        }
        
        public static string MATTE_LIMITING_DECOD {
            get {
                return ResourceManager.GetString("MATTE_LIMITING_DECOD", resourceCulture);
            }
        }
        
        public static string MATTE_LIMITING_NONE {
            get {
                return ResourceManager.GetString("MATTE_LIMITING_NONE", resourceCulture);
            }
        }
        
        public static string MATTE_LIMITING_TRANSMIT {
            get {
                return ResourceManager.GetString("MATTE_LIMITING_TRANSMIT", resourceCulture);
            }
        }
        
        public static string ME_BLANKING {
            get {
                return ResourceManager.GetString("ME_BLANKING", resourceCulture);
            }
        }
        
        public static string ME_BLANKING_PASS_ANCILLARY_DATA {
            get {
                return ResourceManager.GetString("ME_BLANKING_PASS_ANCILLARY_DATA", resourceCulture);
            }
        }
        
        public static string ME_BLANKING_REGEN_BLANKING {
            get {
                return ResourceManager.GetString("ME_BLANKING_REGEN_BLANKING", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_ALLOCATEEDPMCHANNEL {
            get {
                return ResourceManager.GetString("ME_EFXSEND_ALLOCATEEDPMCHANNEL", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_EDPMSEND {
            get {
                return ResourceManager.GetString("ME_EFXSEND_EDPMSEND", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_EFXSENDACTIVE {
            get {
                return ResourceManager.GetString("ME_EFXSEND_EFXSENDACTIVE", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_IDPMSEND {
            get {
                return ResourceManager.GetString("ME_EFXSEND_IDPMSEND", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_LOCK {
            get {
                return ResourceManager.GetString("ME_EFXSEND_LOCK", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_LOCKIDPMTOBUS {
            get {
                return ResourceManager.GetString("ME_EFXSEND_LOCKIDPMTOBUS", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_MODE {
            get {
                return ResourceManager.GetString("ME_EFXSEND_MODE", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_ONAIR {
            get {
                return ResourceManager.GetString("ME_EFXSEND_ONAIR", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_PHYSICALDPMS {
            get {
                return ResourceManager.GetString("ME_EFXSEND_PHYSICALDPMS", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_RELEASEINACTIVEIDPMS {
            get {
                return ResourceManager.GetString("ME_EFXSEND_RELEASEINACTIVEIDPMS", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_SEND {
            get {
                return ResourceManager.GetString("ME_EFXSEND_SEND", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_TOTAL {
            get {
                return ResourceManager.GetString("ME_EFXSEND_TOTAL", resourceCulture);
            }
        }
        
        public static string ME_EFXSEND_USED {
            get {
                return ResourceManager.GetString("ME_EFXSEND_USED", resourceCulture);
            }
        }
        
        public static string ME_MATTE_ANGLE {
            get {
                return ResourceManager.GetString("ME_MATTE_ANGLE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BACKGROUNDCOLOR {
            get {
                return ResourceManager.GetString("ME_MATTE_BACKGROUNDCOLOR", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BACKGROUNDCOLOR1 {
            get {
                return ResourceManager.GetString("ME_MATTE_BACKGROUNDCOLOR1", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BACKGROUNDCOLOR2 {
            get {
                return ResourceManager.GetString("ME_MATTE_BACKGROUNDCOLOR2", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BACKGROUNDCOLOR3 {
            get {
                return ResourceManager.GetString("ME_MATTE_BACKGROUNDCOLOR3", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BASE {
            get {
                return ResourceManager.GetString("ME_MATTE_BASE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BASEBRIGHTNESS {
            get {
                return ResourceManager.GetString("ME_MATTE_BASEBRIGHTNESS", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BASECOLOR {
            get {
                return ResourceManager.GetString("ME_MATTE_BASECOLOR", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BASEHUE {
            get {
                return ResourceManager.GetString("ME_MATTE_BASEHUE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BASESATURATION {
            get {
                return ResourceManager.GetString("ME_MATTE_BASESATURATION", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BORDERLINE {
            get {
                return ResourceManager.GetString("ME_MATTE_BORDERLINE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_BOX {
            get {
                return ResourceManager.GetString("ME_MATTE_BOX", resourceCulture);
            }
        }
        
        public static string ME_MATTE_C_U1 {
            get {
                return ResourceManager.GetString("ME_MATTE_C-U1", resourceCulture);
            }
        }
        
        public static string ME_MATTE_C1 {
            get {
                return ResourceManager.GetString("ME_MATTE_C1", resourceCulture);
            }
        }
        
        public static string ME_MATTE_C2 {
            get {
                return ResourceManager.GetString("ME_MATTE_C2", resourceCulture);
            }
        }
        
        public static string ME_MATTE_CLIP {
            get {
                return ResourceManager.GetString("ME_MATTE_CLIP", resourceCulture);
            }
        }
        
        public static string ME_MATTE_D_U2 {
            get {
                return ResourceManager.GetString("ME_MATTE_D-U2", resourceCulture);
            }
        }
        
        public static string ME_MATTE_GAIN {
            get {
                return ResourceManager.GetString("ME_MATTE_GAIN", resourceCulture);
            }
        }
        
        public static string ME_MATTE_GLOW {
            get {
                return ResourceManager.GetString("ME_MATTE_GLOW", resourceCulture);
            }
        }
        
        public static string ME_MATTE_H_STRETCH {
            get {
                return ResourceManager.GetString("ME_MATTE_H-STRETCH", resourceCulture);
            }
        }
        
        public static string ME_MATTE_HPOS {
            get {
                return ResourceManager.GetString("ME_MATTE_HPOS", resourceCulture);
            }
        }
        
        public static string ME_MATTE_HUE {
            get {
                return ResourceManager.GetString("ME_MATTE_HUE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_INTENSITY {
            get {
                return ResourceManager.GetString("ME_MATTE_INTENSITY", resourceCulture);
            }
        }
        
        public static string ME_MATTE_KEYER {
            get {
                return ResourceManager.GetString("ME_MATTE_KEYER", resourceCulture);
            }
        }
        
        public static string ME_MATTE_KEYERWIPE {
            get {
                return ResourceManager.GetString("ME_MATTE_KEYERWIPE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_KEYERWIPE1 {
            get {
                return ResourceManager.GetString("ME_MATTE_KEYERWIPE1", resourceCulture);
            }
        }
        
        public static string ME_MATTE_KEYERWIPE2 {
            get {
                return ResourceManager.GetString("ME_MATTE_KEYERWIPE2", resourceCulture);
            }
        }
        
        public static string ME_MATTE_KEYFILL {
            get {
                return ResourceManager.GetString("ME_MATTE_KEYFILL", resourceCulture);
            }
        }
        
        public static string ME_MATTE_KEYW1 {
            get {
                return ResourceManager.GetString("ME_MATTE_KEYW1", resourceCulture);
            }
        }
        
        public static string ME_MATTE_KEYW2 {
            get {
                return ResourceManager.GetString("ME_MATTE_KEYW2", resourceCulture);
            }
        }
        
        public static string ME_MATTE_LENGTH {
            get {
                return ResourceManager.GetString("ME_MATTE_LENGTH", resourceCulture);
            }
        }
        
        public static string ME_MATTE_LUM {
            get {
                return ResourceManager.GetString("ME_MATTE_LUM", resourceCulture);
            }
        }
        
        public static string ME_MATTE_MAG {
            get {
                return ResourceManager.GetString("ME_MATTE_MAG", resourceCulture);
            }
        }
        
        public static string ME_MATTE_MAGNITUDE {
            get {
                return ResourceManager.GetString("ME_MATTE_MAGNITUDE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_NAME {
            get {
                return ResourceManager.GetString("ME_MATTE_NAME", resourceCulture);
            }
        }
        
        public static string ME_MATTE_OFFSET {
            get {
                return ResourceManager.GetString("ME_MATTE_OFFSET", resourceCulture);
            }
        }
        
        public static string ME_MATTE_OPACITY {
            get {
                return ResourceManager.GetString("ME_MATTE_OPACITY", resourceCulture);
            }
        }
        
        public static string ME_MATTE_P1 {
            get {
                return ResourceManager.GetString("ME_MATTE_P1", resourceCulture);
            }
        }
        
        public static string ME_MATTE_P2 {
            get {
                return ResourceManager.GetString("ME_MATTE_P2", resourceCulture);
            }
        }
        
        public static string ME_MATTE_PRIMARYBACKGROUND {
            get {
                return ResourceManager.GetString("ME_MATTE_PRIMARYBACKGROUND", resourceCulture);
            }
        }
        
        public static string ME_MATTE_PRIMARYWIPES {
            get {
                return ResourceManager.GetString("ME_MATTE_PRIMARYWIPES", resourceCulture);
            }
        }
        
        public static string ME_MATTE_PTNBORDER {
            get {
                return ResourceManager.GetString("ME_MATTE_PTNBORDER", resourceCulture);
            }
        }
        
        public static string ME_MATTE_ROTATEON {
            get {
                return ResourceManager.GetString("ME_MATTE_ROTATEON", resourceCulture);
            }
        }
        
        public static string ME_MATTE_S1 {
            get {
                return ResourceManager.GetString("ME_MATTE_S1", resourceCulture);
            }
        }
        
        public static string ME_MATTE_S2 {
            get {
                return ResourceManager.GetString("ME_MATTE_S2", resourceCulture);
            }
        }
        
        public static string ME_MATTE_SAT {
            get {
                return ResourceManager.GetString("ME_MATTE_SAT", resourceCulture);
            }
        }
        
        public static string ME_MATTE_SECONDARYBACKGROUND {
            get {
                return ResourceManager.GetString("ME_MATTE_SECONDARYBACKGROUND", resourceCulture);
            }
        }
        
        public static string ME_MATTE_SECONDARYWIPES {
            get {
                return ResourceManager.GetString("ME_MATTE_SECONDARYWIPES", resourceCulture);
            }
        }
        
        public static string ME_MATTE_SHAD {
            get {
                return ResourceManager.GetString("ME_MATTE_SHAD", resourceCulture);
            }
        }
        
        public static string ME_MATTE_SIZE {
            get {
                return ResourceManager.GetString("ME_MATTE_SIZE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_SOFTNESS {
            get {
                return ResourceManager.GetString("ME_MATTE_SOFTNESS", resourceCulture);
            }
        }
        
        public static string ME_MATTE_SOURCE {
            get {
                return ResourceManager.GetString("ME_MATTE_SOURCE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_SPEED {
            get {
                return ResourceManager.GetString("ME_MATTE_SPEED", resourceCulture);
            }
        }
        
        public static string ME_MATTE_SRC {
            get {
                return ResourceManager.GetString("ME_MATTE_SRC", resourceCulture);
            }
        }
        
        public static string ME_MATTE_TEXTURECONTROL {
            get {
                return ResourceManager.GetString("ME_MATTE_TEXTURECONTROL", resourceCulture);
            }
        }
        
        public static string ME_MATTE_TEXTUREH_STRETCH {
            get {
                return ResourceManager.GetString("ME_MATTE_TEXTUREH-STRETCH", resourceCulture);
            }
        }
        
        public static string ME_MATTE_TEXTUREINTENSITY {
            get {
                return ResourceManager.GetString("ME_MATTE_TEXTUREINTENSITY", resourceCulture);
            }
        }
        
        public static string ME_MATTE_TEXTURELENGTH {
            get {
                return ResourceManager.GetString("ME_MATTE_TEXTURELENGTH", resourceCulture);
            }
        }
        
        public static string ME_MATTE_TEXTUREON {
            get {
                return ResourceManager.GetString("ME_MATTE_TEXTUREON", resourceCulture);
            }
        }
        
        public static string ME_MATTE_TEXTURESOURCE {
            get {
                return ResourceManager.GetString("ME_MATTE_TEXTURESOURCE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_TEXTUREV_STRETCH {
            get {
                return ResourceManager.GetString("ME_MATTE_TEXTUREV-STRETCH", resourceCulture);
            }
        }
        
        public static string ME_MATTE_UTILITY1 {
            get {
                return ResourceManager.GetString("ME_MATTE_UTILITY1", resourceCulture);
            }
        }
        
        public static string ME_MATTE_UTILITY2 {
            get {
                return ResourceManager.GetString("ME_MATTE_UTILITY2", resourceCulture);
            }
        }
        
        public static string ME_MATTE_V_STRETCH {
            get {
                return ResourceManager.GetString("ME_MATTE_V-STRETCH", resourceCulture);
            }
        }
        
        public static string ME_MATTE_VPOS {
            get {
                return ResourceManager.GetString("ME_MATTE_VPOS", resourceCulture);
            }
        }
        
        public static string ME_MATTE_WASH {
            get {
                return ResourceManager.GetString("ME_MATTE_WASH", resourceCulture);
            }
        }
        
        public static string ME_MATTE_WASHBRIGHTNESS {
            get {
                return ResourceManager.GetString("ME_MATTE_WASHBRIGHTNESS", resourceCulture);
            }
        }
        
        public static string ME_MATTE_WASHCOLOR {
            get {
                return ResourceManager.GetString("ME_MATTE_WASHCOLOR", resourceCulture);
            }
        }
        
        public static string ME_MATTE_WASHCONTROL {
            get {
                return ResourceManager.GetString("ME_MATTE_WASHCONTROL", resourceCulture);
            }
        }
        
        public static string ME_MATTE_WASHHUE {
            get {
                return ResourceManager.GetString("ME_MATTE_WASHHUE", resourceCulture);
            }
        }
        
        public static string ME_MATTE_WASHON {
            get {
                return ResourceManager.GetString("ME_MATTE_WASHON", resourceCulture);
            }
        }
        
        public static string ME_MATTE_WASHSATURATION {
            get {
                return ResourceManager.GetString("ME_MATTE_WASHSATURATION", resourceCulture);
            }
        }
        
        public static string ME_MATTE_WIPE1 {
            get {
                return ResourceManager.GetString("ME_MATTE_WIPE1", resourceCulture);
            }
        }
        
        public static string ME_MATTE_WIPE2 {
            get {
                return ResourceManager.GetString("ME_MATTE_WIPE2", resourceCulture);
            }
        }
        
        public static string ME_MODE_LAYERED {
            get {
                return ResourceManager.GetString("ME_MODE_LAYERED", resourceCulture);
            }
        }
        
        public static string ME_MODE_MODE {
            get {
                return ResourceManager.GetString("ME_MODE_MODE", resourceCulture);
            }
        }
        
        public static string ME_MODE_NORMAL {
            get {
                return ResourceManager.GetString("ME_MODE_NORMAL", resourceCulture);
            }
        }
        
        public static string ME_MODE_PGMOUTA {
            get {
                return ResourceManager.GetString("ME_MODE_PGMOUTA", resourceCulture);
            }
        }
        
        public static string ME_MODE_PGMOUTAB {
            get {
                return ResourceManager.GetString("ME_MODE_PGMOUTAB", resourceCulture);
            }
        }
        
        public static string ME_MODE_PGMOUTB {
            get {
                return ResourceManager.GetString("ME_MODE_PGMOUTB", resourceCulture);
            }
        }
        
        public static string ME_MODE_PGMOUTC {
            get {
                return ResourceManager.GetString("ME_MODE_PGMOUTC", resourceCulture);
            }
        }
        
        public static string ME_MODE_PGMOUTCD {
            get {
                return ResourceManager.GetString("ME_MODE_PGMOUTCD", resourceCulture);
            }
        }
        
        public static string ME_MODE_PGMOUTD {
            get {
                return ResourceManager.GetString("ME_MODE_PGMOUTD", resourceCulture);
            }
        }
        
        public static string ME_MODE_PRIKEYVISIBLE {
            get {
                return ResourceManager.GetString("ME_MODE_PRIKEYVISIBLE", resourceCulture);
            }
        }
        
        public static string ME_MODE_PRIMARY {
            get {
                return ResourceManager.GetString("ME_MODE_PRIMARY", resourceCulture);
            }
        }
        
        public static string ME_MODE_PRIMARYOUTPUTS {
            get {
                return ResourceManager.GetString("ME_MODE_PRIMARYOUTPUTS", resourceCulture);
            }
        }
        
        public static string ME_MODE_PROGCFLONG {
            get {
                return ResourceManager.GetString("ME_MODE_PROGCFLONG", resourceCulture);
            }
        }
        
        public static string ME_MODE_PROGCFSHORT {
            get {
                return ResourceManager.GetString("ME_MODE_PROGCFSHORT", resourceCulture);
            }
        }
        
        public static string ME_MODE_SECKEYVISIBLE {
            get {
                return ResourceManager.GetString("ME_MODE_SECKEYVISIBLE", resourceCulture);
            }
        }
        
        public static string ME_MODE_SECONDARY {
            get {
                return ResourceManager.GetString("ME_MODE_SECONDARY", resourceCulture);
            }
        }
        
        public static string ME_MODE_SECONDARYASSIGN {
            get {
                return ResourceManager.GetString("ME_MODE_SECONDARYASSIGN", resourceCulture);
            }
        }
        
        public static string ME_MODE_SECONDARYOUTPUTS {
            get {
                return ResourceManager.GetString("ME_MODE_SECONDARYOUTPUTS", resourceCulture);
            }
        }
        
        public static string ME_MODE_SPLIT {
            get {
                return ResourceManager.GetString("ME_MODE_SPLIT", resourceCulture);
            }
        }
        
        public static string ME_REENTRY_RESTRICTION {
            get {
                return ResourceManager.GetString("ME_REENTRY_RESTRICTION", resourceCulture);
            }
        }
        
        public static string ME_REENTRY_RESTRICTION_TEXT_1 {
            get {
                return ResourceManager.GetString("ME_REENTRY_RESTRICTION_TEXT_1", resourceCulture);
            }
        }
        
        public static string ME_REENTRY_RESTRICTION_TEXT_2 {
            get {
                return ResourceManager.GetString("ME_REENTRY_RESTRICTION_TEXT_2", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_BLACK {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_BLACK", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_BLUE {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_BLUE", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_BLUEBLACK {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_BLUEBLACK", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_BLUECAP {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_BLUECAP", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_BLUECHANGESAPPLY {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_BLUECHANGESAPPLY", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_BLUEGAIN {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_BLUEGAIN", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_BLUEGAMMA {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_BLUEGAMMA", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_BLUELIFT {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_BLUELIFT", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_BLUERESET {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_BLUERESET", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_BLUEWHITE {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_BLUEWHITE", resourceCulture);
            }
        }
        
        public static string ME_RGBCORRECTOR_CORRECTIONON {
            get {
                return ResourceManager.GetString("ME_RGBCORRECTOR_CORRECTIONON", resourceCulture);
            }
        }
    }
}
