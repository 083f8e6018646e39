/*
 * Exposes read-only static string properties that each fetch one stored text entry by key through
 * the class's ResourceManager member, passing the shared resourceCulture field so that every
 * lookup follows whatever culture that field holds at the moment of reading. No property caches
 * its result or changes any state, so each read repeats the lookup from scratch. The entries fall
 * into groups by prefix: DEVICES_TIMELINEEVENTS_, DROPTABLABEL_, EDPM, EMEM_MESSAGE_ and
 * EMEM_PATHCONTROL_. In nearly every property the key text is the property name itself, except two
 * keys that keep a hyphen the property names replace with an underscore, and one label that
 * returns a fixed literal without any lookup.
 */
namespace MMS_Master.Properties {
    public partial class Resources {
        
        /// <summary>
        /// First of the DEVICES_TIMELINEEVENTS_ entries in this part. Like every property here it
        /// has only a getter, so callers can read the text but never assign it, and the value comes
        /// from the resource data rather than from anything the class stores. A caller that needs
        /// the same text many times pays for a fresh lookup on each read, because nothing is kept
        /// between calls.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_DEVITEMFIELD8 {
            get {
                // The string literal, not the property name, selects the entry: renaming the
                // property leaves the lookup unchanged, while editing the literal makes it read a
                // different entry or none. resourceCulture is read on every call, so if it is
                // switched to another culture between two reads of this property, the two reads
                // can return different texts for the same key.
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_DEVITEMFIELD8", resourceCulture);
            }
        }
        
