namespace MMS_Master.Properties {
    public partial class Resources {
        
        public static string KEYER_BORDERLINE_GLOWCOLOR {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOWCOLOR", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_GLOWHUE {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOWHUE", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_GLOWOFF {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOWOFF", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_GLOWONLY {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOWONLY", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_GLOWOPACITY {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOWOPACITY", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_GLOWSATURATION {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOWSATURATION", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_GLOWSOFTNESS {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOWSOFTNESS", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_GLOWWIDTH {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOWWIDTH", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_HUE {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_HUE", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_LEFT {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_LEFT", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_LINEAR {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_LINEAR", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_OPACITY {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_OPACITY", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_OUTLINE {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_OUTLINE", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_PATHCONTROL {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_PATHCONTROL", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_PATHCONTROL_DUPLICATE0 {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_PATHCONTROL_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_PATHHOLD {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_PATHHOLD", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_RIGHT {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_RIGHT", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SAT {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SAT", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SEPARATECROP {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SEPARATECROP", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOW {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOW", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWBRIGHTNESS {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWBRIGHTNESS", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWCOLOR {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWCOLOR", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWHUE {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWHUE", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWON {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWON", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWOPACITY {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWOPACITY", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWORGLOW {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWORGLOW", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWORGLOW_DUPLICATE0 {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWORGLOW_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWSATURATION {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWSATURATION", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWSIZE {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWSIZE", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWSOFTNESS {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWSOFTNESS", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWXOFFSET {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWXOFFSET", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SHADOWYOFFSET {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SHADOWYOFFSET", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SIZE {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SIZE", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SLINEAR {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SLINEAR", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_SOFTNESS {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_SOFTNESS", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_TENS {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_TENS", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_TENSION {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_TENSION", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_TOP {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_TOP", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_WIDTH {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_WIDTH", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_XOFFSET {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_XOFFSET", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_YOFFSET {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_YOFFSET", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON__1K {
            get {
                return ResourceManager.GetString("KEYER_COMMON__1K", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON__1V {
            get {
                return ResourceManager.GetString("KEYER_COMMON__1V", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON__1V_1K {
            get {
                return ResourceManager.GetString("KEYER_COMMON__1V-1K", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON__1V_2K {
            get {
                return ResourceManager.GetString("KEYER_COMMON__1V-2K", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON__2K {
            get {
                return ResourceManager.GetString("KEYER_COMMON__2K", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON__2V {
            get {
                return ResourceManager.GetString("KEYER_COMMON__2V", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON__2V_1K {
            get {
                return ResourceManager.GetString("KEYER_COMMON__2V-1K", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON__2V_2K {
            get {
                return ResourceManager.GetString("KEYER_COMMON__2V-2K", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_ADJLIN {
            get {
                return ResourceManager.GetString("KEYER_COMMON_ADJLIN", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_BORDER {
            get {
                return ResourceManager.GetString("KEYER_COMMON_BORDER", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_BOX {
            get {
                return ResourceManager.GetString("KEYER_COMMON_BOX", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_CHROMA {
            get {
                return ResourceManager.GetString("KEYER_COMMON_CHROMA", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_DPM {
            get {
                return ResourceManager.GetString("KEYER_COMMON_DPM", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_EXTRUDE {
            get {
                return ResourceManager.GetString("KEYER_COMMON_EXTRUDE", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_FIXLIN {
            get {
                return ResourceManager.GetString("KEYER_COMMON_FIXLIN", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_FSTORE {
            get {
                return ResourceManager.GetString("KEYER_COMMON_FSTORE", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_IDPM {
            get {
                return ResourceManager.GetString("KEYER_COMMON_IDPM", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_KEYER {
            get {
                return ResourceManager.GetString("KEYER_COMMON_KEYER", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_LUMA {
            get {
                return ResourceManager.GetString("KEYER_COMMON_LUMA", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_MODE {
            get {
                return ResourceManager.GetString("KEYER_COMMON_MODE", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_NONE {
            get {
                return ResourceManager.GetString("KEYER_COMMON_NONE", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_OPACITY {
            get {
                return ResourceManager.GetString("KEYER_COMMON_OPACITY", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_OUTLINE {
            get {
                return ResourceManager.GetString("KEYER_COMMON_OUTLINE", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_PATTERN {
            get {
                return ResourceManager.GetString("KEYER_COMMON_PATTERN", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_PRIORITY {
            get {
                return ResourceManager.GetString("KEYER_COMMON_PRIORITY", resourceCulture);
            }
        }
        
        public static string KEYER_COMMON_SHADOW {
            get {
                return ResourceManager.GetString("KEYER_COMMON_SHADOW", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_FRAMESTORE1 {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_FRAMESTORE1", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_FRAMESTORE2 {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_FRAMESTORE2", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_GRAB {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_GRAB", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_GRABVK1 {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_GRABVK1", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_GRABVK2 {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_GRABVK2", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_KEYERCUTOUTSOURCE {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_KEYERCUTOUTSOURCE", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_KEYERVIDEOSOURCE {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_KEYERVIDEOSOURCE", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_LIVE {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_LIVE", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_MULTISELECT {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_MULTISELECT", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_NAME {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_NAME", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_PUSHTOPREVIEW {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_PUSHTOPREVIEW", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_SHOWKEY {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_SHOWKEY", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_USEFS1VK {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_USEFS1VK", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_USEFS2VK {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_USEFS2VK", resourceCulture);
            }
        }
        
        public static string KEYER_FRAMESTORE_USELIVEVK {
            get {
                return ResourceManager.GetString("KEYER_FRAMESTORE_USELIVEVK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_AMP {
            get {
                return ResourceManager.GetString("KEYER_MASK_AMP", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_ANGLE {
            get {
                return ResourceManager.GetString("KEYER_MASK_ANGLE", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_ASPECT {
            get {
                return ResourceManager.GetString("KEYER_MASK_ASPECT", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_AUTO {
            get {
                return ResourceManager.GetString("KEYER_MASK_AUTO", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_BOTH {
            get {
                return ResourceManager.GetString("KEYER_MASK_BOTH", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_BOTTOM {
            get {
                return ResourceManager.GetString("KEYER_MASK_BOTTOM", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_BOX {
            get {
                return ResourceManager.GetString("KEYER_MASK_BOX", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_BOXH_POSITION {
            get {
                return ResourceManager.GetString("KEYER_MASK_BOXH-POSITION", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_BOXV_POSITION {
            get {
                return ResourceManager.GetString("KEYER_MASK_BOXV-POSITION", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_C_U1 {
            get {
                return ResourceManager.GetString("KEYER_MASK_C-U1", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_CHANNEL1MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_CHANNEL1MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_CHANNEL2MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_CHANNEL2MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_CHANNEL3MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_CHANNEL3MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_CHANNEL4MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_CHANNEL4MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_CHANNEL5MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_CHANNEL5MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_CHANNEL6MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_CHANNEL6MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_CLIP {
            get {
                return ResourceManager.GetString("KEYER_MASK_CLIP", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_D_U2 {
            get {
                return ResourceManager.GetString("KEYER_MASK_D-U2", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_ENABLE {
            get {
                return ResourceManager.GetString("KEYER_MASK_ENABLE", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_FORCE {
            get {
                return ResourceManager.GetString("KEYER_MASK_FORCE", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_FORCEMASKCONTROL {
            get {
                return ResourceManager.GetString("KEYER_MASK_FORCEMASKCONTROL", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_FREQ {
            get {
                return ResourceManager.GetString("KEYER_MASK_FREQ", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_GAIN {
            get {
                return ResourceManager.GetString("KEYER_MASK_GAIN", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_GEN {
            get {
                return ResourceManager.GetString("KEYER_MASK_GEN", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_GENERATOR {
            get {
                return ResourceManager.GetString("KEYER_MASK_GENERATOR", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_H_MULTIPLY {
            get {
                return ResourceManager.GetString("KEYER_MASK_H_MULTIPLY", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_HMULTIPLY {
            get {
                return ResourceManager.GetString("KEYER_MASK_HMULTIPLY", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_HORIZONTALAMPLITUDE {
            get {
                return ResourceManager.GetString("KEYER_MASK_HORIZONTALAMPLITUDE", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_HORIZONTALFREQUENCY {
            get {
                return ResourceManager.GetString("KEYER_MASK_HORIZONTALFREQUENCY", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_HORIZONTALMODULATION {
            get {
                return ResourceManager.GetString("KEYER_MASK_HORIZONTALMODULATION", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_HORZ {
            get {
                return ResourceManager.GetString("KEYER_MASK_HORZ", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_HPOSITION {
            get {
                return ResourceManager.GetString("KEYER_MASK_HPOSITION", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_INHIBIT {
            get {
                return ResourceManager.GetString("KEYER_MASK_INHIBIT", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_INHIBITMASKCONTROL {
            get {
                return ResourceManager.GetString("KEYER_MASK_INHIBITMASKCONTROL", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_INVERT {
            get {
                return ResourceManager.GetString("KEYER_MASK_INVERT", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEY1 {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEY1", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEY1MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEY1MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEY2 {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEY2", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEY2MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEY2MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEY3 {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEY3", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEY3MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEY3MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEY4 {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEY4", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEY4MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEY4MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEY5MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEY5MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEY6MASK {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEY6MASK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEYER {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEYER", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEYERWIPE1 {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEYERWIPE1", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEYERWIPE2 {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEYERWIPE2", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEYW {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEYW", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEYWIPE {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEYWIPE", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KEYWIPE2 {
            get {
                return ResourceManager.GetString("KEYER_MASK_KEYWIPE2", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KW1 {
            get {
                return ResourceManager.GetString("KEYER_MASK_KW1", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_KW2 {
            get {
                return ResourceManager.GetString("KEYER_MASK_KW2", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_LEFT {
            get {
                return ResourceManager.GetString("KEYER_MASK_LEFT", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_LOCK {
            get {
                return ResourceManager.GetString("KEYER_MASK_LOCK", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MAG {
            get {
                return ResourceManager.GetString("KEYER_MASK_MAG", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MAGNITUDE {
            get {
                return ResourceManager.GetString("KEYER_MASK_MAGNITUDE", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MASKINVERT {
            get {
                return ResourceManager.GetString("KEYER_MASK_MASKINVERT", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MASKON {
            get {
                return ResourceManager.GetString("KEYER_MASK_MASKON", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MIX {
            get {
                return ResourceManager.GetString("KEYER_MASK_MIX", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MIX_DUPLICATE0 {
            get {
                return ResourceManager.GetString("KEYER_MASK_MIX_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MIXPATTERN {
            get {
                return ResourceManager.GetString("KEYER_MASK_MIXPATTERN", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MOD {
            get {
                return ResourceManager.GetString("KEYER_MASK_MOD", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MODIFIERS {
            get {
                return ResourceManager.GetString("KEYER_MASK_MODIFIERS", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MODIFIERSELECT {
            get {
                return ResourceManager.GetString("KEYER_MASK_MODIFIERSELECT", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MODULATION {
            get {
                return ResourceManager.GetString("KEYER_MASK_MODULATION", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MULT {
            get {
                return ResourceManager.GetString("KEYER_MASK_MULT", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_MULTISELECT {
            get {
                return ResourceManager.GetString("KEYER_MASK_MULTISELECT", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_NAME {
            get {
                return ResourceManager.GetString("KEYER_MASK_NAME", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_NAMMINUS {
            get {
                return ResourceManager.GetString("KEYER_MASK_NAMMINUS", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_NAMPLUS {
            get {
                return ResourceManager.GetString("KEYER_MASK_NAMPLUS", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_NONE {
            get {
                return ResourceManager.GetString("KEYER_MASK_NONE", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_NORMAL {
            get {
                return ResourceManager.GetString("KEYER_MASK_NORMAL", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_OFF {
            get {
                return ResourceManager.GetString("KEYER_MASK_OFF", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_OFF_ {
            get {
                return ResourceManager.GetString("KEYER_MASK_OFF_", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_ON {
            get {
                return ResourceManager.GetString("KEYER_MASK_ON", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_OPAC {
            get {
                return ResourceManager.GetString("KEYER_MASK_OPAC", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_OPACITY {
            get {
                return ResourceManager.GetString("KEYER_MASK_OPACITY", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_P1 {
            get {
                return ResourceManager.GetString("KEYER_MASK_P1", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_P2 {
            get {
                return ResourceManager.GetString("KEYER_MASK_P2", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_PATTERN {
            get {
                return ResourceManager.GetString("KEYER_MASK_PATTERN", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_PATTERNMIX {
            get {
                return ResourceManager.GetString("KEYER_MASK_PATTERNMIX", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_PATTERNMIX_DUPLICATE0 {
            get {
                return ResourceManager.GetString("KEYER_MASK_PATTERNMIX_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_POS {
            get {
                return ResourceManager.GetString("KEYER_MASK_POS", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_POSITIONER {
            get {
                return ResourceManager.GetString("KEYER_MASK_POSITIONER", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_RATIO {
            get {
                return ResourceManager.GetString("KEYER_MASK_RATIO", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_RESETBOX {
            get {
                return ResourceManager.GetString("KEYER_MASK_RESETBOX", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_RIGHT {
            get {
                return ResourceManager.GetString("KEYER_MASK_RIGHT", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_ROTATE {
            get {
                return ResourceManager.GetString("KEYER_MASK_ROTATE", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_ROTATEON {
            get {
                return ResourceManager.GetString("KEYER_MASK_ROTATEON", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_S1 {
            get {
                return ResourceManager.GetString("KEYER_MASK_S1", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_S2 {
            get {
                return ResourceManager.GetString("KEYER_MASK_S2", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_SAW {
            get {
                return ResourceManager.GetString("KEYER_MASK_SAW", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_SAWTOOTH {
            get {
                return ResourceManager.GetString("KEYER_MASK_SAWTOOTH", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_SEPARATESIDES {
            get {
                return ResourceManager.GetString("KEYER_MASK_SEPARATESIDES", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_SINE {
            get {
                return ResourceManager.GetString("KEYER_MASK_SINE", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_SIZE {
            get {
                return ResourceManager.GetString("KEYER_MASK_SIZE", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_SOFT {
            get {
                return ResourceManager.GetString("KEYER_MASK_SOFT", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_SOFTNESS {
            get {
                return ResourceManager.GetString("KEYER_MASK_SOFTNESS", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_SPEED {
            get {
                return ResourceManager.GetString("KEYER_MASK_SPEED", resourceCulture);
            }
        }
        
        public static string KEYER_MASK_SPLIT {
            get {
                return ResourceManager.GetString("KEYER_MASK_SPLIT", resourceCulture);
            }
        }
    }
}
