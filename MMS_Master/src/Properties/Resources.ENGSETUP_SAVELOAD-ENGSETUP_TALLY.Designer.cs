namespace MMS_Master.Properties {
    public partial class Resources {
        
        public static string ENGSETUP_SAVELOAD_KACHEBACK {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_KACHEBACK", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_LOAD {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_LOAD", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_LOADGRANULARITY {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_LOADGRANULARITY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_MATCHDEFSETDEF {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_MATCHDEFSETDEF", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_MENUSETUP {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_MENUSETUP", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_MULTISELECT {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_MULTISELECT", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_NAVIGATION {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_NAVIGATION", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_NODEIPS {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_NODEIPS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_NODESETTINGS {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_NODESETTINGS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_OPENSELECTED {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_OPENSELECTED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_OUTPUTS {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_OUTPUTS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_PASTE {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_PASTE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_PORTSDEVICES {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_PORTSDEVICES", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_REMOTESTORAGE {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_REMOTESTORAGE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_RENAME {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_RENAME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_RESOURCEACQUIRE {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_RESOURCEACQUIRE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_ROUTER {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_ROUTER", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_SAVE {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_SAVE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_SELECTALL {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_SELECTALL", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_SOURCEDEFINE {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_SOURCEDEFINE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_SYSTEMSTORAGE {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_SYSTEMSTORAGE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_TALLY {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_TALLY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_TESTPATTERN {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_TESTPATTERN", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_TOP {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_TOP", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_TOPDIRECTORY {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_TOPDIRECTORY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_UPDIRECTORY {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_UPDIRECTORY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_UTILITIES {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_UTILITIES", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SAVELOAD_VIDEOSETTING {
            get {
                return ResourceManager.GetString("ENGSETUP_SAVELOAD_VIDEOSETTING", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_CAMERA {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_CAMERA", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_CAMERAERRORMSG {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_CAMERAERRORMSG", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_CAMERALIST {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_CAMERALIST", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_CAMERASOURCE {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_CAMERASOURCE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_CANCELBTN {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_CANCELBTN", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_CLIPHIGHKNOB {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_CLIPHIGHKNOB", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_CLIPLOWKNOB {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_CLIPLOWKNOB", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_DEVICE {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_DEVICE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_DEVICEERRORMSG {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_DEVICEERRORMSG", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_DIRECT {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_DIRECT", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ENGID {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ENGID", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ENGID1 {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ENGID1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ENGINEERINGID {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ENGINEERINGID", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ENGINEERINGNAME {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ENGINEERINGNAME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ENGNAME {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ENGNAME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ENGNAME1 {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ENGNAME1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_EXTDEV {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_EXTDEV", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_EXTDEVLIST {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_EXTDEVLIST", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_KEYIN {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_KEYIN", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_KEYIN1 {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_KEYIN1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_KEYINPUTKNOB {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_KEYINPUTKNOB", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_KEYMODE {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_KEYMODE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_LINEARKEY {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_LINEARKEY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_LOCK {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_LOCK", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_MATCHDEF {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_MATCHDEF", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_MATCHDEF1 {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_MATCHDEF1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_NOKEY {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_NOKEY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ROUTER {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ROUTER", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ROUTERDEST {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ROUTERDEST", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ROUTERDESTS {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ROUTERDESTS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ROUTERERRORMSG {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ROUTERERRORMSG", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_ROUTERSTATUS {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_ROUTERSTATUS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_SEARCHROUTERSOURCE {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_SEARCHROUTERSOURCE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_SETUNITYBTN {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_SETUNITYBTN", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_SHAPED {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_SHAPED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_SHAPED1 {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_SHAPED1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_SHAPEDVIDEO {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_SHAPEDVIDEO", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_SOURCELIST {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_SOURCELIST", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_SOURCETYPE {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_SOURCETYPE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_UNSHAPED {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_UNSHAPED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_UNSHAPED1 {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_UNSHAPED1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_VIDEOIN {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_VIDEOIN", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_VIDEOIN1 {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_VIDEOIN1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_SOURCEDEF_VIDEOINPUTKNOB {
            get {
                return ResourceManager.GetString("ENGSETUP_SOURCEDEF_VIDEOINPUTKNOB", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_CAPTUREDIAGNOSTIC {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_CAPTUREDIAGNOSTIC", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_CLOSEDOWNMENU {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_CLOSEDOWNMENU", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_CONTROLSURFACE {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_CONTROLSURFACE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_COPYRIGHT {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_COPYRIGHT", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_DATE {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_DATE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_DISK {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_DISK", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_FRAMENOTCONNECTED {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_FRAMENOTCONNECTED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_IMAGESTOREDISK {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_IMAGESTOREDISK", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_INVALIDSUITE {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_INVALIDSUITE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_IPADDRESS {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_IPADDRESS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_KARRERA {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_KARRERA", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_KAYENNE {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_KAYENNE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_KAYENNESUBTITLE {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_KAYENNESUBTITLE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_MEMORY {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_MEMORY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_MEMORYUSAGE {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_MEMORYUSAGE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_MENU {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_MENU", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_MENUVERSION {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_MENUVERSION", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_MINIMIZEMENU {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_MINIMIZEMENU", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_MINIMIZEMENU1 {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_MINIMIZEMENU1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_NODENAME {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_NODENAME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_NODETYPE {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_NODETYPE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_RESTARTEXITMENU {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_RESTARTEXITMENU", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_RESTARTEXITMENU1 {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_RESTARTEXITMENU1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_SWDIAGDATA {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_SWDIAGDATA", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_SWDIAGDATAINFO {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_SWDIAGDATAINFO", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_SWDIAGDATASAVEERROR {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_SWDIAGDATASAVEERROR", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_SWDIAGRESULTS {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_SWDIAGRESULTS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_SYSTEMDISK {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_SYSTEMDISK", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_SYSTEMMEMORY {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_SYSTEMMEMORY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_TM {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_TM", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_USAGE {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_USAGE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_VER {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_VER", resourceCulture);
            }
        }
        
        public static string ENGSETUP_STATUS_VERSION {
            get {
                return ResourceManager.GetString("ENGSETUP_STATUS_VERSION", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_A {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_A", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX1 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX10 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX10", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX11 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX11", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX12 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX12", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX13 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX13", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX14 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX14", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX15 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX15", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX16 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX16", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX17 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX17", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX18 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX18", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX19 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX19", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX2 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX2", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX20 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX20", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX21 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX21", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX22 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX22", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX23 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX23", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX24 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX24", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX25 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX25", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX26 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX26", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX27 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX27", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX28 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX28", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX29 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX29", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX3 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX3", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX30 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX30", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX31 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX31", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX32 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX32", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX33 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX33", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX34 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX34", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX35 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX35", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX36 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX36", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX37 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX37", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX38 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX38", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX39 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX39", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX4 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX4", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX40 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX40", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX41 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX41", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX42 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX42", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX43 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX43", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX44 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX44", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX45 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX45", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX46 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX46", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX5 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX5", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX6 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX6", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX7 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX7", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX8 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX8", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_AUX9 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_AUX9", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_B {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_B", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_BUS {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_BUS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_C {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_C", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_CALC {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_CALC", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_CALC1 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_CALC1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_CALC1NAME {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_CALC1NAME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_CALC2 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_CALC2", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_CALC2NAME {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_CALC2NAME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_CALC3 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_CALC3", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_CALC3NAME {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_CALC3NAME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_TALLY_CALC4 {
            get {
                return ResourceManager.GetString("ENGSETUP_TALLY_CALC4", resourceCulture);
            }
        }
    }
}
