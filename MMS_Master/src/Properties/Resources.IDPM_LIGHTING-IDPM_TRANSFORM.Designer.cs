namespace MMS_Master.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string IDPM_LIGHTING_INDEFLAREINTENSITY {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_INDEFLAREINTENSITY", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_INTENSITY {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_INTENSITY", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_LIGHT {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_LIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_LIGHT1 {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_LIGHT1", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_LIGHT2 {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_LIGHT2", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_LIGHT3 {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_LIGHT3", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_LIGHT4 {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_LIGHT4", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_LIGHTCOLOR {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_LIGHTCOLOR", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_LIGHTTYPE {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_LIGHTTYPE", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_OFF {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_OFF", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_PLANE {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_PLANE", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_POINT {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_POINT", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_POSITION {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_POSITION", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_RATIO {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_RATIO", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_ROTATION {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_ROTATION", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_SAT {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_SAT", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_SATURATION {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_SATURATION", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_SHADOW {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_SHADOW", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_SHADOWCOLOR {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_SHADOWCOLOR", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_SHADOWCTRL {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_SHADOWCTRL", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_SHADOWINTENSITY {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_SHADOWINTENSITY", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_SOFTNESS {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_SOFTNESS", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_X {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_X", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_XPOS {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_XPOS", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_XROT {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_XROT", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_Y {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_Y", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_YPOS {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_YPOS", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_YROT {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_YROT", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_Z {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_Z", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_ZPOS {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_ZPOS", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_ZROT {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_ZROT", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_APPEARANCE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_APPEARANCE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_BLUR {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_BLUR", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_BRIGHTNESS {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_BRIGHTNESS", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_DIRECTION {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_DIRECTION", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_ERASE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_ERASE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_ERASE_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_ERASE_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_FIRE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_FIRE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_FORCESTROBE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_FORCESTROBE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_FREEZE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_FREEZE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_HUE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_HUE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_HUESPEED {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_HUESPEED", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_KEYFRAME {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_KEYFRAME", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_KEYFRAMERESET {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_KEYFRAMERESET", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_LOOP {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_LOOP", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_LOOPCTRL {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_LOOPCTRL", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_MATTE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_MATTE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_MATTECOLOR {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_MATTECOLOR", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_MODE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_MODE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_MONTAGE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_MONTAGE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_MOTIONDECAY {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_MOTIONDECAY", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_NONE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_NONE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_OFF {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_OFF", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_ONTIME {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_ONTIME", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_OUTRECURSIVEMODE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_OUTRECURSIVEMODE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_OVER {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_OVER", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_PAINT {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_PAINT", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_PERIOD {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_PERIOD", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_PICDECAY {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_PICDECAY", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_PICTUREDECAY {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_PICTUREDECAY", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_PRESETS {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_PRESETS", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_RAIN {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_RAIN", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_RAINBOW {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_RAINBOW", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_RECURSIVE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_RECURSIVE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_SATURATION {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_SATURATION", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_SHOWPICTURE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_SHOWPICTURE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_SMOKE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_SMOKE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_SPEED {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_SPEED", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_STAR_DECAY {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_STAR_DECAY", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_STARDECAY {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_STARDECAY", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_STROBETYPE {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_STROBETYPE", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_TIME {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_TIME", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_TRAILS {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_TRAILS", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_UNDER {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_UNDER", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_WIND {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_WIND", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_WINDDIRECTION {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_WINDDIRECTION", resourceCulture);
            }
        }
        
        public static string IDPM_RECURSIVE_WINDSPEED {
            get {
                return ResourceManager.GetString("IDPM_RECURSIVE_WINDSPEED", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_ALL {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_ALL", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_ALLSEP {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_ALLSEP", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_BOTTOM {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_BOTTOM", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_DOUBLEIMAGE {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_DOUBLEIMAGE", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_HCENTER {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_HCENTER", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_HORCENTER {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_HORCENTER", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_HORSEP {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_HORSEP", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_HSEP {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_HSEP", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_LEFT {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_LEFT", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_MIRRORBOTTOM {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_MIRRORBOTTOM", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_MIRRORLEFT {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_MIRRORLEFT", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_MIRRORRIGHT {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_MIRRORRIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_MIRRORTOP {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_MIRRORTOP", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_RIGHT {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_RIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_SEPARATESIDES {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_SEPARATESIDES", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_SPLITS {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_SPLITS", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_SPLITSMIRRORS {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_SPLITSMIRRORS", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_SPLITSMIRRORSMODIFIERS {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_SPLITSMIRRORSMODIFIERS", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_SPLITSON {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_SPLITSON", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_TOP {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_TOP", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_VCENTER {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_VCENTER", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_VERTCENTER {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_VERTCENTER", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_VERTSEP {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_VERTSEP", resourceCulture);
            }
        }
        
        public static string IDPM_SPLITSMIRRORS_VSEP {
            get {
                return ResourceManager.GetString("IDPM_SPLITSMIRRORS_VSEP", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_ADJUSTPATH {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_ADJUSTPATH", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_ALL {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_ALL", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_ALLXFORMS {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_ALLXFORMS", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_ASPECT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_ASPECT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_ASPECTRATIO {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_ASPECTRATIO", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_ASPECTX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_ASPECTX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_ASPECTY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_ASPECTY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_BHREV {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_BHREV", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_BOT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_BOT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_BRIGHT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_BRIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_BVREV {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_BVREV", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CLEARSENABLES {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CLEARSENABLES", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_COLORBKGDON {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_COLORBKGDON", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROP {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROP", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPEDGE {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPEDGE", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPEDGEBOT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPEDGEBOT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPEDGELEFT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPEDGELEFT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPEDGERIGHT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPEDGERIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPEDGETOP {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPEDGETOP", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPON {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPON", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPSOFT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPSOFT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPSOFTBOT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPSOFTBOT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPSOFTLEFT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPSOFTLEFT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPSOFTRIGHT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPSOFTRIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_CROPSOFTTOP {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_CROPSOFTTOP", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_EASYCUBE {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_EASYCUBE", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_FHREV {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_FHREV", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_FVREV {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_FVREV", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_GLO {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_GLO", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_KEY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_KEY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_KEYOFF {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_KEYOFF", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_LEFT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_LEFT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_LOC {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_LOC", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_LOCAXIS {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_LOCAXIS", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_PERS {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_PERS", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_PERSRATIO {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_PERSRATIO", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_PERSX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_PERSX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_PERSY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_PERSY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_POSTXFORM {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_POSTXFORM", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_POSTXFORMX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_POSTXFORMX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_POSTXFORMY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_POSTXFORMY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_POSTXFORMZ {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_POSTXFORMZ", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_PRIGLO {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_PRIGLO", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_QUADRANT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_QUADRANT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_RATIO {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_RATIO", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_RATIOPERS {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_RATIOPERS", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_RESIZERASPECTRATIO {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_RESIZERASPECTRATIO", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_RESIZERASPECTX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_RESIZERASPECTX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_RESIZERASPECTY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_RESIZERASPECTY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_RESIZERX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_RESIZERX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_RESIZERY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_RESIZERY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_RESIZERZ {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_RESIZERZ", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_RIGHT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_RIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_ROT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_ROT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SECGLO {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SECGLO", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SIZE {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SIZE", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SKEW {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SKEW", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SKEWX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SKEWX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SKEWY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SKEWY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SPIN {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SPIN", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRC {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRC", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCLOCAXISX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCLOCAXISX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCLOCAXISY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCLOCAXISY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCLOCAXISZ {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCLOCAXISZ", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCLOCX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCLOCX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCLOCY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCLOCY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCLOCZ {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCLOCZ", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCROTX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCROTX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCROTY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCROTY", resourceCulture);
            }
        }
    }
}