        /// <summary>
        /// DEVITEMFIELD8 and DEVITEMFIELD9 are two separate keys; the digit is part of the key text
        /// rather than an argument, so code that picks a field by number has to map each number
        /// onto its own property.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_DEVITEMFIELD9 {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_DEVITEMFIELD9", resourceCulture);
            }
        }
        
        /// <summary>
        /// DISABLE here and ENABLE further down are independent entries with no link between them
        /// in this code, so changing the stored text of one leaves the other as it was.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_DISABLE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_DISABLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read on demand like the rest; if the culture changes while a screen is open, text
        /// already taken from this property stays as it was until the property is read again.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_DONEBUTTON {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_DONEBUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup matches the literal ECLEAREVNTSBTN as written, so the entry in the resource
        /// data must carry exactly this name; a difference on either side means the getter no
        /// longer reaches the intended text.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_ECLEAREVNTSBTN {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_ECLEAREVNTSBTN", resourceCulture);
            }
        }
        
        /// <summary>
        /// ECUE, ELOAD, EPLAY and ESTOP below share the same E-prefixed pattern inside the
        /// DEVICES_TIMELINEEVENTS_ group, each reading only its own key.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_ECUE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_ECUE", resourceCulture);
            }
        }
        
        /// <summary>
        /// EGANGDISABLE and EGANGENABLE are read through two distinct keys; the pair relationship
        /// exists only in the names, not in any shared lookup.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_EGANGDISABLE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_EGANGDISABLE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_EGANGENABLE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_EGANGENABLE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_ELOAD {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_ELOAD", resourceCulture);
            }
        }
        
        /// <summary>
        /// ELOOPDISABLE and ELOOPENABLE follow the same two-key pattern as the EGANG pair above,
        /// with no shared state between them.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_ELOOPDISABLE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_ELOOPDISABLE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_ELOOPENABLE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_ELOOPENABLE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_ENABLE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_ENABLE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_EPLAY {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_EPLAY", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_ESTOP {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_ESTOP", resourceCulture);
            }
        }
        
        /// <summary>
        /// EXTDEVS is one key among the group; the getter does no formatting or trimming, so
        /// whatever text is stored is handed back as is.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_EXTDEVS {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_EXTDEVS", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_FOLDERHEADER {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_FOLDERHEADER", resourceCulture);
            }
        }
        
        /// <summary>
        /// GANGPICKERTITLE is a separate entry from the EGANG pair above; the shared word in the
        /// names does not make the getters share a key.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_GANGPICKERTITLE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_GANGPICKERTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// MAINHEADER and FOLDERHEADER above are different keys, so the two headers can hold
        /// different text in each culture.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_MAINHEADER {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_MAINHEADER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each of the DIALOGHEADER entries in this group (PLAY, RENAMECLIP, RENAMEFOLDER, SEARCH)
        /// reads its own key; none is built from another by concatenation in this code.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_PLAYDIALOGHEADER {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_PLAYDIALOGHEADER", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_REFRESHBUTTON {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_REFRESHBUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        /// RENAME and the two RENAME…DIALOGHEADER entries below are three separate keys, so the
        /// plain RENAME text can differ from either dialog header.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_RENAME {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_RENAME", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_RENAMECLIPDIALOGHEADER {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_RENAMECLIPDIALOGHEADER", resourceCulture);
            }
        }
        
        /// <summary>
        /// RENAMEFOLDERDIALOGHEADER differs from RENAMECLIPDIALOGHEADER only in the middle of the
        /// key, so a typo in either literal could silently point it at the other's entry if such a
        /// name existed.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_RENAMEFOLDERDIALOGHEADER {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_RENAMEFOLDERDIALOGHEADER", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_SEARCHCLIPBUTTON {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_SEARCHCLIPBUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last DEVICES_TIMELINEEVENTS_ entry in this part; SEARCHCLIPBUTTON above and this header
        /// are read independently.
        /// </summary>
        public static string DEVICES_TIMELINEEVENTS_SEARCHDIALOGHEADER {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_SEARCHDIALOGHEADER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the DROPTABLABEL_ entries. All but one of them read the resource data with
        /// resourceCulture; the exception is DROPTABLABEL_CUBE further down.
        /// </summary>
        public static string DROPTABLABEL_AUXSRC {
            get {
                return ResourceManager.GetString("DROPTABLABEL_AUXSRC", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_BUS {
            get {
                return ResourceManager.GetString("DROPTABLABEL_BUS", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_CATALOG {
            get {
                return ResourceManager.GetString("DROPTABLABEL_CATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        /// DEF is read through the resource data like its neighbours; the property that follows it
        /// is the one exception in this group.
        /// </summary>
        public static string DROPTABLABEL_DEF {
            get {
                return ResourceManager.GetString("DROPTABLABEL_DEF", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike every other property shown here, this one never calls ResourceManager, so
        /// resourceCulture has no effect on it and editing the resource data does not change what
        /// it returns.
        /// </summary>
        public static string DROPTABLABEL_CUBE {
            get {
                // The same literal is returned for every culture; for example, reading it after
                // resourceCulture has been switched to another language still yields this exact
                // text, while DROPTABLABEL_EDIT below would follow the new culture.
                return "Cube";
            }
        }
        
        public static string DROPTABLABEL_EDIT {
            get {
                return ResourceManager.GetString("DROPTABLABEL_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// EPREF, like the other labels in this group, is passed back unchanged from the lookup; no
        /// prefix or suffix is added here.
        /// </summary>
        public static string DROPTABLABEL_EPREF {
            get {
                return ResourceManager.GetString("DROPTABLABEL_EPREF", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_FILEOPS {
            get {
                return ResourceManager.GetString("DROPTABLABEL_FILEOPS", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_GPI {
            get {
                return ResourceManager.GetString("DROPTABLABEL_GPI", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_KEYER {
            get {
                return ResourceManager.GetString("DROPTABLABEL_KEYER", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_MACRO {
            get {
                return ResourceManager.GetString("DROPTABLABEL_MACRO", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_MATTE {
            get {
                return ResourceManager.GetString("DROPTABLABEL_MATTE", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_MESRC {
            get {
                return ResourceManager.GetString("DROPTABLABEL_MESRC", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_MOTION {
            get {
                return ResourceManager.GetString("DROPTABLABEL_MOTION", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_PANEL {
            get {
                return ResourceManager.GetString("DROPTABLABEL_PANEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// PBUS and BUS above are distinct keys, so the two labels are looked up and stored
        /// separately.
        /// </summary>
        public static string DROPTABLABEL_PBUS {
            get {
                return ResourceManager.GetString("DROPTABLABEL_PBUS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name uses an underscore because a hyphen cannot appear in a C# identifier,
        /// while the key below keeps the hyphen.
        /// </summary>
        public static string DROPTABLABEL_R_MEM {
            get {
                // Reading DROPTABLABEL_R_MEM looks up the key DROPTABLABEL_R-MEM; a resource entry
                // named with an underscore would not be found by this call, so the hyphen must
                // stay in both the literal and the stored entry name.
                return ResourceManager.GetString("DROPTABLABEL_R-MEM", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_REGOPS {
            get {
                return ResourceManager.GetString("DROPTABLABEL_REGOPS", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_ROUTER {
            get {
                return ResourceManager.GetString("DROPTABLABEL_ROUTER", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_SAFE {
            get {
                return ResourceManager.GetString("DROPTABLABEL_SAFE", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_SOURCE {
            get {
                return ResourceManager.GetString("DROPTABLABEL_SOURCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// SRCMEM, SRCOPS, SRCPATCH and SRCRULES below share a prefix but each reads only its own
        /// key.
        /// </summary>
        public static string DROPTABLABEL_SRCMEM {
            get {
                return ResourceManager.GetString("DROPTABLABEL_SRCMEM", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_SRCOPS {
            get {
                return ResourceManager.GetString("DROPTABLABEL_SRCOPS", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_SRCPATCH {
            get {
                return ResourceManager.GetString("DROPTABLABEL_SRCPATCH", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_SRCRULES {
            get {
                return ResourceManager.GetString("DROPTABLABEL_SRCRULES", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_STATUS {
            get {
                return ResourceManager.GetString("DROPTABLABEL_STATUS", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_SUITE {
            get {
                return ResourceManager.GetString("DROPTABLABEL_SUITE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same identifier rule as DROPTABLABEL_R_MEM: the underscore in the property name stands
        /// where the key has a hyphen.
        /// </summary>
        public static string DROPTABLABEL_T_LINE {
            get {
                // Reading DROPTABLABEL_T_LINE looks up DROPTABLABEL_T-LINE, so the stored entry
                // must be named with the hyphen for this getter to find it.
                return ResourceManager.GetString("DROPTABLABEL_T-LINE", resourceCulture);
            }
        }
        
        public static string DROPTABLABEL_TRANS {
            get {
                return ResourceManager.GetString("DROPTABLABEL_TRANS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last DROPTABLABEL_ entry here; WIPE is unrelated in this code to the PRIWIPE and SECWIPE
        /// keys in the EMEM_PATHCONTROL_ group below.
        /// </summary>
        public static string DROPTABLABEL_WIPE {
            get {
                return ResourceManager.GetString("DROPTABLABEL_WIPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// EDPM is a key with no suffix and EDPM_CHANNELS below is a separate key, so the shorter
        /// one is never combined into the longer.
        /// </summary>
        public static string EDPM {
            get {
                return ResourceManager.GetString("EDPM", resourceCulture);
            }
        }
        
        public static string EDPM_CHANNELS {
            get {
                return ResourceManager.GetString("EDPM_CHANNELS", resourceCulture);
            }
        }
        
        /// <summary>
        /// EFFECTS_DPMS_VIEWERS sits outside the prefix groups around it and, like them, is a plain
        /// keyed lookup.
        /// </summary>
        public static string EFFECTS_DPMS_VIEWERS {
            get {
                return ResourceManager.GetString("EFFECTS_DPMS_VIEWERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the EMEM_MESSAGE_ entries. They are returned as stored; if a caller formats
        /// them with values, any placeholders they contain are left untouched by these getters.
        /// </summary>
        public static string EMEM_MESSAGE_BADDEVICEID {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_BADDEVICEID", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_BADKEYFRAMENUMBER {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_BADKEYFRAMENUMBER", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_BADREGISTERNUMBER {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_BADREGISTERNUMBER", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_BADSUBCMD {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_BADSUBCMD", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_BUSY {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_BUSY", resourceCulture);
            }
        }
        
        /// <summary>
        /// CLIPBOARDISEMPTY is just text; reading it checks nothing about any clipboard, so
        /// deciding when to show it is left to the caller.
        /// </summary>
        public static string EMEM_MESSAGE_CLIPBOARDISEMPTY {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_CLIPBOARDISEMPTY", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_CMDDISABLE {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_CMDDISABLE", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_CURRENTREGNOTVALID {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_CURRENTREGNOTVALID", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_DISKLOADINPROCESS {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_DISKLOADINPROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// DOYOUWISHCLEARALLREG, DOYOUWISHCLEARCURRENTREG and DOYOUWISHCLEARREG are three keys that
        /// differ only in the middle; each getter reaches exactly one of them, so changing one
        /// prompt's text leaves the other two unchanged.
        /// </summary>
        public static string EMEM_MESSAGE_DOYOUWISHCLEARALLREG {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_DOYOUWISHCLEARALLREG", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_DOYOUWISHCLEARCURRENTREG {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_DOYOUWISHCLEARCURRENTREG", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_DOYOUWISHCLEARREG {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_DOYOUWISHCLEARREG", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_ILLEGALDOTUSE {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_ILLEGALDOTUSE", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_ILLEGALLOCKREQUEST {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_ILLEGALLOCKREQUEST", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_INVALIDCWBMODE {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_INVALIDCWBMODE", resourceCulture);
            }
        }
        
        /// <summary>
        /// INVALIDREGISTERENTRY and REGRANGEENTEREDNOTLEGAL below are separate entries; no
        /// validation happens in these getters, only text retrieval.
        /// </summary>
        public static string EMEM_MESSAGE_INVALIDREGISTERENTRY {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_INVALIDREGISTERENTRY", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_KFCONSTRAINED {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_KFCONSTRAINED", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_KFSTORAGEEXPIRED {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_KFSTORAGEEXPIRED", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_LOCKEDREG {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_LOCKEDREG", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_NEGATIVELEVELSTART {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_NEGATIVELEVELSTART", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_NOAVAILREGISTERS {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_NOAVAILREGISTERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// NOCURREGSELECTAREG and NOCURRENTREGISTER below are distinct keys despite similar names,
        /// so each can carry its own wording.
        /// </summary>
        public static string EMEM_MESSAGE_NOCURREGSELECTAREG {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_NOCURREGSELECTAREG", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_NOCURRENTREGISTER {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_NOCURRENTREGISTER", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_NOEMPTYREGAVAILABLE {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_NOEMPTYREGAVAILABLE", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_NOTATKEYFRAME {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_NOTATKEYFRAME", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_NOTMINSEQDELAY {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_NOTMINSEQDELAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// REGISEMPTY reads one fixed key; the register it refers to is not a parameter here, so
        /// any register number shown to the user must be added by the caller.
        /// </summary>
        public static string EMEM_MESSAGE_REGISEMPTY {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_REGISEMPTY", resourceCulture);
            }
        }
        
        public static string EMEM_MESSAGE_REGRANGEENTEREDNOTLEGAL {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_REGRANGEENTEREDNOTLEGAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last EMEM_MESSAGE_ entry in this part.
        /// </summary>
        public static string EMEM_MESSAGE_SAMEREGISTER {
            get {
                return ResourceManager.GetString("EMEM_MESSAGE_SAMEREGISTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the EMEM_PATHCONTROL_ entries, the largest group here; all of them use the same
        /// keyed lookup with resourceCulture and none returns a literal.
        /// </summary>
        public static string EMEM_PATHCONTROL_ABUS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_ABUS", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_ASPECT {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_ASPECT", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_ASPECTOR {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_ASPECTOR", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_BBUS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_BBUS", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_BIAS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_BIAS", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_BKGD {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_BKGD", resourceCulture);
            }
        }
        
        /// <summary>
        /// BKGD, BKGD1 and BKGD2 are three keys; the digit is part of the key text, so each
        /// numbered label is its own property and its own stored entry.
        /// </summary>
        public static string EMEM_PATHCONTROL_BKGD1 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_BKGD1", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_BKGD2 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_BKGD2", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_BKGDCOLOR {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_BKGDCOLOR", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_BKGDWASH {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_BKGDWASH", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_BORDER {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_BORDER", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_BOXGEN {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_BOXGEN", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CBUS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CBUS", resourceCulture);
            }
        }
        
        /// <summary>
        /// CHANNEL1 through CHANNEL6 are six separate properties; the channel number is baked into
        /// each key, so a caller that selects by number must branch to the matching property for
        /// each value from 1 to 6.
        /// </summary>
        public static string EMEM_PATHCONTROL_CHANNEL1 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CHANNEL1", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CHANNEL2 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CHANNEL2", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CHANNEL3 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CHANNEL3", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CHANNEL4 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CHANNEL4", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CHANNEL5 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CHANNEL5", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CHANNEL6 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CHANNEL6", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CHROMA {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CHROMA", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_COLOR {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_COLOR", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CONTINUITY {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CONTINUITY", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CORNERPIN {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CORNERPIN", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CROP {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CROP", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_CURVE {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_CURVE", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_DBUS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_DBUS", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_DPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_DPM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_EDGEPIN {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_EDGEPIN", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_EDPMGBL {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_EDPMGBL", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_GLOW {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_GLOW", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_HOLD {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_HOLD", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_IDPMGLOBAL {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_IDPMGLOBAL", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_INTERPOLATE {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_INTERPOLATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// KEY1IDPM through KEY6IDPM follow the same numbered pattern as the CHANNEL entries, one
        /// key per number, with the number embedded in the middle of the key rather than at its
        /// end.
        /// </summary>
        public static string EMEM_PATHCONTROL_KEY1IDPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_KEY1IDPM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_KEY2IDPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_KEY2IDPM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_KEY3IDPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_KEY3IDPM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_KEY4IDPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_KEY4IDPM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_KEY5IDPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_KEY5IDPM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_KEY6IDPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_KEY6IDPM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_KEYER {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_KEYER", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_KURL {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_KURL", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_LINEAR {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_LINEAR", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_LOCATE {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_LOCATE", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_MASK {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MASK", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_MATTE {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MATTE", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_MATTEFILL {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MATTEFILL", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_MIRRORS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MIRRORS", resourceCulture);
            }
        }
        
        /// <summary>
        /// MISMATCHEDLEVELS and its two INFO variants below are three keys: a base entry, an INFO
        /// entry and an INFO entry ending in EDPM, each read on its own.
        /// </summary>
        public static string EMEM_PATHCONTROL_MISMATCHEDLEVELS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MISMATCHEDLEVELS", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_MISMATCHEDLEVELSINFO {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MISMATCHEDLEVELSINFO", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_MISMATCHEDLEVELSINFOEDPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MISMATCHEDLEVELSINFOEDPM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MISMATCHEDSUBLEVELS trio mirrors the MISMATCHEDLEVELS trio above key for key, with
        /// SUB inserted; the two sets are not linked in this code.
        /// </summary>
        public static string EMEM_PATHCONTROL_MISMATCHEDSUBLEVELS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MISMATCHEDSUBLEVELS", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_MISMATCHEDSUBLEVELSINFO {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MISMATCHEDSUBLEVELSINFO", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_MISMATCHEDSUBLEVELSINFOEDPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MISMATCHEDSUBLEVELSINFOEDPM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_MODULATION {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_MODULATION", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_OPACITY {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_OPACITY", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_PATH {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_PATH", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_PATTERN {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_PATTERN", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_PATTERNMIX {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_PATTERNMIX", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_PERSPECTIVE {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_PERSPECTIVE", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_POSITION {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_POSITION", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_POST {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_POST", resourceCulture);
            }
        }
        
        /// <summary>
        /// POST2DPM and POST above are different keys; the 2 is literal key text, not a count.
        /// </summary>
        public static string EMEM_PATHCONTROL_POST2DPM {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_POST2DPM", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_PRESET {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_PRESET", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_PRI {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_PRI", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_PRITRANS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_PRITRANS", resourceCulture);
            }
        }
        
        /// <summary>
        /// PRIWIPE1 and PRIWIPE2 pair with SECWIPE1 and SECWIPE2 below only by naming; each of the
        /// four reads its own entry.
        /// </summary>
        public static string EMEM_PATHCONTROL_PRIWIPE1 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_PRIWIPE1", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_PRIWIPE2 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_PRIWIPE2", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_RAMP {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_RAMP", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_ROTATE {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_ROTATE", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SEC {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SEC", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SECTRANS {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SECTRANS", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SECWIPE1 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SECWIPE1", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SECWIPE2 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SECWIPE2", resourceCulture);
            }
        }
        
        /// <summary>
        /// SELECTALL returns only text; nothing in this getter selects anything.
        /// </summary>
        public static string EMEM_PATHCONTROL_SELECTALL {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SELECTALL", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SETUP {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SETUP", resourceCulture);
            }
        }
        
        public static string EMEM_PATHCONTROL_SHADOW {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SHADOW", resourceCulture);
            }
        }
        
        /// <summary>
        /// SHADOW above and SHADOW_DUPLICATE0 here read two distinct keys, so their texts can
        /// differ and each must exist under its own name in the resource data.
        /// </summary>
        public static string EMEM_PATHCONTROL_SHADOW_DUPLICATE0 {
            get {
                return ResourceManager.GetString("EMEM_PATHCONTROL_SHADOW_DUPLICATE0", resourceCulture);
            }
        }
    }
}
