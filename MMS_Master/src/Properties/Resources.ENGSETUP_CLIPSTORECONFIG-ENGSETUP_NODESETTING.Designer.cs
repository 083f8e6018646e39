namespace MMS_Master.Properties {
    public partial class Resources {

        public static string ENGSETUP_CLIPSTORECONFIG_CLIPSTOREREPLAYSETUP {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CLIPSTOREREPLAYSETUP", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_CLIPSTORESOURCENUMBERS {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CLIPSTORESOURCENUMBERS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_CLIPSWILLBEEJECTED {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CLIPSWILLBEEJECTED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_COMPRESSIONFORMAT {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_COMPRESSIONFORMAT", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_CROP {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CROP", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_CS1 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CS1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_CS2 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CS2", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_CS3 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CS3", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_CS4 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CS4", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_CURRENTSWITCHERVIDEOSETTINGS {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CURRENTSWITCHERVIDEOSETTINGS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_DVCPROHD {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_DVCPROHD", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_FIELD {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_FIELD", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_FRAME {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_FRAME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_FRAMERATE {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_FRAMERATE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_HALFBAR {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_HALFBAR", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_I1080 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_I1080", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_I525ORI625 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_I525ORI625", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_INPUTASPECTRATIO {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_INPUTASPECTRATIO", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_INPUTLINERATE {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_INPUTLINERATE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_INVALIDCONFIGXML {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_INVALIDCONFIGXML", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_LINEOFFSET {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_LINEOFFSET", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_LINERATE {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_LINERATE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_LINES {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_LINES", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_LTC {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_LTC", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_NUMBER12 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_NUMBER12", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_NUMBER1234 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_NUMBER1234", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_OUTPUTLINERATE {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_OUTPUTLINERATE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_P1080 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_P1080", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_P720 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_P720", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_RATIO16_9 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_RATIO16_9", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_RATIO4_3 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_RATIO4_3", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_READFROMCLIPSTORE {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_READFROMCLIPSTORE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_READINGFROMCLIPSTORE {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_READINGFROMCLIPSTORE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_REFERENCELOCKED {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_REFERENCELOCKED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_REFERENCEPRESENT {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_REFERENCEPRESENT", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_SAMPLEOFFSET {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_SAMPLEOFFSET", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_SENDINGTOCLIPSTORE {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_SENDINGTOCLIPSTORE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_SENDTOCLIPSTORE {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_SENDTOCLIPSTORE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_STARTTIME {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_STARTTIME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_STILLMODE {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_STILLMODE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_STRETCH {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_STRETCH", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_TIMECODESOURCE {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_TIMECODESOURCE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_TIMEOFDAY {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_TIMEOFDAY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_TIMING {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_TIMING", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_USECS {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_USECS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_VITC {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_VITC", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_VITCLINE1 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_VITCLINE1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_CLIPSTORECONFIG_VITCLINE2 {
            get {
                return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_VITCLINE2", resourceCulture);
            }
        }
        
        public static string ENGSETUP_ENGLOGON_CANCEL {
            get {
                return ResourceManager.GetString("ENGSETUP_ENGLOGON_CANCEL", resourceCulture);
            }
        }
        
        public static string ENGSETUP_ENGLOGON_CHANGEIDENTITY {
            get {
                return ResourceManager.GetString("ENGSETUP_ENGLOGON_CHANGEIDENTITY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_ENGLOGON_ENGLOGIN {
            get {
                return ResourceManager.GetString("ENGSETUP_ENGLOGON_ENGLOGIN", resourceCulture);
            }
        }
        
        public static string ENGSETUP_ENGLOGON_ENGLOGINMSG {
            get {
                return ResourceManager.GetString("ENGSETUP_ENGLOGON_ENGLOGINMSG", resourceCulture);
            }
        }
        
        public static string ENGSETUP_ENGLOGON_ENGLOGINWARNING {
            get {
                return ResourceManager.GetString("ENGSETUP_ENGLOGON_ENGLOGINWARNING", resourceCulture);
            }
        }
        
        public static string ENGSETUP_ENGLOGON_ENTEREICPASSWORD {
            get {
                return ResourceManager.GetString("ENGSETUP_ENGLOGON_ENTEREICPASSWORD", resourceCulture);
            }
        }
        
        public static string ENGSETUP_ENGLOGON_IDENTITY {
            get {
                return ResourceManager.GetString("ENGSETUP_ENGLOGON_IDENTITY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_ENGLOGON_SUITELOGGEDIN {
            get {
                return ResourceManager.GetString("ENGSETUP_ENGLOGON_SUITELOGGEDIN", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_ALL {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_ALL", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_AUTHCODEFOR {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_AUTHCODEFOR", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_AUTHORIZATIONCODE {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_AUTHORIZATIONCODE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_BETASOFTWAREOK {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_BETASOFTWAREOK", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_CAMERAINTEGRATION {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_CAMERAINTEGRATION", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_CHROMAKEYERS {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_CHROMAKEYERS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_CLEAR {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_CLEAR", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_CSCHANNELS {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_CSCHANNELS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_DELETEPERMCODECONFIRMATIONMSG {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_DELETEPERMCODECONFIRMATIONMSG", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_DELETETEMPCODECONFIRMATIONMSG {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_DELETETEMPCODECONFIRMATIONMSG", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_DOUBLETAKE {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_DOUBLETAKE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_DUPLICATE {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_DUPLICATE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_EDPM {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_EDPM", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_ENABLED {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_ENABLED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_ENDDATE {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_ENDDATE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_ENTEREICPASSWORD {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_ENTEREICPASSWORD", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_ETHERNETTALLY {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_ETHERNETTALLY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_FLEXIKEY {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_FLEXIKEY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_HALFME {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_HALFME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_HD1080P {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_HD1080P", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_IDPMCHANNELS {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_IDPMCHANNELS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_IMAGESTORESIZE {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_IMAGESTORESIZE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_INSTALL {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_INSTALL", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_ISCACHESIZE {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_ISCACHESIZE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_ISCLIPS {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_ISCLIPS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_MAINTENANCECONTRACTISVALIDTHROUGH {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_MAINTENANCECONTRACTISVALIDTHROUGH", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_MATCHDEFINPUTPAIRS {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_MATCHDEFINPUTPAIRS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_ME50SALLOWED {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_ME50SALLOWED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_ME90SALLOWED {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_ME90SALLOWED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_MEVIEW {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_MEVIEW", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_MUVIEWER {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_MUVIEWER", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_NEW {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_NEW", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_NO {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_NO", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_NUMBEROFCLIPSTOREINPUTS {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_NUMBEROFCLIPSTOREINPUTS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_NUMBEROFFULLMESALLOWED {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_NUMBEROFFULLMESALLOWED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_OFF {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_OFF", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_OPTION {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_OPTION", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_OPTIONGROUP {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_OPTIONGROUP", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_PERM {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_PERM", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_PERMANENT {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_PERMANENT", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_PROMPTLOGINMSG {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_PROMPTLOGINMSG", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_REPLACE {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_REPLACE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_REPLACEPERMCODECONFIRMATIONMSG {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_REPLACEPERMCODECONFIRMATIONMSG", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_RESIZERS {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_RESIZERS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_RGBCOLORCORRECTION {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_RGBCOLORCORRECTION", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_SCALERS {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_SCALERS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_SETDEFOUTPUTPAIRS {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_SETDEFOUTPUTPAIRS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_SNMP {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_SNMP", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_SOFTPANEL {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_SOFTPANEL", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_STARTDATE {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_STARTDATE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_STARTDATE_DUPLICATE0 {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_STARTDATE_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_SYSTEMID {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_SYSTEMID", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_TEMP1 {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_TEMP1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_TEMP2 {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_TEMP2", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_TEMP3 {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_TEMP3", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_TEMP4 {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_TEMP4", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_TEMPORARY {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_TEMPORARY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_TOTALLICENSED {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_TOTALLICENSED", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_WITHNEWCODEMAINTENANCECONTRACTVALIDTHROUGH {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_WITHNEWCODEMAINTENANCECONTRACTVALIDTHROUGH", resourceCulture);
            }
        }
        
        public static string ENGSETUP_INSTALLOPTION_YES {
            get {
                return ResourceManager.GetString("ENGSETUP_INSTALLOPTION_YES", resourceCulture);
            }
        }
        
        public static string ENGSETUP_IS05 {
            get {
                return ResourceManager.GetString("ENGSETUP_IS05", resourceCulture);
            }
        }
        
        public static string ENGSETUP_IS05TAB {
            get {
                return ResourceManager.GetString("ENGSETUP_IS05TAB", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_ALT {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ALT", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_ALTIP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ALTIP", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_APPLYPCUCONFIG {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_APPLYPCUCONFIG", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_ASSOCIATEDPANELIP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ASSOCIATEDPANELIP", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_ASSOCIATEDPANELNAME {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ASSOCIATEDPANELNAME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_AUX {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_AUX", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_AUXNO {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_AUXNO", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_AUXPANELNAME {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_AUXPANELNAME", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_AUXPANELTYPE {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_AUXPANELTYPE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_BACKUPSUMMARY {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_BACKUPSUMMARY", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_BUTTON {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_BUTTON", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_CHANGESEFFECTRESTART {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_CHANGESEFFECTRESTART", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_CHOOSESUITE {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_CHOOSESUITE", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_CLIPSTOREIPADDRESS {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_CLIPSTOREIPADDRESS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_CONNECTINGTOALTIP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_CONNECTINGTOALTIP", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_CONNECTINGTOPRIMEIP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_CONNECTINGTOPRIMEIP", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_CONNECTIONSTATUS {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_CONNECTIONSTATUS", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_CONNECTTOPCU {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_CONNECTTOPCU", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_CONTROLPANELNODES {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_CONTROLPANELNODES", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_CONTROLSURFACES {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_CONTROLSURFACES", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_CYCLES {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_CYCLES", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_DELEGATIONBUTTON {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_DELEGATIONBUTTON", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_DELEGATIONBUTTON1 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_DELEGATIONBUTTON1", resourceCulture);
            }
        }
        
        public static string ENGSETUP_NODESETTING_DPOPMENUIPADDRESS {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_DPOPMENUIPADDRESS", resourceCulture);
            }
        }
    }
}
