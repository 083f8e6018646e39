namespace MMS_Master.Properties {
    public partial class Resources {
        
        public static string EMEM_PATHCONTROL_SIZE {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SIZE", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SKEW {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SKEW", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SLINEAR {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SLINEAR", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SOURCE {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SOURCE", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SPINX {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SPINX", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SPINY {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SPINY", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SPINZ {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SPINZ", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SPLIT {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SPLIT", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SPLITS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SPLITS", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_TARGET {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_TARGET", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_TDPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_TDPM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_TENSION {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_TENSION", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_TRANSFORM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_TRANSFORM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_TRANSITION {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_TRANSITION", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_U1BUS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_U1BUS", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_U2BUS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_U2BUS", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_VIDEOPROC {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_VIDEOPROC", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_WASH {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_WASH", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_WIPE {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_WIPE", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_WIPE1 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_WIPE1", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_WIPE2 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_WIPE2", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_AUTORECALL {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_AUTORECALL", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_AUTORUN {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_AUTORUN", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_BANK {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_BANK", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_CH1 {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_CH1", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_CH2 {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_CH2", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_CH3 {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_CH3", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_CH4 {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_CH4", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_COMMENT {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_COMMENT", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_DELAY {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_DELAY", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_EDPMPRI {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_EDPMPRI", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_EDPMSEC {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_EDPMSEC", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_EFFDISS {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_EFFDISS", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_EFFECTDISS {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_EFFECTDISS", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_ENDSEQUENCE {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_ENDSEQUENCE", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_ENTERADELAY {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_ENTERADELAY", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_GOTOKEYFRAME {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_GOTOKEYFRAME", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_INDEPRUN {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_INDEPRUN", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_JOGDELEGATED {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_JOGDELEGATED", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_JOGEFFECT {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_JOGEFFECT", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_JOGENABLE {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_JOGENABLE", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_LEARN {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_LEARN", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_LEARNPARTIAL {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_LEARNPARTIAL", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_LEARNRECALL {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_LEARNRECALL", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_LEARNSEQUENCE {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_LEARNSEQUENCE", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_MASTER {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_MASTER", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_ME1PRI {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_ME1PRI", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_ME1SEC {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_ME1SEC", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_ME2PRI {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_ME2PRI", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_ME2SEC {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_ME2SEC", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_ME3PRI {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_ME3PRI", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_ME3SEC {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_ME3SEC", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_ME4PRI {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_ME4PRI", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_ME4SEC {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_ME4SEC", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_NAME {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_NAME", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_NAMES {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_NAMES", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_NEWSEQUENCE {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_NEWSEQUENCE", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_NEXTEMPTY {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_NEXTEMPTY", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_PAGE {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_PAGE", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_PART {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_PART", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_PAUSE {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_PAUSE", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_PGMPRI {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_PGMPRI", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_PGMSEC {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_PGMSEC", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_RECALL {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_RECALL", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_REGISTER {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_REGISTER", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_REGNO {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_REGNO", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_REVERSE {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_REVERSE", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_REWIND {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_REWIND", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_RUN {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_RUN", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_SELECTALL {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_SELECTALL", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_SELECTTIMELINE {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_SELECTTIMELINE", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_SEQ {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_SEQ", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_SEQUENCE {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_SEQUENCE", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_STOPNEXT {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_STOPNEXT", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_TIMELINESTARTTIME {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_TIMELINESTARTTIME", resourceCulture);
            }
        }
        
        public static string EMEM_RECALLRUN_UPDATELEVELS {
            get {
                return ResourceManager.GetString("EMEM_RECALLRUN_UPDATELEVELS", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_CLEAR {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_CLEAR", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_CLEARALL {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_CLEARALL", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_CLEARCURRENTREG {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_CLEARCURRENTREG", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_CLEARSEQUENCE {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_CLEARSEQUENCE", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_EMEMNUMINPUTCLEARALLMSG {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_EMEMNUMINPUTCLEARALLMSG", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_EMEMNUMINPUTCLEARALLSEQMSG {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_EMEMNUMINPUTCLEARALLSEQMSG", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_EMEMNUMINPUTCLEARSELECTEDREGSEQMSG {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_EMEMNUMINPUTCLEARSELECTEDREGSEQMSG", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_EMEMNUMINPUTGETMSG {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_EMEMNUMINPUTGETMSG", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_EMEMNUMINPUTPUTMSG {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_EMEMNUMINPUTPUTMSG", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_EMEMNUMINPUTSELECTREGMSG {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_EMEMNUMINPUTSELECTREGMSG", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_ENTEREMEMCOMMENT {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_ENTEREMEMCOMMENT", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_ENTEREMEMNAME {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_ENTEREMEMNAME", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_GET {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_GET", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_NEXT {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_NEXT", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_NEXTEMPTYREG {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_NEXTEMPTYREG", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_NO {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_NO", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_OPERATIONS {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_OPERATIONS", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_PERFORMINGTHEOPERATION {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_PERFORMINGTHEOPERATION", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_PUT {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_PUT", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_SELECTREGS {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_SELECTREGS", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_YES {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_YES", resourceCulture);
            }
        }
        
        public static string EMEM_REGOPS_ZEROTONINENINENINE {
            get {
                return ResourceManager.GetString("EMEM_REGOPS_ZEROTONINENINENINE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_AB {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_AB", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_AUX {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_AUX", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_BEGIN {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_BEGIN", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_BKGDGEN {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_BKGDGEN", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_BUSLINK {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_BUSLINK", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_CAMERASRC {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_CAMERASRC", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_CD {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_CD", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_CHANNELTE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_CHANNELTE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_CHANNELWIPE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_CHANNELWIPE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_CLEARWKBFR {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_CLEARWKBFR", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_CONSTDUR {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_CONSTDUR", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_COPY {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_COPY", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_CUES {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_CUES", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_CUT {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_CUT", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DELEGATEALLENABLED {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DELEGATEALLENABLED", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DELEGATEENABLED {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DELEGATEENABLED", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DELETE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DELETE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DEV {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DEV", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DPM {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DPM", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DPM2 {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DPM2", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DPMA2 {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DPMA2", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DPMB2 {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DPMB2", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DPMC2 {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DPMC2", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DPMD2 {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DPMD2", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DPMGLOBAL2 {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DPMGLOBAL2", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_DVE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_DVE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_EDITCURSOR {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_EDITCURSOR", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_EDPM {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_EDPM", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_EDPM_DUPLICATE0 {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_EDPM_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_EDPMPART {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_EDPMPART", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_EFFECTDURATION {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_EFFECTDURATION", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ENABLE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ENABLE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ENABLEALL {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ENABLEALL", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ENABLES {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ENABLES", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_END {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_END", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_FDUR {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_FDUR", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_GLOBAL {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_GLOBAL", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_GOTOKEYFRAME {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_GOTOKEYFRAME", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_GPI {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_GPI", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_IDPM {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_IDPM", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_IDPMA {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_IDPMA", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_IDPMB {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_IDPMB", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_IDPMC {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_IDPMC", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_IDPMD {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_IDPMD", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_INSERTAFTER {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_INSERTAFTER", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_INSERTBEFORE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_INSERTBEFORE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ISTORE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ISTORE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_JOGDELEGATED {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_JOGDELEGATED", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_JOGEFFECT {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_JOGEFFECT", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_KEYER {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_KEYER", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_KEYWIPES {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_KEYWIPES", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_KFDURATION {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_KFDURATION", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_LEVELENABLES {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_LEVELENABLES", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_MACROS {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_MACROS", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_MASTEREMEM {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_MASTEREMEM", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_MATCHDEF {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_MATCHDEF", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ME1EMEM {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ME1EMEM", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ME1PART {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ME1PART", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ME2EMEM {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ME2EMEM", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ME2PART {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ME2PART", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ME3EMEM {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ME3EMEM", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ME3PART {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ME3PART", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ME4EMEM {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ME4EMEM", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_ME4PART {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_ME4PART", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_MODALLABSOLUTE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_MODALLABSOLUTE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_MODALLRELATIVE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_MODALLRELATIVE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_MODIFYKF {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_MODIFYKF", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_NDUR {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_NDUR", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_NEXT {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_NEXT", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_NONE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_NONE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_P {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_P", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_PARTITION {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_PARTITION", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_PASTE {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_PASTE", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_PAUSEATKF {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_PAUSEATKF", resourceCulture);
            }
        }
        
        public static string EMEM_TIMELINE_PBUS {
            get {
                return ResourceManager.GetString("EMEM_TIMELINE_PBUS", resourceCulture);
            }
        }
    }
}
