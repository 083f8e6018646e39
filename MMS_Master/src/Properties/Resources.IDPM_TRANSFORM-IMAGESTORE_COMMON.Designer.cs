namespace MMS_Master.Properties {
    public partial class Resources {
        
        public static string IDPM_TRANSFORM_SRCROTZ {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCROTZ", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCSPINX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCSPINX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCSPINY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCSPINY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_SRCSPINZ {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_SRCSPINZ", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGT {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGT", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTLOCAXISX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTLOCAXISX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTLOCAXISY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTLOCAXISY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTLOCAXISZ {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTLOCAXISZ", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTLOCX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTLOCX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTLOCY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTLOCY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTLOCZ {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTLOCZ", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTROTX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTROTX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTROTY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTROTY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTROTZ {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTROTZ", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTSPINX {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTSPINX", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTSPINY {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTSPINY", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TGTSPINZ {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TGTSPINZ", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_TOP {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_TOP", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_X {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_X", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_Y {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_Y", resourceCulture);
            }
        }
        
        public static string IDPM_TRANSFORM_Z {
            get {
                return ResourceManager.GetString("IDPM_TRANSFORM_Z", resourceCulture);
            }
        }
        
        public static string IMAGE_RESTORE {
            get {
                return ResourceManager.GetString("IMAGE_RESTORE", resourceCulture);
            }
        }
        
        public static string IMAGE_RESTORE_LOAD_ABORTED {
            get {
                return ResourceManager.GetString("IMAGE_RESTORE_LOAD_ABORTED", resourceCulture);
            }
        }
        
        public static string IMAGE_RESTORE_LOAD_CANCELLED {
            get {
                return ResourceManager.GetString("IMAGE_RESTORE_LOAD_CANCELLED", resourceCulture);
            }
        }
        
        public static string IMAGE_RESTORE_SAVE_ABORTED {
            get {
                return ResourceManager.GetString("IMAGE_RESTORE_SAVE_ABORTED", resourceCulture);
            }
        }
        
        public static string IMAGE_RESTORE_SAVE_CANCELLED {
            get {
                return ResourceManager.GetString("IMAGE_RESTORE_SAVE_CANCELLED", resourceCulture);
            }
        }
        
        public static string IMAGE_STORE_CHANNEL {
            get {
                return ResourceManager.GetString("IMAGE_STORE_CHANNEL", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_ACCEPT {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_ACCEPT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_ALLDAYS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_ALLDAYS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_AM {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_AM", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUP_EXTERNALDEVICEMISSING {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUP_EXTERNALDEVICEMISSING", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUP_UNABLETOCREATETEMPFOLDER {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUP_UNABLETOCREATETEMPFOLDER", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUPCACHEABORTED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUPCACHEABORTED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUPCACHEFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUPCACHEFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUPCACHESTART {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUPCACHESTART", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUPFAILEDNOIMAGESINCACHE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUPFAILEDNOIMAGESINCACHE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUPISSUECANCELLING {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUPISSUECANCELLING", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUPPATHCREATIONFAILURE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUPPATHCREATIONFAILURE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUPPATHDELETIONFAILURE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUPPATHDELETIONFAILURE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUPPATHDISCONNECTED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUPPATHDISCONNECTED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUPRESTORESTATUS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUPRESTORESTATUS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_BACKUPSETTINGS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_BACKUPSETTINGS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_CACHERESTORECONFIRM {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_CACHERESTORECONFIRM", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_CANCEL {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_CANCEL", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_CANCELRESTORE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_CANCELRESTORE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_CLEARCACHEPROMPT {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_CLEARCACHEPROMPT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_CONTINUERESTORE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_CONTINUERESTORE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_CURRENTDATETIME {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_CURRENTDATETIME", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_DAYS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_DAYS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_DEVICE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_DEVICE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_EMPTYMINS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_EMPTYMINS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_ENABLESCHEDULE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_ENABLESCHEDULE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_ESTIMATEDTIMETOCOMPLETE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_ESTIMATEDTIMETOCOMPLETE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_ESTIMATEDTIMETOFINISH {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_ESTIMATEDTIMETOFINISH", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_FOLDERPATH {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_FOLDERPATH", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_FOLDERSELECTION {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_FOLDERSELECTION", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_FRI {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_FRI", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_FRIDAY {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_FRIDAY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_HOURS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_HOURS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_IMAGEBACKUPCONFIRMATION {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_IMAGEBACKUPCONFIRMATION", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_IMAGEBACKUPDELETIONCONFIRMATION {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_IMAGEBACKUPDELETIONCONFIRMATION", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_IMAGELOADFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_IMAGELOADFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_IMAGERESTORED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_IMAGERESTORED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_IMAGESAVED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_IMAGESAVED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_IMAGESAVEDFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_IMAGESAVEDFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_IMAGEXMLMISMATCHPROMPT {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_IMAGEXMLMISMATCHPROMPT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_ISINPUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_ISINPUT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_ISOUTPUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_ISOUTPUT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_KACHEBACK {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_KACHEBACK", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_KACHEBACKBACKUPSTART {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_KACHEBACKBACKUPSTART", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_KACHEBACKCONTROLS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_KACHEBACKCONTROLS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_KACHEBACKENGSETUP {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_KACHEBACKENGSETUP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_KACHEBACKMETADATAPATH {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_KACHEBACKMETADATAPATH", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_KACHEBACKRESTORESTART {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_KACHEBACKRESTORESTART", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_KACHEBACKSETTINGS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_KACHEBACKSETTINGS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_LOCALBACKUP {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_LOCALBACKUP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_LOCALBACKUPCONTROLS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_LOCALBACKUPCONTROLS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_LOCALBACKUPPATH {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_LOCALBACKUPPATH", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_LOCALBACKUPSETTINGS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_LOCALBACKUPSETTINGS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_MINS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_MINS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_MINUTES {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_MINUTES", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_MON {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_MON", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_MONDAY {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_MONDAY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_NOAVAILABLEIMAGESFOUND {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_NOAVAILABLEIMAGESFOUND", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_NODEFINEDBACKUPPATH {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_NODEFINEDBACKUPPATH", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_NODEFINEDRESTOREPATH {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_NODEFINEDRESTOREPATH", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_NOOFCYCLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_NOOFCYCLE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_NOVALIDIMAGEFOUND {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_NOVALIDIMAGEFOUND", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_OPNAME {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_OPNAME", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_PM {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_PM", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_PM_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_PM_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_RESTORE_UNABLETOCREATETEMPFOLDER {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_RESTORE_UNABLETOCREATETEMPFOLDER", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_RESTORECACHEABORTED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_RESTORECACHEABORTED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_RESTORECACHEFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_RESTORECACHEFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_RESTORECACHESTART {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_RESTORECACHESTART", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_RESTOREISSUECANCELLING {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_RESTOREISSUECANCELLING", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_RESTOREPATHDISCONNECTED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_RESTOREPATHDISCONNECTED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_RESTOREPATHISNOTFOUND {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_RESTOREPATHISNOTFOUND", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_RESTORESETTINGS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_RESTORESETTINGS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SAT {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SAT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SATURDAY {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SATURDAY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SCHEDULEBACKUPCACHEFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SCHEDULEBACKUPCACHEFAILED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SCHEDULEBACKUPCANCELLED_NOIMAGESINCACHE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SCHEDULEBACKUPCANCELLED_NOIMAGESINCACHE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SCHEDULEBACKUPCANCELLED_RUNNINGTASK {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SCHEDULEBACKUPCANCELLED_RUNNINGTASK", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SCHEDULEDBACKUPPATH {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SCHEDULEDBACKUPPATH", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SCHEDULEDBACKUPSETTINGS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SCHEDULEDBACKUPSETTINGS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SCHEDULEDBACKUPTIME {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SCHEDULEDBACKUPTIME", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SECS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SECS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SOURCE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SOURCE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SUN {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SUN", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SUNDAY {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SUNDAY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_SWROUTPUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_SWROUTPUT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_THUR {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_THUR", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_THURSDAY {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_THURSDAY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_TIME {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_TIME", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_TIMEOUTCLEARINGCACHE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_TIMEOUTCLEARINGCACHE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_TUES {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_TUES", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_TUESDAY {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_TUESDAY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_UNABLETOGETMETADATAFILE {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_UNABLETOGETMETADATAFILE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_USEBACKUPSETTINGS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_USEBACKUPSETTINGS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_USERESTORESETTINGS {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_USERESTORESETTINGS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_WED {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_WED", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_BACKUPRESTORE_WEDNESDAY {
            get {
                return ResourceManager.GetString("IMAGESTORE_BACKUPRESTORE_WEDNESDAY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_COPY {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_COPY", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_CREATEFOLDER {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_CREATEFOLDER", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_DELAYLINE {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_DELAYLINE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_DELETE {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_DELETE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_IMAGESTORE {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_IMAGESTORE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_INCLUDECLIPS {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_INCLUDECLIPS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_INCLUDESTILLS {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_INCLUDESTILLS", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_INVALIDTIMECODE {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_INVALIDTIMECODE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_INVALIDTIMECODEERROR {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_INVALIDTIMECODEERROR", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_LARGE {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_LARGE", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_LIST {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_LIST", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_LOOP {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_LOOP", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_MAXCLIPLENTHERROR {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_MAXCLIPLENTHERROR", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_MEDIUM {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_MEDIUM", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_MEMORYERROR {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_MEMORYERROR", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_MULTISELECT {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_MULTISELECT", resourceCulture);
            }
        }
        
        public static string IMAGESTORE_COMMON_NOAUDIOERROR {
            get {
                return ResourceManager.GetString("IMAGESTORE_COMMON_NOAUDIOERROR", resourceCulture);
            }
        }
    }
}
