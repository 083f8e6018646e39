#pragma warning disable 1591

namespace MMS_Master.Properties {
    
    
    public partial class Resources {
        
        public static string IDPM_CORNERPIN_CROPSOFTSCAN {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_CROPSOFTSCAN", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_EDGE {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_EDGE", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_EDGEALL {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_EDGEALL", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_EDGEBOTTOM {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_EDGEBOTTOM", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_EDGELEFT {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_EDGELEFT", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_EDGEPININGON {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_EDGEPININGON", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_EDGEPINNINGENABLES {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_EDGEPINNINGENABLES", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_EDGERIGHT {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_EDGERIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_EDGETOP {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_EDGETOP", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_LEFT {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_LEFT", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_OPACITY {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_OPACITY", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_PAN {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_PAN", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_RIGHT {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_RIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_SCAN {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_SCAN", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_TOP {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_TOP", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_TOPLEFT {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_TOPLEFT", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_TOPRIGHT {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_TOPRIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_VIEWTHRU {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_VIEWTHRU", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_VIEWTHRUENABLE {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_VIEWTHRUENABLE", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_VIEWTHRUOPACITY {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_VIEWTHRUOPACITY", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_X {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_X", resourceCulture);
            }
        }
        
        public static string IDPM_CORNERPIN_Y {
            get {
                return ResourceManager.GetString("IDPM_CORNERPIN_Y", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_ASPECT {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_ASPECT", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_BRIGHT {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_BRIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_BRIGHTNESS {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_BRIGHTNESS", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_DEFOCUS {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_DEFOCUS", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_DEFOCUSNAMNEG {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_DEFOCUSNAMNEG", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_DEFOCUSNAMPOS {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_DEFOCUSNAMPOS", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_DEFOCUSOFF {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_DEFOCUSOFF", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_HUE {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_HUE", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_NAMMATTE {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_NAMMATTE", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_NAMMATTEON {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_NAMMATTEON", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_NAMRATIO {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_NAMRATIO", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_SAT {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_SAT", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_SATURATION {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_SATURATION", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_VIDEOASPECT {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_VIDEOASPECT", resourceCulture);
            }
        }
        
        public static string IDPM_DEFOCUS_VIDEODEFOCUS {
            get {
                return ResourceManager.GetString("IDPM_DEFOCUS_VIDEODEFOCUS", resourceCulture);
            }
        }
        
        public static string IDPM_EDPM_CHANNELS {
            get {
                return ResourceManager.GetString("IDPM_EDPM_CHANNELS", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_ADAPT {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_ADAPT", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_BLUR {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_BLUR", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_CYCLETIME {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_CYCLETIME", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_FIELD {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_FIELD", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_FRAME {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_FRAME", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_FREEZEPERCENT {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_FREEZEPERCENT", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_INPUTFREEZE {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_INPUTFREEZE", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_INTERPOLATION {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_INTERPOLATION", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_KEY {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_KEY", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_KTHRESHOLD {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_KTHRESHOLD", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_PERCENTOFCYCLEFROZEN {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_PERCENTOFCYCLEFROZEN", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_STROBE {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_STROBE", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_STROBEON {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_STROBEON", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_THRESHOLD {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_THRESHOLD", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_VIDEO {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_VIDEO", resourceCulture);
            }
        }
        
        public static string IDPM_FILMLOOK_VTHRESHOLD {
            get {
                return ResourceManager.GetString("IDPM_FILMLOOK_VTHRESHOLD", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_AMP {
            get {
                return ResourceManager.GetString("IDPM_KURL_AMP", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_AMPLITUDE {
            get {
                return ResourceManager.GetString("IDPM_KURL_AMPLITUDE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_ANGLE {
            get {
                return ResourceManager.GetString("IDPM_KURL_ANGLE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_ANGLE_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IDPM_KURL_ANGLE_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_ASPECT {
            get {
                return ResourceManager.GetString("IDPM_KURL_ASPECT", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_ASPECT_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IDPM_KURL_ASPECT_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_BACKCOLOR {
            get {
                return ResourceManager.GetString("IDPM_KURL_BACKCOLOR", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_BACKISMATTE {
            get {
                return ResourceManager.GetString("IDPM_KURL_BACKISMATTE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_BASE {
            get {
                return ResourceManager.GetString("IDPM_KURL_BASE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_BASEOPACITY {
            get {
                return ResourceManager.GetString("IDPM_KURL_BASEOPACITY", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_BRIGHT {
            get {
                return ResourceManager.GetString("IDPM_KURL_BRIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_BRIGHTNESS {
            get {
                return ResourceManager.GetString("IDPM_KURL_BRIGHTNESS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_CIRCLE {
            get {
                return ResourceManager.GetString("IDPM_KURL_CIRCLE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_CYCLELIMIT {
            get {
                return ResourceManager.GetString("IDPM_KURL_CYCLELIMIT", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_CYCLES {
            get {
                return ResourceManager.GetString("IDPM_KURL_CYCLES", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_CYCLESPLUSONLY {
            get {
                return ResourceManager.GetString("IDPM_KURL_CYCLESPLUSONLY", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_FOLD {
            get {
                return ResourceManager.GetString("IDPM_KURL_FOLD", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_FOLDOPACITY {
            get {
                return ResourceManager.GetString("IDPM_KURL_FOLDOPACITY", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_FOLDOVER {
            get {
                return ResourceManager.GetString("IDPM_KURL_FOLDOVER", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_FOLDUNDER {
            get {
                return ResourceManager.GetString("IDPM_KURL_FOLDUNDER", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_FREQ {
            get {
                return ResourceManager.GetString("IDPM_KURL_FREQ", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_FREQUENCY {
            get {
                return ResourceManager.GetString("IDPM_KURL_FREQUENCY", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORAMP {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORAMP", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORAXIS {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORAXIS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORCYCLES {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORCYCLES", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORFREQ {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORFREQ", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORIZ {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORIZ", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORIZONTAL {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORIZONTAL", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORIZSPLIT {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORIZSPLIT", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORPHASE {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORPHASE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORPOS {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORPOS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORSPEED {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORSPEED", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HORWRAP {
            get {
                return ResourceManager.GetString("IDPM_KURL_HORWRAP", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HPOS {
            get {
                return ResourceManager.GetString("IDPM_KURL_HPOS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HUE {
            get {
                return ResourceManager.GetString("IDPM_KURL_HUE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HVANGLE {
            get {
                return ResourceManager.GetString("IDPM_KURL_HVANGLE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_HWRAP {
            get {
                return ResourceManager.GetString("IDPM_KURL_HWRAP", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_KURL {
            get {
                return ResourceManager.GetString("IDPM_KURL_KURL", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_KURLMODE {
            get {
                return ResourceManager.GetString("IDPM_KURL_KURLMODE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_KURLOFF {
            get {
                return ResourceManager.GetString("IDPM_KURL_KURLOFF", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_MODE {
            get {
                return ResourceManager.GetString("IDPM_KURL_MODE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_MODOFF {
            get {
                return ResourceManager.GetString("IDPM_KURL_MODOFF", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_MODPHASE {
            get {
                return ResourceManager.GetString("IDPM_KURL_MODPHASE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_MODSPEED {
            get {
                return ResourceManager.GetString("IDPM_KURL_MODSPEED", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_MODULATION {
            get {
                return ResourceManager.GetString("IDPM_KURL_MODULATION", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_MODULATIONMODE {
            get {
                return ResourceManager.GetString("IDPM_KURL_MODULATIONMODE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_MODULATIONPATTERN {
            get {
                return ResourceManager.GetString("IDPM_KURL_MODULATIONPATTERN", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_NOOFSLITS {
            get {
                return ResourceManager.GetString("IDPM_KURL_NOOFSLITS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_OFF {
            get {
                return ResourceManager.GetString("IDPM_KURL_OFF", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_OFFSET {
            get {
                return ResourceManager.GetString("IDPM_KURL_OFFSET", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_PAGEFOLD {
            get {
                return ResourceManager.GetString("IDPM_KURL_PAGEFOLD", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_PAGEFOLDOPACITY {
            get {
                return ResourceManager.GetString("IDPM_KURL_PAGEFOLDOPACITY", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_PAGEROLL {
            get {
                return ResourceManager.GetString("IDPM_KURL_PAGEROLL", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_PAGETURN {
            get {
                return ResourceManager.GetString("IDPM_KURL_PAGETURN", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_PAGETURNROLL {
            get {
                return ResourceManager.GetString("IDPM_KURL_PAGETURNROLL", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_PATTERN {
            get {
                return ResourceManager.GetString("IDPM_KURL_PATTERN", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_PHASE {
            get {
                return ResourceManager.GetString("IDPM_KURL_PHASE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_PHASELOCK {
            get {
                return ResourceManager.GetString("IDPM_KURL_PHASELOCK", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_PLUS {
            get {
                return ResourceManager.GetString("IDPM_KURL_PLUS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_POS {
            get {
                return ResourceManager.GetString("IDPM_KURL_POS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_POSITIONASPECT {
            get {
                return ResourceManager.GetString("IDPM_KURL_POSITIONASPECT", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_POSMOD {
            get {
                return ResourceManager.GetString("IDPM_KURL_POSMOD", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_POSSIZEMOD {
            get {
                return ResourceManager.GetString("IDPM_KURL_POSSIZEMOD", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_POSWRAP {
            get {
                return ResourceManager.GetString("IDPM_KURL_POSWRAP", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_PULSE {
            get {
                return ResourceManager.GetString("IDPM_KURL_PULSE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_RADIUS {
            get {
                return ResourceManager.GetString("IDPM_KURL_RADIUS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_RAMP {
            get {
                return ResourceManager.GetString("IDPM_KURL_RAMP", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_RANDOM {
            get {
                return ResourceManager.GetString("IDPM_KURL_RANDOM", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_RIPPLE {
            get {
                return ResourceManager.GetString("IDPM_KURL_RIPPLE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_RIPPLEAMP {
            get {
                return ResourceManager.GetString("IDPM_KURL_RIPPLEAMP", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_RIPPLEFREQ {
            get {
                return ResourceManager.GetString("IDPM_KURL_RIPPLEFREQ", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_RIPPLEPATTERN {
            get {
                return ResourceManager.GetString("IDPM_KURL_RIPPLEPATTERN", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_RIPPLEPHASE {
            get {
                return ResourceManager.GetString("IDPM_KURL_RIPPLEPHASE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_RIPPLESPEED {
            get {
                return ResourceManager.GetString("IDPM_KURL_RIPPLESPEED", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SAT {
            get {
                return ResourceManager.GetString("IDPM_KURL_SAT", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SATURATION {
            get {
                return ResourceManager.GetString("IDPM_KURL_SATURATION", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SHOWBACK {
            get {
                return ResourceManager.GetString("IDPM_KURL_SHOWBACK", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SHOWBOTH {
            get {
                return ResourceManager.GetString("IDPM_KURL_SHOWBOTH", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SHOWFRONT {
            get {
                return ResourceManager.GetString("IDPM_KURL_SHOWFRONT", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SHOWSIDES {
            get {
                return ResourceManager.GetString("IDPM_KURL_SHOWSIDES", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SINE {
            get {
                return ResourceManager.GetString("IDPM_KURL_SINE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SIZE {
            get {
                return ResourceManager.GetString("IDPM_KURL_SIZE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SIZE_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IDPM_KURL_SIZE_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SIZEASPECT {
            get {
                return ResourceManager.GetString("IDPM_KURL_SIZEASPECT", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SIZEMOD {
            get {
                return ResourceManager.GetString("IDPM_KURL_SIZEMOD", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SIZEMODCENTER {
            get {
                return ResourceManager.GetString("IDPM_KURL_SIZEMODCENTER", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SLITS {
            get {
                return ResourceManager.GetString("IDPM_KURL_SLITS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SLITSCTRL {
            get {
                return ResourceManager.GetString("IDPM_KURL_SLITSCTRL", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SLITSPATTERN {
            get {
                return ResourceManager.GetString("IDPM_KURL_SLITSPATTERN", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SLITSPHASE {
            get {
                return ResourceManager.GetString("IDPM_KURL_SLITSPHASE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SPEED {
            get {
                return ResourceManager.GetString("IDPM_KURL_SPEED", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SPHERE {
            get {
                return ResourceManager.GetString("IDPM_KURL_SPHERE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SPHEREASPECT {
            get {
                return ResourceManager.GetString("IDPM_KURL_SPHEREASPECT", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SPHERESIZE {
            get {
                return ResourceManager.GetString("IDPM_KURL_SPHERESIZE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SPLITAXISPOS {
            get {
                return ResourceManager.GetString("IDPM_KURL_SPLITAXISPOS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_SQUARE {
            get {
                return ResourceManager.GetString("IDPM_KURL_SQUARE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_TRACK {
            get {
                return ResourceManager.GetString("IDPM_KURL_TRACK", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_TRACKHORIZ {
            get {
                return ResourceManager.GetString("IDPM_KURL_TRACKHORIZ", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_TRAP {
            get {
                return ResourceManager.GetString("IDPM_KURL_TRAP", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_TRAPEZOID {
            get {
                return ResourceManager.GetString("IDPM_KURL_TRAPEZOID", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_TRI {
            get {
                return ResourceManager.GetString("IDPM_KURL_TRI", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_TRIANGLE {
            get {
                return ResourceManager.GetString("IDPM_KURL_TRIANGLE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VERTAMP {
            get {
                return ResourceManager.GetString("IDPM_KURL_VERTAMP", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VERTAXIS {
            get {
                return ResourceManager.GetString("IDPM_KURL_VERTAXIS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VERTCYCLES {
            get {
                return ResourceManager.GetString("IDPM_KURL_VERTCYCLES", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VERTFREQ {
            get {
                return ResourceManager.GetString("IDPM_KURL_VERTFREQ", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VERTICAL {
            get {
                return ResourceManager.GetString("IDPM_KURL_VERTICAL", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VERTPHASE {
            get {
                return ResourceManager.GetString("IDPM_KURL_VERTPHASE", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VERTPOS {
            get {
                return ResourceManager.GetString("IDPM_KURL_VERTPOS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VERTSPEED {
            get {
                return ResourceManager.GetString("IDPM_KURL_VERTSPEED", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VERTSPLIT {
            get {
                return ResourceManager.GetString("IDPM_KURL_VERTSPLIT", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VERTWRAP {
            get {
                return ResourceManager.GetString("IDPM_KURL_VERTWRAP", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VPOS {
            get {
                return ResourceManager.GetString("IDPM_KURL_VPOS", resourceCulture);
            }
        }
        
        public static string IDPM_KURL_VWRAP {
            get {
                return ResourceManager.GetString("IDPM_KURL_VWRAP", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_APPEARANCE {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_APPEARANCE", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_BAR {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_BAR", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_BRIGHT {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_BRIGHT", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_BRIGHTNESS {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_BRIGHTNESS", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_CTRL {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_CTRL", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_FLARE {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_FLARE", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_FLARE_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_FLARE_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_FLARE1 {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_FLARE1", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_FLARE2 {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_FLARE2", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_FLARE3 {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_FLARE3", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_FLARE4 {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_FLARE4", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_FLARECOLOR {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_FLARECOLOR", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_GLOSS {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_GLOSS", resourceCulture);
            }
        }
        
        public static string IDPM_LIGHTING_HUE {
            get {
                return ResourceManager.GetString("IDPM_LIGHTING_HUE", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
