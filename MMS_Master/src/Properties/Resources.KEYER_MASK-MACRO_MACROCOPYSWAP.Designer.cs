namespace MMS_Master.Properties {
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_SPLITOFFSET.
        /// </summary>
        public static string KEYER_MASK_SPLITOFFSET {
            get {
                return ResourceManager.GetString("KEYER_MASK_SPLITOFFSET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_SQ.
        /// </summary>
        public static string KEYER_MASK_SQ {
            get {
                return ResourceManager.GetString("KEYER_MASK_SQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_SQUARE.
        /// </summary>
        public static string KEYER_MASK_SQUARE {
            get {
                return ResourceManager.GetString("KEYER_MASK_SQUARE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_TOP.
        /// </summary>
        public static string KEYER_MASK_TOP {
            get {
                return ResourceManager.GetString("KEYER_MASK_TOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_TRI.
        /// </summary>
        public static string KEYER_MASK_TRI {
            get {
                return ResourceManager.GetString("KEYER_MASK_TRI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_TRIANGLE.
        /// </summary>
        public static string KEYER_MASK_TRIANGLE {
            get {
                return ResourceManager.GetString("KEYER_MASK_TRIANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_TYPE.
        /// </summary>
        public static string KEYER_MASK_TYPE {
            get {
                return ResourceManager.GetString("KEYER_MASK_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_U1.
        /// </summary>
        public static string KEYER_MASK_U1 {
            get {
                return ResourceManager.GetString("KEYER_MASK_U1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_U2.
        /// </summary>
        public static string KEYER_MASK_U2 {
            get {
                return ResourceManager.GetString("KEYER_MASK_U2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_V_MULTIPLY.
        /// </summary>
        public static string KEYER_MASK_V_MULTIPLY {
            get {
                return ResourceManager.GetString("KEYER_MASK_V_MULTIPLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_VERT.
        /// </summary>
        public static string KEYER_MASK_VERT {
            get {
                return ResourceManager.GetString("KEYER_MASK_VERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_VERTICALAMPLITUDE.
        /// </summary>
        public static string KEYER_MASK_VERTICALAMPLITUDE {
            get {
                return ResourceManager.GetString("KEYER_MASK_VERTICALAMPLITUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_VERTICALFREQUENCY.
        /// </summary>
        public static string KEYER_MASK_VERTICALFREQUENCY {
            get {
                return ResourceManager.GetString("KEYER_MASK_VERTICALFREQUENCY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_VERTICALMODULATION.
        /// </summary>
        public static string KEYER_MASK_VERTICALMODULATION {
            get {
                return ResourceManager.GetString("KEYER_MASK_VERTICALMODULATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_VMULTIPLY.
        /// </summary>
        public static string KEYER_MASK_VMULTIPLY {
            get {
                return ResourceManager.GetString("KEYER_MASK_VMULTIPLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_VPOSITION.
        /// </summary>
        public static string KEYER_MASK_VPOSITION {
            get {
                return ResourceManager.GetString("KEYER_MASK_VPOSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_WAV.
        /// </summary>
        public static string KEYER_MASK_WAV {
            get {
                return ResourceManager.GetString("KEYER_MASK_WAV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_WAVEFORM.
        /// </summary>
        public static string KEYER_MASK_WAVEFORM {
            get {
                return ResourceManager.GetString("KEYER_MASK_WAVEFORM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_WIPE.
        /// </summary>
        public static string KEYER_MASK_WIPE {
            get {
                return ResourceManager.GetString("KEYER_MASK_WIPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_WIPEMODS.
        /// </summary>
        public static string KEYER_MASK_WIPEMODS {
            get {
                return ResourceManager.GetString("KEYER_MASK_WIPEMODS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_WIPEPATTERN.
        /// </summary>
        public static string KEYER_MASK_WIPEPATTERN {
            get {
                return ResourceManager.GetString("KEYER_MASK_WIPEPATTERN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MASK_WIPEPOS.
        /// </summary>
        public static string KEYER_MASK_WIPEPOS {
            get {
                return ResourceManager.GetString("KEYER_MASK_WIPEPOS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_ADDITIVEKEY.
        /// </summary>
        public static string KEYER_MODE_ADDITIVEKEY {
            get {
                return ResourceManager.GetString("KEYER_MODE_ADDITIVEKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_ADJLINEAR.
        /// </summary>
        public static string KEYER_MODE_ADJLINEAR {
            get {
                return ResourceManager.GetString("KEYER_MODE_ADJLINEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_AUTO.
        /// </summary>
        public static string KEYER_MODE_AUTO {
            get {
                return ResourceManager.GetString("KEYER_MODE_AUTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_AUTOSETUP.
        /// </summary>
        public static string KEYER_MODE_AUTOSETUP {
            get {
                return ResourceManager.GetString("KEYER_MODE_AUTOSETUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_BGONLY.
        /// </summary>
        public static string KEYER_MODE_BGONLY {
            get {
                return ResourceManager.GetString("KEYER_MODE_BGONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_CANCEL.
        /// </summary>
        public static string KEYER_MODE_CANCEL {
            get {
                return ResourceManager.GetString("KEYER_MODE_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_CANCEL.
        /// </summary>
        public static string KEYER_MODE_CANCEL_DUPLICATE0 {
            get {
                return ResourceManager.GetString("KEYER_MODE_CANCEL_DUPLICATE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_CHROMA.
        /// </summary>
        public static string KEYER_MODE_CHROMA {
            get {
                return ResourceManager.GetString("KEYER_MODE_CHROMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_CHROMAKEY.
        /// </summary>
        public static string KEYER_MODE_CHROMAKEY {
            get {
                return ResourceManager.GetString("KEYER_MODE_CHROMAKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_CHROMASUPPRESS.
        /// </summary>
        public static string KEYER_MODE_CHROMASUPPRESS {
            get {
                return ResourceManager.GetString("KEYER_MODE_CHROMASUPPRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_CLIP.
        /// </summary>
        public static string KEYER_MODE_CLIP {
            get {
                return ResourceManager.GetString("KEYER_MODE_CLIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_CLIPHI.
        /// </summary>
        public static string KEYER_MODE_CLIPHI {
            get {
                return ResourceManager.GetString("KEYER_MODE_CLIPHI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_CLIPLO.
        /// </summary>
        public static string KEYER_MODE_CLIPLO {
            get {
                return ResourceManager.GetString("KEYER_MODE_CLIPLO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_CORING.
        /// </summary>
        public static string KEYER_MODE_CORING {
            get {
                return ResourceManager.GetString("KEYER_MODE_CORING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_DELETE.
        /// </summary>
        public static string KEYER_MODE_DELETE {
            get {
                return ResourceManager.GetString("KEYER_MODE_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_DELETEALLFORTHISKEYER.
        /// </summary>
        public static string KEYER_MODE_DELETEALLFORTHISKEYER {
            get {
                return ResourceManager.GetString("KEYER_MODE_DELETEALLFORTHISKEYER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_DELETEALLFORTHISSUITE.
        /// </summary>
        public static string KEYER_MODE_DELETEALLFORTHISSUITE {
            get {
                return ResourceManager.GetString("KEYER_MODE_DELETEALLFORTHISSUITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_DELETESOURCE.
        /// </summary>
        public static string KEYER_MODE_DELETESOURCE {
            get {
                return ResourceManager.GetString("KEYER_MODE_DELETESOURCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_EXTRACONTROLS.
        /// </summary>
        public static string KEYER_MODE_EXTRACONTROLS {
            get {
                return ResourceManager.GetString("KEYER_MODE_EXTRACONTROLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_FGONLY.
        /// </summary>
        public static string KEYER_MODE_FGONLY {
            get {
                return ResourceManager.GetString("KEYER_MODE_FGONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_FIXEDLINEAR.
        /// </summary>
        public static string KEYER_MODE_FIXEDLINEAR {
            get {
                return ResourceManager.GetString("KEYER_MODE_FIXEDLINEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_FLARE.
        /// </summary>
        public static string KEYER_MODE_FLARE {
            get {
                return ResourceManager.GetString("KEYER_MODE_FLARE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_FLARESUPPRESS.
        /// </summary>
        public static string KEYER_MODE_FLARESUPPRESS {
            get {
                return ResourceManager.GetString("KEYER_MODE_FLARESUPPRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_FORCESHAPED.
        /// </summary>
        public static string KEYER_MODE_FORCESHAPED {
            get {
                return ResourceManager.GetString("KEYER_MODE_FORCESHAPED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_FRINGE.
        /// </summary>
        public static string KEYER_MODE_FRINGE {
            get {
                return ResourceManager.GetString("KEYER_MODE_FRINGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_GAIN.
        /// </summary>
        public static string KEYER_MODE_GAIN {
            get {
                return ResourceManager.GetString("KEYER_MODE_GAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_HORIZONTALPOSITION.
        /// </summary>
        public static string KEYER_MODE_HORIZONTALPOSITION {
            get {
                return ResourceManager.GetString("KEYER_MODE_HORIZONTALPOSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_HPOSITION.
        /// </summary>
        public static string KEYER_MODE_HPOSITION {
            get {
                return ResourceManager.GetString("KEYER_MODE_HPOSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_HUE.
        /// </summary>
        public static string KEYER_MODE_HUE {
            get {
                return ResourceManager.GetString("KEYER_MODE_HUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_INSTRUCTIONS.
        /// </summary>
        public static string KEYER_MODE_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("KEYER_MODE_INSTRUCTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_INVERT.
        /// </summary>
        public static string KEYER_MODE_INVERT {
            get {
                return ResourceManager.GetString("KEYER_MODE_INVERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_INVERT.
        /// </summary>
        public static string KEYER_MODE_INVERT_DUPLICATE0 {
            get {
                return ResourceManager.GetString("KEYER_MODE_INVERT_DUPLICATE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_KEYCONTROLS.
        /// </summary>
        public static string KEYER_MODE_KEYCONTROLS {
            get {
                return ResourceManager.GetString("KEYER_MODE_KEYCONTROLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_KEYERSIZE.
        /// </summary>
        public static string KEYER_MODE_KEYERSIZE {
            get {
                return ResourceManager.GetString("KEYER_MODE_KEYERSIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_LEARN.
        /// </summary>
        public static string KEYER_MODE_LEARN {
            get {
                return ResourceManager.GetString("KEYER_MODE_LEARN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_LOCK.
        /// </summary>
        public static string KEYER_MODE_LOCK {
            get {
                return ResourceManager.GetString("KEYER_MODE_LOCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_LOCKCK.
        /// </summary>
        public static string KEYER_MODE_LOCKCK {
            get {
                return ResourceManager.GetString("KEYER_MODE_LOCKCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_LUMA.
        /// </summary>
        public static string KEYER_MODE_LUMA {
            get {
                return ResourceManager.GetString("KEYER_MODE_LUMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_LUMAKEY.
        /// </summary>
        public static string KEYER_MODE_LUMAKEY {
            get {
                return ResourceManager.GetString("KEYER_MODE_LUMAKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_LUMASUPPRESS.
        /// </summary>
        public static string KEYER_MODE_LUMASUPPRESS {
            get {
                return ResourceManager.GetString("KEYER_MODE_LUMASUPPRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_MATTEFILL.
        /// </summary>
        public static string KEYER_MODE_MATTEFILL {
            get {
                return ResourceManager.GetString("KEYER_MODE_MATTEFILL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_MULTISELECT.
        /// </summary>
        public static string KEYER_MODE_MULTISELECT {
            get {
                return ResourceManager.GetString("KEYER_MODE_MULTISELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_NAME.
        /// </summary>
        public static string KEYER_MODE_NAME {
            get {
                return ResourceManager.GetString("KEYER_MODE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_NORMAL.
        /// </summary>
        public static string KEYER_MODE_NORMAL {
            get {
                return ResourceManager.GetString("KEYER_MODE_NORMAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_NOTNEEDED.
        /// </summary>
        public static string KEYER_MODE_NOTNEEDED {
            get {
                return ResourceManager.GetString("KEYER_MODE_NOTNEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_OFF.
        /// </summary>
        public static string KEYER_MODE_OFF {
            get {
                return ResourceManager.GetString("KEYER_MODE_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_OPACITY.
        /// </summary>
        public static string KEYER_MODE_OPACITY {
            get {
                return ResourceManager.GetString("KEYER_MODE_OPACITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_OUTPUT.
        /// </summary>
        public static string KEYER_MODE_OUTPUT {
            get {
                return ResourceManager.GetString("KEYER_MODE_OUTPUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_PATTERNSIZE.
        /// </summary>
        public static string KEYER_MODE_PATTERNSIZE {
            get {
                return ResourceManager.GetString("KEYER_MODE_PATTERNSIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_POSITION.
        /// </summary>
        public static string KEYER_MODE_POSITION {
            get {
                return ResourceManager.GetString("KEYER_MODE_POSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_POSITIONER.
        /// </summary>
        public static string KEYER_MODE_POSITIONER {
            get {
                return ResourceManager.GetString("KEYER_MODE_POSITIONER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_PRESETPATTERN.
        /// </summary>
        public static string KEYER_MODE_PRESETPATTERN {
            get {
                return ResourceManager.GetString("KEYER_MODE_PRESETPATTERN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_PRIMARYSUPPRESS.
        /// </summary>
        public static string KEYER_MODE_PRIMARYSUPPRESS {
            get {
                return ResourceManager.GetString("KEYER_MODE_PRIMARYSUPPRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_PUSHTOPREVIEW.
        /// </summary>
        public static string KEYER_MODE_PUSHTOPREVIEW {
            get {
                return ResourceManager.GetString("KEYER_MODE_PUSHTOPREVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_RESHAPE.
        /// </summary>
        public static string KEYER_MODE_RESHAPE {
            get {
                return ResourceManager.GetString("KEYER_MODE_RESHAPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SCLIP.
        /// </summary>
        public static string KEYER_MODE_SCLIP {
            get {
                return ResourceManager.GetString("KEYER_MODE_SCLIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SDENSITY.
        /// </summary>
        public static string KEYER_MODE_SDENSITY {
            get {
                return ResourceManager.GetString("KEYER_MODE_SDENSITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SECONDARYSUPPRESS.
        /// </summary>
        public static string KEYER_MODE_SECONDARYSUPPRESS {
            get {
                return ResourceManager.GetString("KEYER_MODE_SECONDARYSUPPRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SELECTIVITY.
        /// </summary>
        public static string KEYER_MODE_SELECTIVITY {
            get {
                return ResourceManager.GetString("KEYER_MODE_SELECTIVITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SELECTIVITY.
        /// </summary>
        public static string KEYER_MODE_SELECTIVITY_DUPLICATE0 {
            get {
                return ResourceManager.GetString("KEYER_MODE_SELECTIVITY_DUPLICATE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SGAIN.
        /// </summary>
        public static string KEYER_MODE_SGAIN {
            get {
                return ResourceManager.GetString("KEYER_MODE_SGAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SHADOW.
        /// </summary>
        public static string KEYER_MODE_SHADOW {
            get {
                return ResourceManager.GetString("KEYER_MODE_SHADOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SHADOWCLIP.
        /// </summary>
        public static string KEYER_MODE_SHADOWCLIP {
            get {
                return ResourceManager.GetString("KEYER_MODE_SHADOWCLIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SHADOWDENSITY.
        /// </summary>
        public static string KEYER_MODE_SHADOWDENSITY {
            get {
                return ResourceManager.GetString("KEYER_MODE_SHADOWDENSITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SHADOWGAIN.
        /// </summary>
        public static string KEYER_MODE_SHADOWGAIN {
            get {
                return ResourceManager.GetString("KEYER_MODE_SHADOWGAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SHOWKEY.
        /// </summary>
        public static string KEYER_MODE_SHOWKEY {
            get {
                return ResourceManager.GetString("KEYER_MODE_SHOWKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SIZE.
        /// </summary>
        public static string KEYER_MODE_SIZE {
            get {
                return ResourceManager.GetString("KEYER_MODE_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SOFTNESS.
        /// </summary>
        public static string KEYER_MODE_SOFTNESS {
            get {
                return ResourceManager.GetString("KEYER_MODE_SOFTNESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SOURCEMEMORY.
        /// </summary>
        public static string KEYER_MODE_SOURCEMEMORY {
            get {
                return ResourceManager.GetString("KEYER_MODE_SOURCEMEMORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SUPERADD.
        /// </summary>
        public static string KEYER_MODE_SUPERADD {
            get {
                return ResourceManager.GetString("KEYER_MODE_SUPERADD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_SUPPRESSANGLE.
        /// </summary>
        public static string KEYER_MODE_SUPPRESSANGLE {
            get {
                return ResourceManager.GetString("KEYER_MODE_SUPPRESSANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_TAKE.
        /// </summary>
        public static string KEYER_MODE_TAKE {
            get {
                return ResourceManager.GetString("KEYER_MODE_TAKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_VERTICALPOSITION.
        /// </summary>
        public static string KEYER_MODE_VERTICALPOSITION {
            get {
                return ResourceManager.GetString("KEYER_MODE_VERTICALPOSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_VIDEOKEY.
        /// </summary>
        public static string KEYER_MODE_VIDEOKEY {
            get {
                return ResourceManager.GetString("KEYER_MODE_VIDEOKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_MODE_VPOSITION.
        /// </summary>
        public static string KEYER_MODE_VPOSITION {
            get {
                return ResourceManager.GetString("KEYER_MODE_VPOSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_BOTTOM.
        /// </summary>
        public static string KEYER_PRIORITY_BOTTOM {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_BOTTOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_CURRENT.
        /// </summary>
        public static string KEYER_PRIORITY_CURRENT {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_CURRENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_EDPMPRIMARYPRIORITYSTACK.
        /// </summary>
        public static string KEYER_PRIORITY_EDPMPRIMARYPRIORITYSTACK {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_EDPMPRIMARYPRIORITYSTACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_EDPMSECONDARYPRIORITYSTACK.
        /// </summary>
        public static string KEYER_PRIORITY_EDPMSECONDARYPRIORITYSTACK {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_EDPMSECONDARYPRIORITYSTACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_KEYERPRIMARYPRIORITYSTACK.
        /// </summary>
        public static string KEYER_PRIORITY_KEYERPRIMARYPRIORITYSTACK {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_KEYERPRIMARYPRIORITYSTACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_KEYERSECONDARYPRIORITYSTACK.
        /// </summary>
        public static string KEYER_PRIORITY_KEYERSECONDARYPRIORITYSTACK {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_KEYERSECONDARYPRIORITYSTACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_MOVEDOWN.
        /// </summary>
        public static string KEYER_PRIORITY_MOVEDOWN {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_MOVEDOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_MOVEUP.
        /// </summary>
        public static string KEYER_PRIORITY_MOVEUP {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_MOVEUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_NAME.
        /// </summary>
        public static string KEYER_PRIORITY_NAME {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_NEXT.
        /// </summary>
        public static string KEYER_PRIORITY_NEXT {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_NEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_P1.
        /// </summary>
        public static string KEYER_PRIORITY_P1 {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_P1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_P2.
        /// </summary>
        public static string KEYER_PRIORITY_P2 {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_P2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_P3.
        /// </summary>
        public static string KEYER_PRIORITY_P3 {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_P3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_P4.
        /// </summary>
        public static string KEYER_PRIORITY_P4 {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_P4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_P5.
        /// </summary>
        public static string KEYER_PRIORITY_P5 {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_P5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_P6.
        /// </summary>
        public static string KEYER_PRIORITY_P6 {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_P6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KEYER_PRIORITY_TOP.
        /// </summary>
        public static string KEYER_PRIORITY_TOP {
            get {
                return ResourceManager.GetString("KEYER_PRIORITY_TOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BririlorSplash {
            get {
                object obj = ResourceManager.GetObject("BririlorSplash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap KSP_Splash {
            get {
                object obj = ResourceManager.GetObject("KSP_Splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOAD.
        /// </summary>
        public static string LOAD {
            get {
                return ResourceManager.GetString("LOAD", resourceCulture);
            }
        }
        
        public static string LOAD_CACHE_COMPLETED_ERROR {
            get {
                return ResourceManager.GetString("LOAD_CACHE_COMPLETED_ERROR", resourceCulture);
            }
        }
        
        public static string LOAD_CACHE_COMPLETED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("LOAD_CACHE_COMPLETED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOAD_GRANULARITY.
        /// </summary>
        public static string LOAD_GRANULARITY {
            get {
                return ResourceManager.GetString("LOAD_GRANULARITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOGICAL_RESOURCES.
        /// </summary>
        public static string LOGICAL_RESOURCES {
            get {
                return ResourceManager.GetString("LOGICAL_RESOURCES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_ATTACHENABLE.
        /// </summary>
        public static string MACRO_MACROATTACH_ATTACHENABLE {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_ATTACHENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_BANK.
        /// </summary>
        public static string MACRO_MACROATTACH_BANK {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_BANK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_BUTTON.
        /// </summary>
        public static string MACRO_MACROATTACH_BUTTON {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_BUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_COMMENT.
        /// </summary>
        public static string MACRO_MACROATTACH_COMMENT {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_MACROCONTROL.
        /// </summary>
        public static string MACRO_MACROATTACH_MACROCONTROL {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_MACROCONTROL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_MISCAUX.
        /// </summary>
        public static string MACRO_MACROATTACH_MISCAUX {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_MISCAUX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_NAME.
        /// </summary>
        public static string MACRO_MACROATTACH_NAME {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_PAGE.
        /// </summary>
        public static string MACRO_MACROATTACH_PAGE {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_PAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_POSTATTACH.
        /// </summary>
        public static string MACRO_MACROATTACH_POSTATTACH {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_POSTATTACH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_PREATTACH.
        /// </summary>
        public static string MACRO_MACROATTACH_PREATTACH {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_PREATTACH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_REGISTER.
        /// </summary>
        public static string MACRO_MACROATTACH_REGISTER {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_REGISTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_REMOVEALLATTACHMENTS.
        /// </summary>
        public static string MACRO_MACROATTACH_REMOVEALLATTACHMENTS {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_REMOVEALLATTACHMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_REMOVEALLMACROS.
        /// </summary>
        public static string MACRO_MACROATTACH_REMOVEALLMACROS {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_REMOVEALLMACROS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_REPLACEATTACH.
        /// </summary>
        public static string MACRO_MACROATTACH_REPLACEATTACH {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_REPLACEATTACH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_SCROLLBUTTONLIST.
        /// </summary>
        public static string MACRO_MACROATTACH_SCROLLBUTTONLIST {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_SCROLLBUTTONLIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_SHOWATTACH.
        /// </summary>
        public static string MACRO_MACROATTACH_SHOWATTACH {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_SHOWATTACH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_STRIPE1.
        /// </summary>
        public static string MACRO_MACROATTACH_STRIPE1 {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_STRIPE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_STRIPE2.
        /// </summary>
        public static string MACRO_MACROATTACH_STRIPE2 {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_STRIPE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_STRIPE3.
        /// </summary>
        public static string MACRO_MACROATTACH_STRIPE3 {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_STRIPE3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROATTACH_STRIPE4.
        /// </summary>
        public static string MACRO_MACROATTACH_STRIPE4 {
            get {
                return ResourceManager.GetString("MACRO_MACROATTACH_STRIPE4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_APPEND.
        /// </summary>
        public static string MACRO_MACROCATALOG_APPEND {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_APPEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_APPENDEXISTINGMACRO.
        /// </summary>
        public static string MACRO_MACROCATALOG_APPENDEXISTINGMACRO {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_APPENDEXISTINGMACRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_BANK.
        /// </summary>
        public static string MACRO_MACROCATALOG_BANK {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_BANK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_CANCEL.
        /// </summary>
        public static string MACRO_MACROCATALOG_CANCEL {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_COMMENT.
        /// </summary>
        public static string MACRO_MACROCATALOG_COMMENT {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_CONFIRMDELETEMSG.
        /// </summary>
        public static string MACRO_MACROCATALOG_CONFIRMDELETEMSG {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_CONFIRMDELETEMSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_DELETEMACRO.
        /// </summary>
        public static string MACRO_MACROCATALOG_DELETEMACRO {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_DELETEMACRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_DOAPPEND.
        /// </summary>
        public static string MACRO_MACROCATALOG_DOAPPEND {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_DOAPPEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_ENABLE.
        /// </summary>
        public static string MACRO_MACROCATALOG_ENABLE {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_ENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_ENTERMACROEDITOR.
        /// </summary>
        public static string MACRO_MACROCATALOG_ENTERMACROEDITOR {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_ENTERMACROEDITOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_ENTEROLEDNAME.
        /// </summary>
        public static string MACRO_MACROCATALOG_ENTEROLEDNAME {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_ENTEROLEDNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_ENTERPANELNAME.
        /// </summary>
        public static string MACRO_MACROCATALOG_ENTERPANELNAME {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_ENTERPANELNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_ENTERREGISTERCOMMENT.
        /// </summary>
        public static string MACRO_MACROCATALOG_ENTERREGISTERCOMMENT {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_ENTERREGISTERCOMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_ENTERREGISTERNAME.
        /// </summary>
        public static string MACRO_MACROCATALOG_ENTERREGISTERNAME {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_ENTERREGISTERNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_FIELDS.
        /// </summary>
        public static string MACRO_MACROCATALOG_FIELDS {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_FIELDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_INSERTDELAY.
        /// </summary>
        public static string MACRO_MACROCATALOG_INSERTDELAY {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_INSERTDELAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_INSERTFIELDMSG.
        /// </summary>
        public static string MACRO_MACROCATALOG_INSERTFIELDMSG {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_INSERTFIELDMSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_INSERTFRAMEMSG.
        /// </summary>
        public static string MACRO_MACROCATALOG_INSERTFRAMEMSG {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_INSERTFRAMEMSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_INSERTSECONDSMSG.
        /// </summary>
        public static string MACRO_MACROCATALOG_INSERTSECONDSMSG {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_INSERTSECONDSMSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_INVALIDREGISTER.
        /// </summary>
        public static string MACRO_MACROCATALOG_INVALIDREGISTER {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_INVALIDREGISTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_MACROCONTROL.
        /// </summary>
        public static string MACRO_MACROCATALOG_MACROCONTROL {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_MACROCONTROL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_MACROEDITCREATE.
        /// </summary>
        public static string MACRO_MACROCATALOG_MACROEDITCREATE {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_MACROEDITCREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_MACROINEMEM.
        /// </summary>
        public static string MACRO_MACROCATALOG_MACROINEMEM {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_MACROINEMEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_MACRONO.
        /// </summary>
        public static string MACRO_MACROCATALOG_MACRONO {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_MACRONO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_NAME.
        /// </summary>
        public static string MACRO_MACROCATALOG_NAME {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_OLEDNAME.
        /// </summary>
        public static string MACRO_MACROCATALOG_OLEDNAME {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_OLEDNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_PAGE.
        /// </summary>
        public static string MACRO_MACROCATALOG_PAGE {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_PAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_PANELNAME.
        /// </summary>
        public static string MACRO_MACROCATALOG_PANELNAME {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_PANELNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_RECORD.
        /// </summary>
        public static string MACRO_MACROCATALOG_RECORD {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_RECORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_REGISTER.
        /// </summary>
        public static string MACRO_MACROCATALOG_REGISTER {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_REGISTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_REGISTERISEMPTY.
        /// </summary>
        public static string MACRO_MACROCATALOG_REGISTERISEMPTY {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_REGISTERISEMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_SECONDS.
        /// </summary>
        public static string MACRO_MACROCATALOG_SECONDS {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_SECONDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCATALOG_SELECT.
        /// </summary>
        public static string MACRO_MACROCATALOG_SELECT {
            get {
                return ResourceManager.GetString("MACRO_MACROCATALOG_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCOPYSWAP_BANK.
        /// </summary>
        public static string MACRO_MACROCOPYSWAP_BANK {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_BANK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCOPYSWAP_COMMENT.
        /// </summary>
        public static string MACRO_MACROCOPYSWAP_COMMENT {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MACRO_MACROCOPYSWAP_COPY.
        /// </summary>
        public static string MACRO_MACROCOPYSWAP_COPY {
            get {
                return ResourceManager.GetString("MACRO_MACROCOPYSWAP_COPY", resourceCulture);
            }
        }
    }
}
