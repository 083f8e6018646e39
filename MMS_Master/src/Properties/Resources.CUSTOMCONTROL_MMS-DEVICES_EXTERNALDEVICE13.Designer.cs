namespace MMS_Master.Properties {
    public partial class Resources {
        
        public static string CUSTOMCONTROL_MMS_DIALOG_BOX_YES {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMS_DIALOG_BOX_YES", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MMS_DIALOG_BOX_YESTOALL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMS_DIALOG_BOX_YESTOALL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MMSMIXPROFILE_CURSOR {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMSMIXPROFILE_CURSOR", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MMSMIXPROFILE_FINAL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMSMIXPROFILE_FINAL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MMSMIXPROFILE_INITIAL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMSMIXPROFILE_INITIAL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_MMSMIXPROFILE_TRANSPROGRESS {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_MMSMIXPROFILE_TRANSPROGRESS", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_BACK {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_BACK", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_BUTTON {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_BUTTON", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_CANCEL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_CANCEL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_CE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_CE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_COPY {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_COPY", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_DOT {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_DOT", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_EIGHT {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_EIGHT", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_ENTER {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_ENTER", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_FIVE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_FIVE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_FORWARD {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_FORWARD", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_FOUR {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_FOUR", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_NINE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_NINE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_ONE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_ONE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_PASTE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_PASTE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_PLUSORMINUS {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_PLUSORMINUS", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_SEVEN {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_SEVEN", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_SIX {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_SIX", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_THREE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_THREE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_TRIM {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_TRIM", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_TWO {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_TWO", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_UNDO {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_UNDO", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_NUM_INPUT_COMMON_ZERO {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_NUM_INPUT_COMMON_ZERO", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_PXELATOR_NOPIXELATION {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_PXELATOR_NOPIXELATION", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_RADIALGRAPH_CB {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_RADIALGRAPH_CB", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_RADIALGRAPH_CR {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_RADIALGRAPH_CR", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_STRIPENUMERICALINPUT_DROPFRAME {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_STRIPENUMERICALINPUT_DROPFRAME", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_SWR_KEYBOARD_INPUT_BEG {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_SWR_KEYBOARD_INPUT_BEG", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_SWR_KEYBOARD_INPUT_CAPSLOCK {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_SWR_KEYBOARD_INPUT_CAPSLOCK", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_SWR_KEYBOARD_INPUT_END {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_SWR_KEYBOARD_INPUT_END", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_SWR_KEYBOARD_INPUT_SHIFT {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_SWR_KEYBOARD_INPUT_SHIFT", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_SWR_KEYBOARD_INPUT_SPACE {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_SWR_KEYBOARD_INPUT_SPACE", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_SWR_KEYBOARD_INPUT_TAB {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_SWR_KEYBOARD_INPUT_TAB", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_TRANSFORMGRIDBTN_CROP {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_TRANSFORMGRIDBTN_CROP", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_TRANSFORMGRIDBTN_GLOBAL {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_TRANSFORMGRIDBTN_GLOBAL", resourceCulture);
            }
        }
        
        public static string CUSTOMCONTROL_TRANSFORMGRIDBTN_KEY {
            get {
                return ResourceManager.GetString("CUSTOMCONTROL_TRANSFORMGRIDBTN_KEY", resourceCulture);
            }
        }
        
        public static string DEFAULT_DPM {
            get {
                return ResourceManager.GetString("DEFAULT_DPM", resourceCulture);
            }
        }
        
        public static string DEVICES_CLIPSTORE {
            get {
                return ResourceManager.GetString("DEVICES_CLIPSTORE", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_AUTOSTART {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_AUTOSTART", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_CONTINUE {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_CONTINUE", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_CUETOBEGIN {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_CUETOBEGIN", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_CUETOMARK {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_CUETOMARK", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_DEVICENAME {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_DEVICENAME", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_EVENTLIST {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_EVENTLIST", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_FASTFWD {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_FASTFWD", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_GANGENABLE {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_GANGENABLE", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_GANGSTATUS {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_GANGSTATUS", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_JOGBACK {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_JOGBACK", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_JOGFWD {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_JOGFWD", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_LINKENABLE {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_LINKENABLE", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_LINKSTATUS {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_LINKSTATUS", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_LOOP {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_LOOP", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_MARK {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_MARK", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_MARKINPOINT {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_MARKINPOINT", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_OFFAIRADVANCE {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_OFFAIRADVANCE", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_PLAY {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_PLAY", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_PRESETCLIP {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_PRESETCLIP", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_PROGRAMCLIP {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_PROGRAMCLIP", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_RECORD {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_RECORD", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_RECORDENABLE {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_RECORDENABLE", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_RECORDSTARTTIME {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_RECORDSTARTTIME", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_RECORDTIME {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_RECORDTIME", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_REWIND {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_REWIND", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_STOP {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_STOP", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_SWAP {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_SWAP", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_TIMECODE {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_TIMECODE", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_TIMECODE_DUPLICATE0 {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_TIMECODE_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_TRANSFERSYMBOL {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_TRANSFERSYMBOL", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_VARIABLEPLAYSPEED {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_VARIABLEPLAYSPEED", resourceCulture);
            }
        }
        
        public static string DEVICES_CONTROL_VARPLAYSPEED {
            get {
                return ResourceManager.GetString("DEVICES_CONTROL_VARPLAYSPEED", resourceCulture);
            }
        }
        
        public static string DEVICES_CURRENT_SCENE {
            get {
                return ResourceManager.GetString("DEVICES_CURRENT_SCENE", resourceCulture);
            }
        }
        
        public static string DEVICES_CURRENTDEVICE {
            get {
                return ResourceManager.GetString("DEVICES_CURRENTDEVICE", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_DEVICEENABLESTITLE {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_DEVICEENABLESTITLE", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_DEVITEMFIELD3 {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_DEVITEMFIELD3", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_DISABLEALLOPTION {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_DISABLEALLOPTION", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_DISABLESELECTEDOPTION {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_DISABLESELECTEDOPTION", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_EDITORMAPSOURCES {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_EDITORMAPSOURCES", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_EDITORPANELTITLE {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_EDITORPANELTITLE", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_EDITORSTATUS {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_EDITORSTATUS", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_EDITORSWITCHERCONTROL {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_EDITORSWITCHERCONTROL", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_ENABLEALLOPTION {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_ENABLEALLOPTION", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_ENABLESELECTEDOPTION {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_ENABLESELECTEDOPTION", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_ENABLESPANELTITLE {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_ENABLESPANELTITLE", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_TCAUTO {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_TCAUTO", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_TCLTC {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_TCLTC", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_TCPANELTITLE {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_TCPANELTITLE", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_TCTAPETIME {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_TCTAPETIME", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_TCTIMER2NA {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_TCTIMER2NA", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICEENABLES_TCVITC {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEENABLES_TCVITC", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICES_DEVICEENABLES_EDITOR_DONEBUTTON {
            get {
                return ResourceManager.GetString("DEVICES_DEVICES_DEVICEENABLES_EDITOR_DONEBUTTON", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICES_DEVICEENABLES_EDITOR_MAP1TO1BUTTON {
            get {
                return ResourceManager.GetString("DEVICES_DEVICES_DEVICEENABLES_EDITOR_MAP1TO1BUTTON", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICES_DEVICEENABLES_EDITOR_MAPDEFAULTBUTTON {
            get {
                return ResourceManager.GetString("DEVICES_DEVICES_DEVICEENABLES_EDITOR_MAPDEFAULTBUTTON", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICES_DEVICEENABLES_EDITOR_NONEBUTTON {
            get {
                return ResourceManager.GetString("DEVICES_DEVICES_DEVICEENABLES_EDITOR_NONEBUTTON", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICES_DEVICEENABLES_EDITOR_SOURCEIDHEADER {
            get {
                return ResourceManager.GetString("DEVICES_DEVICES_DEVICEENABLES_EDITOR_SOURCEIDHEADER", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICES_DEVICEENABLES_EDITOR_SWITCHERSOURCEHEADER {
            get {
                return ResourceManager.GetString("DEVICES_DEVICES_DEVICEENABLES_EDITOR_SWITCHERSOURCEHEADER", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVICES_DEVICEENABLES_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("DEVICES_DEVICES_DEVICEENABLES_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVITEMFIELD1 {
            get {
                return ResourceManager.GetString("DEVICES_DEVITEMFIELD1", resourceCulture);
            }
        }
        
        public static string DEVICES_DEVITEMFIELD2 {
            get {
                return ResourceManager.GetString("DEVICES_DEVITEMFIELD2", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_AUTOLOAD {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_AUTOLOAD", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_AUTORUN {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_AUTORUN", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_CANCEL {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_CANCEL", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_CLIPBROWSER {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_CLIPBROWSER", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_COPY {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_COPY", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_CUETOBEGIN {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_CUETOBEGIN", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_CUETOMARK {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_CUETOMARK", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_CURRDEVICE {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_CURRDEVICE", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_CURRFOLDER {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_CURRFOLDER", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_CUT {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_CUT", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_DELETE {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_DELETE", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_DEVICENAME {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_DEVICENAME", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_DEVICEPICKER {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_DEVICEPICKER", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_EVENTLIST {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_EVENTLIST", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_FOLDERS {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_FOLDERS", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_GANGASSOCIATION {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_GANGASSOCIATION", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_INSERT {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_INSERT", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_INSERTAFTER {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_INSERTAFTER", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_INSERTBEFORE {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_INSERTBEFORE", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_LISTEDIT {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_LISTEDIT", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_LOADED {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_LOADED", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_LOADEVENT {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_LOADEVENT", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_LOADLIST {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_LOADLIST", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_LOGTIMESTAMP {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_LOGTIMESTAMP", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_MARK {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_MARK", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_MOVEDOWN {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_MOVEDOWN", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_MOVEUP {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_MOVEUP", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_NAME {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_NAME", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_NEXTEVENT {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_NEXTEVENT", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_OFFAIRADVANCE {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_OFFAIRADVANCE", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_PASTE {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_PASTE", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_PLAY {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_PLAY", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_PREVEVENT {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_PREVEVENT", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_REFRESH {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_REFRESH", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_REPLACE {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_REPLACE", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_RETTOCTRLMENU {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_RETTOCTRLMENU", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_SAVELIST {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_SAVELIST", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_SCENEBROWSER {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_SCENEBROWSER", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_STOP {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_STOP", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_TYPE {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_TYPE", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_UNDO {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_UNDO", resourceCulture);
            }
        }
        
        public static string DEVICES_EVENTLIST_UNLOADLIST {
            get {
                return ResourceManager.GetString("DEVICES_EVENTLIST_UNLOADLIST", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTDEVSHORTFORM {
            get {
                return ResourceManager.GetString("DEVICES_EXTDEVSHORTFORM", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE1 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE1", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE10 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE10", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE11 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE11", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE12 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE12", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE13 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE13", resourceCulture);
            }
        }
    }
}
