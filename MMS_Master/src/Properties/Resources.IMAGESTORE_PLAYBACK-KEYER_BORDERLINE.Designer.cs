namespace MMS_Master.Properties {
    public partial class Resources {
        
        public static string IMAGESTORE_PLAYBACK_JOINCOMPRESSIONTYPEVIDEOFORMATDIFF {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_JOINCOMPRESSIONTYPEVIDEOFORMATDIFF", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_KEEP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_KEEP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_KEEPIMAGE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_KEEPIMAGE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_KEEPRESERVEDIMAGE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_KEEPRESERVEDIMAGE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_KEY {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_KEY", resourceCulture);
            }
        }

        public static string IMAGESTORE_PLAYBACK_KEY_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_KEY_DUPLICATE0", resourceCulture);
            }
        }

        public static string IMAGESTORE_PLAYBACK_KEYOFFSET {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_KEYOFFSET", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_KEYOFFSET1 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_KEYOFFSET1", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_KFTRIGS {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_KFTRIGS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LEFT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LEFT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LISTVIEW {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LISTVIEW", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LOAD {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LOAD", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LOADINGCLIPNAMETOCHANNEL {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LOADINGCLIPNAMETOCHANNEL", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LOADINGCLIPTOCHANNEL {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LOADINGCLIPTOCHANNEL", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LOADINGERROR {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LOADINGERROR", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LOADINGSCRATCHCLIPTOCHANNEL {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LOADINGSCRATCHCLIPTOCHANNEL", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LOOP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LOOP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LOOPDISABLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LOOPDISABLE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LOOPENABLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LOOPENABLE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LOOPFROMTO {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LOOPFROMTO", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_LOOPRECORDENABLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_LOOPRECORDENABLE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MAKECLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MAKECLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MAKESUBCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MAKESUBCLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MARK {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MARK", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MARKIN {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MARKIN", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MARKOUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MARKOUT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MARKOUTPOINT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MARKOUTPOINT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MARKSPLIT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MARKSPLIT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MARKSPLITPOINT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MARKSPLITPOINT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MARKTHUMBNAIL {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MARKTHUMBNAIL", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MARKTHUMBPOINT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MARKTHUMBPOINT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MARRY {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MARRY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MUTEAUDIOOUTPUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MUTEAUDIOOUTPUT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MUTEDISABLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MUTEDISABLE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_MUTEENABLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_MUTEENABLE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_NAMEFIRSTSUBCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_NAMEFIRSTSUBCLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_NAMESECONDSUBCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_NAMESECONDSUBCLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_NAMESUBCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_NAMESUBCLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_NEWCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_NEWCLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_NOCLIPSELECTEDERRMSG {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_NOCLIPSELECTEDERRMSG", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_NUMBEROFIMAGES {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_NUMBEROFIMAGES", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OFFSETAUDIO {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OFFSETAUDIO", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OFFSETKEY {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OFFSETKEY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OUTOFMARKRANGE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OUTOFMARKRANGE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OUTPUT1 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OUTPUT1", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OUTPUT12 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OUTPUT12", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OUTPUT2 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OUTPUT2", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OUTPUT3 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OUTPUT3", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OUTPUT34 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OUTPUT34", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OUTPUT4 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OUTPUT4", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OUTPUT5 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OUTPUT5", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OUTPUT56 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OUTPUT56", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_OUTPUT6 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_OUTPUT6", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_PLAYBACK {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_PLAYBACK", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_PLAYCONTROL {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_PLAYCONTROL", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_POSITION {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_POSITION", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_PRESET {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_PRESET", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_PRODUCTIONAPERTURE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_PRODUCTIONAPERTURE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_PROGRAM {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_PROGRAM", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_PROGRESSIVE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_PROGRESSIVE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RECORD {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RECORD", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RECORDDUR {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RECORDDUR", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RECORDELEMENTS {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RECORDELEMENTS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RECORDENABLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RECORDENABLE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RECORDERCANNOTLOADCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RECORDERCANNOTLOADCLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RECORDTIME {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RECORDTIME", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RECORDTIMEREMAINING {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RECORDTIMEREMAINING", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_REFRESH {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_REFRESH", resourceCulture);
            }
        }

        public static string IMAGESTORE_PLAYBACK_REMOVEALLAUDIOTRACKSFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_REMOVEALLAUDIOTRACKSFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_REMOVEKEYTRACKFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_REMOVEKEYTRACKFAILED", resourceCulture);
            }
        }

        public static string IMAGESTORE_PLAYBACK_RENAMEFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RENAMEFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RESERVESPACE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RESERVESPACE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RESERVESPACEINFO {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RESERVESPACEINFO", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RESETPOSITION {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RESETPOSITION", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_REWIND {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_REWIND", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_RIGHT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_RIGHT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_SAVE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_SAVE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_SCROLLIMAGELIST {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_SCROLLIMAGELIST", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_SEARCHCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_SEARCHCLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_SETCHANNELCOMPRESSIONFORMATFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_SETCHANNELCOMPRESSIONFORMATFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_SETCHANNELTODEFAULTFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_SETCHANNELTODEFAULTFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_SETCHANNELTOPLAYERFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_SETCHANNELTOPLAYERFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_SETCHANNELTORECORDERFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_SETCHANNELTORECORDERFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_SETOFFSETS {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_SETOFFSETS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_SHOWE_E {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_SHOWE-E", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_STARTATKF {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_STARTATKF", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_STILLS {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_STILLS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_STOP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_STOP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_STRIPECLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_STRIPECLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_STRIPECLIPCOMPLETED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_STRIPECLIPCOMPLETED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_STRIPECLIPFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_STRIPECLIPFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_STRIPPINGCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_STRIPPINGCLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_SUBCLIPCREATED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_SUBCLIPCREATED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_THUMBLOADFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_THUMBLOADFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_THUMBNAILVIEW {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_THUMBNAILVIEW", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_TIMECODE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_TIMECODE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_TOP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_TOP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_TRIMCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_TRIMCLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_TRIMCLIPISIRREVERSIBLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_TRIMCLIPISIRREVERSIBLE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_TRIMCLIPSUCCESSFULLY {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_TRIMCLIPSUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_TRIMFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_TRIMFAILED", resourceCulture);
            }
        }

        public static string IMAGESTORE_PLAYBACK_TRIMMINGCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_TRIMMINGCLIP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_TURNOFFEEMODEFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_TURNOFFEEMODEFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_TURNONEEMODEFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_TURNONEEMODEFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_USEAUDIOFROMVIDEO {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_USEAUDIOFROMVIDEO", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_USEKEYFROMVIDEO {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_USEKEYFROMVIDEO", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_VARPLAYSPEED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_VARPLAYSPEED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_VERTICALPOSITION {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_VERTICALPOSITION", resourceCulture);
            }
        }

        public static string IMAGESTORE_PLAYBACK_VIDEO {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_VIDEO", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_VIDEO_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_VIDEO_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_VIDEOKEYPAIR {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_VIDEOKEYPAIR", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_VKVV {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_VKVV", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_X {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_X", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_PLAYBACK_Y {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_Y", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_RESTORE_CONFIRMATION_LOAD {
            get {
                return ResourceManager.GetString("IMAGESTORE_RESTORE_CONFIRMATION_LOAD", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_RESTORE_CONFIRMATION_SAVE {
            get {
                return ResourceManager.GetString("IMAGESTORE_RESTORE_CONFIRMATION_SAVE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_STORES {
            get {
                return ResourceManager.GetString("IMAGESTORE_STORES", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_TITLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_TITLE", resourceCulture);
            }
        }
        
        public static string IMPORT {
            get {
                return ResourceManager.GetString("IMPORT", resourceCulture);
            }
        }
        
        public static string INFO {
            get {
                return ResourceManager.GetString("INFO", resourceCulture);
            }
        }
        
        public static string INTERPOLATION {
            get {
                return ResourceManager.GetString("INTERPOLATION", resourceCulture);
            }
        }
        
        public static string INTERPOLATION_VIDEO_KEY {
            get {
                return ResourceManager.GetString("INTERPOLATION_VIDEO_KEY", resourceCulture);
            }
        }
        
        public static string INVALID {
            get {
                return ResourceManager.GetString("INVALID", resourceCulture);
            }
        }
        
        public static string IP_CONFI {
            get {
                return ResourceManager.GetString("IP_CONFI", resourceCulture);
            }
        }
        
        public static string IP_CONFIG {
            get {
                return ResourceManager.GetString("IP_CONFIG", resourceCulture);
            }
        }
        
        public static string IP_IO {
            get {
                return ResourceManager.GetString("IP_IO", resourceCulture);
            }
        }
        
        public static string IP_MODE_4K_TICO {
            get {
                return ResourceManager.GetString("IP_MODE_4K_TICO", resourceCulture);
            }
        }
        
        public static string IP_MODE_AUTO_DETECT {
            get {
                return ResourceManager.GetString("IP_MODE_AUTO_DETECT", resourceCulture);
            }
        }
        
        public static string IP_MODE_RFC_4175 {
            get {
                return ResourceManager.GetString("IP_MODE_RFC_4175", resourceCulture);
            }
        }
        
        public static string IP_MODE_ST_20226 {
            get {
                return ResourceManager.GetString("IP_MODE_ST_20226", resourceCulture);
            }
        }
        
        public static string IS_AUTO_RESTORE_STOP_LOAD {
            get {
                return ResourceManager.GetString("IS_AUTO_RESTORE_STOP_LOAD", resourceCulture);
            }
        }
        
        public static string IS_AUTO_RESTORE_STOP_SAVE {
            get {
                return ResourceManager.GetString("IS_AUTO_RESTORE_STOP_SAVE", resourceCulture);
            }
        }
        
        public static string IS_INPUT {
            get {
                return ResourceManager.GetString("IS_INPUT", resourceCulture);
            }
        }
        
        public static string KARRERA {
            get {
                return ResourceManager.GetString("KARRERA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap KarreraSplash {
            get {
                object obj = ResourceManager.GetObject("KarreraSplash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string KAYENNE {
            get {
                return ResourceManager.GetString("KAYENNE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap KayenneSplash {
            get {
                object obj = ResourceManager.GetObject("KayenneSplash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string KEY_THRESHOLD {
            get {
                return ResourceManager.GetString("KEY_THRESHOLD", resourceCulture);
            }
        }

        public static string KEYER_BORDERLINE_ASPECT {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_ASPECT", resourceCulture);
            }
        }

        public static string KEYER_BORDERLINE_BIAS {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_BIAS", resourceCulture);
            }
        }

        public static string KEYER_BORDERLINE_BOT {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_BOT", resourceCulture);
            }
        }

        public static string KEYER_BORDERLINE_BOTTOM {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_BOTTOM", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_BRIGHT {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_BRIGHT", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_CLEARANDENABLES {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_CLEARANDENABLES", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_CONT {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_CONT", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_CONTINUITY {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_CONTINUITY", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_CROPEDGE {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_CROPEDGE", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_CROPFOLLOWIMAGE {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_CROPFOLLOWIMAGE", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_CROPSOFTNESS {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_CROPSOFTNESS", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_CURVE {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_CURVE", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_GLOW {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOW", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_GLOWASPECT {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOWASPECT", resourceCulture);
            }
        }
        
        public static string KEYER_BORDERLINE_GLOWBRIGHTNESS {
            get {
                return ResourceManager.GetString("KEYER_BORDERLINE_GLOWBRIGHTNESS", resourceCulture);
            }
        }
    }
}
