namespace MMS_Master.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources
    {

        public static string ENGSETUP_NODESETTING_ENABLE {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ENABLE", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_ENDPORT {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ENDPORT", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_ENTEREMPTYFIELDTODELETEIP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ENTEREMPTYFIELDTODELETEIP", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_ENTEREMPTYFIELDTODELETENODE {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ENTEREMPTYFIELDTODELETENODE", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_ENTERENDPORTNUMBER {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ENTERENDPORTNUMBER", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_ENTERSTARTPORTNUMBER {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ENTERSTARTPORTNUMBER", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_FRAMEIP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_FRAMEIP", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_FRAMEIPADDRESS {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_FRAMEIPADDRESS", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_FRAMENAME {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_FRAMENAME", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_FRAMESUITENODES {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_FRAMESUITENODES", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_IMAGESERVERNODES {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_IMAGESERVERNODES", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_IMAGESTOREIP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_IMAGESTOREIP", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_IMAGESTOREIPADDRESS {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_IMAGESTOREIPADDRESS", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_IMAGESTORENAME {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_IMAGESTORENAME", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_IMAGESTORENODES {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_IMAGESTORENODES", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_IPADDRESS {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_IPADDRESS", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_IPADDRESS_ {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_IPADDRESS-", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_IPADDRESS_DUPLICATE0 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_IPADDRESS_DUPLICATE0", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_IPADDRESS_DUPLICATE0_DUPLICATE1 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_IPADDRESS_DUPLICATE0_DUPLICATE1", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_IPSHARE {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_IPSHARE", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_ISCONNECTED {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ISCONNECTED", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_ISINPUT {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ISINPUT", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_ISOUTPUT {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_ISOUTPUT", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_KACHEBACKSETUP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_KACHEBACKSETUP", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_LDKCONNECTGATEWAYIP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_LDKCONNECTGATEWAYIP", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_LIMITTO8CHAR {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_LIMITTO8CHAR", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_LOCK {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_LOCK", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_LOGICALAUXBUSES {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_LOGICALAUXBUSES", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_MODIPCONFIG {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_MODIPCONFIG", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_MODIPDEFAULTIP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_MODIPDEFAULTIP", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_MODIPDEFAULTPORT {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_MODIPDEFAULTPORT", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_MODIPUSELOCAL {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_MODIPUSELOCAL", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_MULTI1 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_MULTI1", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_MULTIDELEGATION {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_MULTIDELEGATION", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_MULTISELECT {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_MULTISELECT", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_NAME {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_NAME", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_NODE {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_NODE", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_NODENAME {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_NODENAME", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_NODENAME_DUPLICATE0 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_NODENAME_DUPLICATE0", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_NONE {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_NONE", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_NONE_DUPLICATE0 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_NONE_DUPLICATE0", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_NOTCONNECTED {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_NOTCONNECTED", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PANELDELEGATION {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PANELDELEGATION", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PANELNAME {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PANELNAME", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PASSWORD {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PASSWORD", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PCUCONFIG {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PCUCONFIG", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PLAYER {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PLAYER", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PORT1 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PORT1", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PORT2 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PORT2", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PORT3 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PORT3", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PORT4 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PORT4", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PORT5 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PORT5", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PORT6 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PORT6", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PORT7 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PORT7", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PORT8 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PORT8", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PRIME {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PRIME", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_PRIMEIP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_PRIMEIP", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_RECORDER {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_RECORDER", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_REMOTEAUXBUTTONMAP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_REMOTEAUXBUTTONMAP", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_REMOTEAUXIPNETWORK {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_REMOTEAUXIPNETWORK", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_REMOTEAUXLOGICALMAP {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_REMOTEAUXLOGICALMAP", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_RESTORESUMMARY {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_RESTORESUMMARY", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_SHIFT {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_SHIFT", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_SINGLE {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_SINGLE", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_SINGLE1 {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_SINGLE1", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_STARTPORT {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_STARTPORT", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_STATUS {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_STATUS", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_SUITE {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_SUITE", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_SUITE1NAME {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_SUITE1NAME", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_SUITE2NAME {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_SUITE2NAME", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_SUITESURFACE {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_SUITESURFACE", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_SURFACEA {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_SURFACEA", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_SURFACEB {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_SURFACEB", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_UNSHIFT {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_UNSHIFT", resourceCulture);
            }
        }

        public static string ENGSETUP_NODESETTING_USERLOGIN {
            get {
                return ResourceManager.GetString("ENGSETUP_NODESETTING_USERLOGIN", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_4KLINK {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_4KLINK", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_A {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_A", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_AB {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_AB", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_ALLAUXOUTPUTS {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_ALLAUXOUTPUTS", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_ALLFIXEDOUTPUTS {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_ALLFIXEDOUTPUTS", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_ASPECTRATIO {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_ASPECTRATIO", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_AUX {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_AUX", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_AUXBUSPAIR {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_AUXBUSPAIR", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_B {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_B", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_BOTTOM {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_BOTTOM", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_BRIGHT {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_BRIGHT", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_BRIGHTNESS {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_BRIGHTNESS", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_CLIPSTORE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_CLIPSTORE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_CROP {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_CROP", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_CROPENABLE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_CROPENABLE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_CS1 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_CS1", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_CS2 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_CS2", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_CS3 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_CS3", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_CS4 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_CS4", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_ENABLE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_ENABLE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_FIELDRATE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_FIELDRATE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_FIXED {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_FIXED", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_FIXEDOUTSRC {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_FIXEDOUTSRC", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_HCENTERCUT {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_HCENTERCUT", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_HORIZ {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_HORIZ", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_HOROFFSET {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_HOROFFSET", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_HUE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_HUE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_I1080 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_I1080", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_ISD {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_ISD", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LEFT {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LEFT", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LETTERBOX {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LETTERBOX", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINERATE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINERATE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINK {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINK", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINK1 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINK1", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINK11 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINK11", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINK2 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINK2", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINK21 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINK21", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINK3 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINK3", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINK31 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINK31", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINK4 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINK4", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINK41 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINK41", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LINKNONE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LINKNONE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_LOGAUXBUSES {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_LOGAUXBUSES", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_MATTE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_MATTE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_MODULARIO {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_MODULARIO", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_OUTNAME {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_OUTNAME", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_OUTPUT {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_OUTPUT", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_OUTPUTBLANKING {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_OUTPUTBLANKING", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_OUTSETTINGS {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_OUTSETTINGS", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_OUTTYPE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_OUTTYPE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_P720 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_P720", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_PASSANCILLARYDATA {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_PASSANCILLARYDATA", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_PAYLOADID {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_PAYLOADID", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_PHYSICALOUT {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_PHYSICALOUT", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_PILLARBOX {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_PILLARBOX", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_REGEN {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_REGEN", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_REGENBLANKING {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_REGENBLANKING", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_RESOLUTION {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_RESOLUTION", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_RIGHT {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_RIGHT", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_ROUTERCONTROL {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_ROUTERCONTROL", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_S1 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_S1", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_S2 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_S2", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SAT {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SAT", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SATURATION {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SATURATION", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SCALE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SCALE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SETDEF {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SETDEF", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SETDEFCTRL {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SETDEFCTRL", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SETDEFOUTPUTCONCONTROL {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SETDEFOUTPUTCONCONTROL", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SETDEFSETTINGS {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SETDEFSETTINGS", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SETDEFTIMING {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SETDEFTIMING", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SUITE {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SUITE", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SUITE1 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SUITE1", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SUITE2 {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SUITE2", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SWITCHED_PVW {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SWITCHED_PVW", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SWITCHEDPVW {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SWITCHEDPVW", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_SYSVIDEOFORMAT {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_SYSVIDEOFORMAT", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_TM {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_TM", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_TOP {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_TOP", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_VCENTERCUT {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_VCENTERCUT", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_VERT {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_VERT", resourceCulture);
            }
        }

        public static string ENGSETUP_OUTPUTS_VERTOFFSET {
            get {
                return ResourceManager.GetString("ENGSETUP_OUTPUTS_VERTOFFSET", resourceCulture);
            }
        }

        public static string ENGSETUP_PORTSDEVICES_ADDR {
            get {
                return ResourceManager.GetString("ENGSETUP_PORTSDEVICES_ADDR", resourceCulture);
            }
        }
    }
}
