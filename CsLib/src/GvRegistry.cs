/*
 * Keeps per-user switcher menu settings under the registry key Software\IxmeZo\K-FrameMenu and its
 * subkeys, and exposes each one as a static property backed by one lazily created instance reached
 * through The. Most settings pair a static cache field with a getter and a setter. The getter
 * loads the value once through the base class's GetString, GetInteger, GetInt64 or GetBoolean
 * calls, passing a value name, a default and a subkey. The setter updates the cache and calls
 * SetValue only when the new value differs from the cached one. The panel type and system type
 * properties translate between stored upper-case codes and in-program names. Reset empties every
 * cache so the next read goes back to the registry, and the constructor creates the subkeys the
 * properties use and deletes the Logging and LogNut keys.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;

namespace CsLib
{
    /// <summary>
    ///     Manages K-FrameMenu settings that persist in the registry. 
    /// </summary>
    public class GvRegistry : RegistryBase
    {
        #region User-specific static cache variables
        /// <summary>
        /// The one instance, created on first use of The. Reset does not clear it, so it lasts for
        /// the rest of the process.
        /// </summary>
        private static GvRegistry _theGvRegistry;
        /// <summary>
        /// Each cache field below holds one setting. Null means "not loaded yet", and for string
        /// fields an empty string counts as not loaded too, because their getters test with
        /// string.IsNullOrEmpty.
        /// </summary>
        private static string _applicationDesignFolder;
        /// <summary>
        /// Caches the BackupPath value under StillStore\Local Backup Settings. _scheduledBackKey
        /// caches the value with the same name under the Scheduled Backup Settings subkey.
        /// </summary>
        private static string _localBackKey;
        private static string _scheduledBackKey;
        /// <summary>
        /// The nullable value-type caches can hold a loaded false or 0, unlike the string caches.
        /// Once one of them is loaded, it is not read again until Reset sets it back to null.
        /// </summary>
        private static bool? _enableSchedule;
        private static int? _scheduledBackupHour;
        private static int? _scheduledBackupMin;
        private static string _scheduledBackupDays;
        private static int? _scheduledTimeType;
        private static int? _cplSourcePort;
        private static string _diagnosticLogTimestamp;
        /// <summary>
        /// The file-age, size, count, template, unit and level caches, plus _isAddingPidTid and
        /// _useCategoryAsLogLevel, all belong to the XmlLoggerPath subkey.
        /// </summary>
        private static long? _fileAgeThreshold;
        private static string _fileAgeUnit;
        private static string _fileTemplateName;
        private static string _fileSizeUnit;
        private static string _fileLogLevelThreshold;
        private static long? _fileCountThreshold;
        private static long? _fileSizeThreshold;
        private static string _frameIPAddress;
        private static string _kspAppName;
        private static string _gvMenuPath;
        private static int? _garbageTimerIntervalInMilliseconds;
        private static string _installedPanelType;
        private static bool? _isAddingPidTid;
        private static bool? _useCategoryAsLogLevel;
        private static bool? _isDisplayingKnobDebugInformation;
        private static bool? _isForcingFullScreen;
        private static bool? _isLogMessageWindow;
        private static bool? _isLogTraceinXML;
        private static bool? _isRenderingInSoftwareOnly;
        private static bool? _isSpeedTestOn;
        private static bool? _isSuppressingSplashScreen;
        private static int? _knobComPort;
        private static string _languageCode;
        private static string _languageResourceFolder;
        private static int? _maximumMessageCount;
        private static int? _mouseDoubleClickSpeed;
        /// <summary>
        /// _panelIPAddress and _pcuIPAddress both cache the PCUIp value from the same place, each
        /// in its own field.
        /// </summary>
        private static string _panelIPAddress;
        private static string _primeIp;
        private static int? _panelUcppTransport;
        private static int? _panelConfigUcppTransport;
        private static string _pcuIPAddress;
        private static int? _renderCacheCount;
        private static string _switcherSystemType;
        private static string _timeStampLog;
        private static string _videoStorageServerAccessPassword;
        private static string _videoStorageServerAccessUsername;
        /// <summary>
        /// The four fields from here down belong to the NotePadLoggerPath subkey.
        /// </summary>
        private static string _fileOutputPath;
        private static long? _maximumFileSize;
        private static long? _maximumSizeRollBackups;
        private static int? _logLevelThreshold;
        #endregion

        /// <summary>
        /// Subkey path relative to BaseKeyPath. The doubled backslash is the C# escape for one
        /// backslash, so the key is Loggers\XML Log.
        /// </summary>
        private const string XmlLoggerPath = "Loggers\\XML Log";
        /// <summary>
        /// Sibling subkey under the same Loggers parent, used by the four Notepad logger settings.
        /// </summary>
        private const string NotePadLoggerPath = "Loggers\\Notepad Log";

        #region The setable/gettable properties
        /// <summary>Gets the Singleton instance of GvRegistry.</summary>
        /// <value>An instance of GvRegistry.</value>
        public static GvRegistry The => _theGvRegistry ?? (_theGvRegistry = new GvRegistry());

        #region Path settings
        /// <summary>Gets or sets the path to the application design files.</summary>
        /// <value>The path to the application design files, to be used as a working area (project folder).</value>
        public static string ApplicationDesignFolder
        {
            // The default passed is string.Empty, and an empty cache counts as not loaded, so if
            // the read yields an empty string, every later get asks the registry again.
            get
            {
                if (string.IsNullOrEmpty(_applicationDesignFolder))
                {
                    _applicationDesignFolder = The.GetString("ApplicationDesignFolder"
                        , string.Empty
                        , "DebugOptions");
                }
                return _applicationDesignFolder;
            }

            set
            {
                // Uses string value equality, so setting the same text again writes nothing.
                // Setting null when the cache is already null also writes nothing.
                if (value != _applicationDesignFolder)
                {
                    // The cache is updated before the registry write, so if SetValue throws, the
                    // cache still holds the new value.
                    _applicationDesignFolder = value;
                    The.SetValue("ApplicationDesignFolder"
                        , value
                        , "DebugOptions");
                }
            }
        }

        /// <summary>Removes the <i>ApplicationDesignFolder</i> value. Sets backing store <b>null.</b></summary>
        /// <remarks><b>Remark:</b> This method is being called by functional test cases</remarks>
        public static void RemoveApplicationDesignFolderValue()
        {
            // Clear the cache first so the next ApplicationDesignFolder get reads the registry
            // again rather than returning the deleted value.
            _applicationDesignFolder = null;
            // Removes only the ApplicationDesignFolder value from DebugOptions. The DebugOptions
            // key and its other values stay.
            The.DeleteValue("ApplicationDesignFolder", "DebugOptions");
        }

        /// <summary>Override the sub-classed <b>RegistryBase</b> <b>BaseKeyPath</b> property</summary>
        /// <value>
        ///     By the <see cref="P:CsLib.RegistryBase.BaseKeyPath" /> override
        ///     it will read <b>Software\IxmeZo\K-FrameMenu</b>
        /// </value>
        public override string BaseKeyPath => "Software\\IxmeZo\\K-FrameMenu";

        /// <summary>Contextual description of the system image registry path on 64 bit machines.</summary>
        /// <value>Effectively HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\IxmeZo\\SystemImage.</value>
        public override string SystemImagePath => "SOFTWARE\\Wow6432Node\\IxmeZo\\SystemImage";

        /// <summary>Overridden to point at the panel's reg path.</summary>
        public override string BririlorPanelAppRegPath => "SOFTWARE\\Wow6432Node\\IxmeZoGroup\\Base";

        /// <summary>
        /// The result is "HKEY_CURRENT_USER\Software\IxmeZo\K-FrameMenu", the same path as
        /// BaseKeyPath but with the hive written out.
        /// </summary>
        public static string SwitcherMenuFullKeyPath => "HKEY_CURRENT_USER\\Software\\" + CompanyKeyName + "\\K-FrameMenu";

        #endregion //Path settings

        /// <summary>Gets or sets the path for local backup.</summary>
        /// <value>The path for local backup. Read from HKEY_CURRENT_USER\Software\IxmeZo\K-FrameMenu\StillStore\Local Backup Settings, key "BackupPath"</value>
        public static string BackupPath
        {
            get
            {
                // The default passed is null, so when the read yields null or empty, _localBackKey
                // stays unloaded and the next get queries again.
                if (string.IsNullOrEmpty(_localBackKey))
                {
                    // Read from StillStore\Local Backup Settings. ScheduledBackupPath uses the
                    // same value name BackupPath but a different subkey.
                    _localBackKey = The.GetString("BackupPath", null, "StillStore\\Local Backup Settings");
                }
                return _localBackKey;
            }

            set
            {
                if (value != _localBackKey)
                {
                    _localBackKey = value;
                    // Writes to the same subkey the getter reads, so a later get after Reset
                    // returns this value.
                    The.SetValue("BackupPath", value, "StillStore\\Local Backup Settings");
                }
            }
        }

        /// <summary>Gets or sets the path for scheduled backup.</summary>
        /// <value>The path for scheduled backup. Read from HKEY_CURRENT_USER\Software\IxmeZo\K-FrameMenu\StillStore\Scheduled Backup Settings, key "BackupPath"</value>
        public static string ScheduledBackupPath
        {
            get
            {
                if (string.IsNullOrEmpty(_scheduledBackKey))
                {
                    // Same value name as BackupPath; only the Scheduled Backup Settings subkey
                    // keeps the two apart.
                    _scheduledBackKey = The.GetString("BackupPath", null, "StillStore\\Scheduled Backup Settings");
                }
                return _scheduledBackKey;
            }

            set
            {
                if (value != _scheduledBackKey)
                {
                    _scheduledBackKey = value;
                    The.SetValue("BackupPath"
                        , value
                        , "StillStore\\Scheduled Backup Settings");
                }
            }
        }

        /// <summary>Gets or sets the type of the scheduled time.</summary>
        /// <value>The type of the scheduled time.</value>
        public static int ScheduledTimeTypeReg
        {
            get
            {
                // The value name is BackupTimeType, not the property name, and the default passed
                // is 0.
                if (_scheduledTimeType == null)
                {
                    _scheduledTimeType = The.GetInteger("BackupTimeType"
                            , 0
                            , "StillStore\\Scheduled Backup Settings");
                }
                return _scheduledTimeType.Value;
            }

            set
            {
                // With an int compared to an int?, the lifted != is true whenever the cache is
                // null. So the first set after start-up or Reset always writes: cache null, set 2,
                // then 2 != null is true and the value is written.
                if (value != _scheduledTimeType)
                {
                    _scheduledTimeType = value;
                    The.SetValue("BackupTimeType"
                        , value
                        , "StillStore\\Scheduled Backup Settings");
                }
            }
        }

        /// <summary>Gets or sets the scheduled days.</summary>
        /// <value>The scheduled days.</value>
        public static string ScheduledDaysReg
        {
            get
            {
                if (string.IsNullOrEmpty(_scheduledBackupDays))
                {
                    // The default passed is null, so a missing value leaves the cache unloaded and
                    // each get retries the registry.
                    _scheduledBackupDays = The.GetString("BackupDays"
                        , null
                        , "StillStore\\Scheduled Backup Settings");
                }
                return _scheduledBackupDays;
            }

            set
            {
                if (value != _scheduledBackupDays)
                {
                    _scheduledBackupDays = value;
                    The.SetValue("BackupDays"
                        , value
                        , "StillStore\\Scheduled Backup Settings");
                }
            }
        }

        /// <summary>Gets or sets the scheduled backup hour.</summary>
        /// <value>The scheduled backup hour.</value>
        public static int ScheduledBackupHour
        {
            get
            {
                if (_scheduledBackupHour == null)
                {
                    // Default 12 is passed for the hour. The setter does no range check, so any
                    // int, such as 25, is cached and written as given.
                    _scheduledBackupHour = The.GetInteger("BackupHour"
                        , 12
                        , "StillStore\\Scheduled Backup Settings");
                }
                return _scheduledBackupHour.Value;
            }

            set
            {
                if (value != _scheduledBackupHour)
                {
                    _scheduledBackupHour = value;
                    The.SetValue("BackupHour"
                        , value
                        , "StillStore\\Scheduled Backup Settings");
                }
            }
        }

        /// <summary>Gets or sets the scheduled backup minute.</summary>
        /// <value>The scheduled backup minute.</value>
        public static int ScheduledBackupMin
        {
            get
            {
                if (_scheduledBackupMin == null)
                {
                    // Default 0 for the minute. Like ScheduledBackupHour, the setter accepts any
                    // int without a range check.
                    _scheduledBackupMin = The.GetInteger("BackupMin"
                        , 0
                        , "StillStore\\Scheduled Backup Settings");
                }
                return _scheduledBackupMin.Value;
            }

            set
            {
                if (value != _scheduledBackupMin)
                {
                    _scheduledBackupMin = value;
                    The.SetValue("BackupMin"
                        , value
                        , "StillStore\\Scheduled Backup Settings");
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether [enable schedule].</summary>
        /// <value>
        ///     <b>true</b> if [enable schedule]; otherwise, <b>false</b>.
        /// </value>
        public static bool EnableSchedule
        {
            get
            {
                if (_enableSchedule == null)
                {
                    // Default false. A stored false is cached like true, because the nullable
                    // field only counts null as not loaded.
                    _enableSchedule = The.GetBoolean("EnableSchedule"
                        , false
                        , "StillStore\\Scheduled Backup Settings");
                }
                return _enableSchedule.Value;
            }

            set
            {
                // The explicit null test gives the same result as the lifted comparison used by
                // the int setters: the first set after load or Reset always writes.
                if (_enableSchedule == null || value != _enableSchedule.Value)
                {
                    _enableSchedule = value;
                    The.SetValue("EnableSchedule"
                        , value
                        , "StillStore\\Scheduled Backup Settings");
                }
            }
        }

        /// <summary>
        /// Used to build SwitcherMenuFullKeyPath. BaseKeyPath repeats the same literal, so a change
        /// here must be made there too, or the two paths part.
        /// </summary>
        public static string CompanyKeyName => "IxmeZo";

        /// <summary>
        /// Matches the last segment of BaseKeyPath and SwitcherMenuFullKeyPath.
        /// </summary>
        public static string SwitcherMenuKeyName => "K-FrameMenu";

        #region Settings specific to this user
        public static int CplSourcePort
        {
            get
            {
                if (_cplSourcePort == null)
                {
                    // Read from DebugOptions with a default of 6130.
                    _cplSourcePort = The.GetInteger("CplSourcePort"
                        , 6130
                        , "DebugOptions");
                }
                return _cplSourcePort.Value;
            }

            set
            {
                if (value != _cplSourcePort)
                {
                    _cplSourcePort = value;
                    The.SetValue("CplSourcePort"
                        , value
                        , "DebugOptions");
                }
            }
        }

        public static string DiagnosticLogTimestamp
        {
            get
            {
                if (string.IsNullOrEmpty(_diagnosticLogTimestamp))
                {
                    // Reads TimeStamp under TimestampLog. Windows registry key names are
                    // case-insensitive, so this is the same value TimeStampLog reads, cached in a
                    // separate field.
                    _diagnosticLogTimestamp = The.GetString("TimeStamp"
                        , null
                        , "TimestampLog");
                }
                return _diagnosticLogTimestamp;
            }

            set
            {
                if (value != _diagnosticLogTimestamp)
                {
                    _diagnosticLogTimestamp = value;
                    The.SetValue("TimeStamp"
                        , value
                        , "TimestampLog");
                }
            }
        }

        public static long FileAgeThreshold
        {
            get
            {
                if (_fileAgeThreshold == null)
                {
                    // Read as a 64-bit integer with a default of 1. Paired with FileAgeUnit's
                    // default of Weeks, the two defaults read as 1 Weeks.
                    _fileAgeThreshold = The.GetInt64("FileAgeThreshold"
                        , 1L
                        , XmlLoggerPath);
                }
                return _fileAgeThreshold.Value;
            }

            set
            {
                if (value != _fileAgeThreshold)
                {
                    _fileAgeThreshold = value;
                    The.SetValue("FileAgeThreshold"
                        , value
                        , XmlLoggerPath);
                }
            }
        }

        public static string FileAgeUnit
        {
            get
            {
                if (string.IsNullOrEmpty(_fileAgeUnit))
                {
                    // The unit is kept as free text. Nothing here checks it against a list of
                    // allowed units.
                    _fileAgeUnit = The.GetString("FileAgeUnit"
                        , "Weeks"
                        , XmlLoggerPath);
                }
                return _fileAgeUnit;
            }

            set
            {
                if (value != _fileAgeUnit)
                {
                    _fileAgeUnit = value;
                    The.SetValue("FileAgeUnit"
                        , value
                        , XmlLoggerPath);
                }
            }
        }

        public static long FileCountThreshold
        {
            get
            {
                if (_fileCountThreshold == null)
                {
                    // The property is long, but it is read with GetInteger and a default of 10000.
                    // The int result widens to long when it is stored in the long? cache.
                    _fileCountThreshold = The.GetInteger("FileCountThreshold"
                        , 10000
                        , XmlLoggerPath);
                }
                return _fileCountThreshold.Value;
            }

            set
            {
                if (value != _fileCountThreshold)
                {
                    _fileCountThreshold = value;
                    // Writes the long value, while the getter reads through GetInteger.
                    The.SetValue("FileCountThreshold"
                        , value
                        , XmlLoggerPath);
                }
            }
        }

        public static string FileNameTemplate
        {
            get
            {
                if (string.IsNullOrEmpty(_fileTemplateName))
                {
                    // As a composite format string, argument 1 is formatted as dd-MMM-yy and
                    // argument 0 is padded to four digits, so argument 0 equal to 7 yields 0007 in
                    // the name.
                    _fileTemplateName = The.GetString("FileNameTemplate"
                        , "MMS-{1:dd-MMM-yy}-{0:0000}.xml"
                        , XmlLoggerPath);
                }
                return _fileTemplateName;
            }

            set
            {
                if (value != _fileTemplateName)
                {
                    _fileTemplateName = value;
                    The.SetValue("FileNameTemplate"
                        , value
                        , XmlLoggerPath);
                }
            }
        }

        public static string FileSizeUnit
        {
            get
            {
                if (string.IsNullOrEmpty(_fileSizeUnit))
                {
                    // Default Megabytes. Together with FileSizeThreshold's default of 1, the two
                    // defaults read as 1 Megabytes.
                    _fileSizeUnit = The.GetString("FileSizeUnit"
                        , "Megabytes"
                        , XmlLoggerPath);
                }
                return _fileSizeUnit;
            }

            set
            {
                if (value != _fileSizeUnit)
                {
                    _fileSizeUnit = value;
                    The.SetValue("FileSizeUnit"
                        , value
                        , XmlLoggerPath);
                }
            }
        }

        public static string FileLogLevelThreshold
        {
            get
            {
                if (string.IsNullOrEmpty(_fileLogLevelThreshold))
                {
                    // Level held as text with a default of Warning, separate from the integer
                    // LogLevelThreshold kept under the Notepad logger subkey.
                    _fileLogLevelThreshold = The.GetString("FileLogLevelThreshold"
                        , "Warning"
                        , XmlLoggerPath);
                }
                return _fileLogLevelThreshold;
            }

            set
            {
                if (value != _fileLogLevelThreshold)
                {
                    _fileLogLevelThreshold = value;
                    The.SetValue("FileLogLevelThreshold"
                        , value
                        , XmlLoggerPath);
                }
            }
        }

        public static long FileSizeThreshold
        {
            get
            {
                if (_fileSizeThreshold == null)
                {
                    // Default 1, read as a 64-bit integer from the XML logger subkey.
                    _fileSizeThreshold = The.GetInt64("FileSizeThreshold"
                        , 1L
                        , XmlLoggerPath);
                }
                return _fileSizeThreshold.Value;
            }

            set
            {
                if (value != _fileSizeThreshold)
                {
                    _fileSizeThreshold = value;
                    The.SetValue("FileSizeThreshold"
                        , value
                        , XmlLoggerPath);
                }
            }
        }

        /// <summary>Gets or sets the FRAME's IP address.</summary>
        /// <value>The frame's IP address.</value>
        public static string FrameIPAddress
        {
            get
            {
                if (string.IsNullOrEmpty(_frameIPAddress))
                {
                    // The getter passes a null subkey and a loopback default; the setter below
                    // passes no subkey at all.
                    _frameIPAddress = The.GetString("FrameIp"
                        , "127.0.0.1"
                        , null);
                }
                return _frameIPAddress;
            }

            set
            {
                if (value != _frameIPAddress)
                {
                    _frameIPAddress = value;
                    // The two-argument SetValue, matching the getter's null subkey.
                    The.SetValue("FrameIp", value);
                }
            }
        }

        /// <summary>Gets or sets the ksp application name.</summary>
        /// <value>Depends on whether ksp is 32 bit, 64 bit.</value>
        public static string KSPAppName
        {
            get
            {
                if (string.IsNullOrEmpty(_kspAppName))
                {
                    // The two-argument GetString with default ksp, and no subkey as in the setter.
                    _kspAppName = The.GetString("KSPAppName", "ksp");
                }
                return _kspAppName;
            }

            set
            {
                if (value != _kspAppName)
                {
                    _kspAppName = value;
                    The.SetValue("KSPAppName", value);
                }
            }
        }

        /// <summary>Gets or sets the GV menu path.</summary>
        /// <value>It will be like "C:\Program Files (x86)\IxmeZo\K-Frame Menu\"</value>
        public static string GvMenuPath
        {
            get
            {
                if (string.IsNullOrEmpty(_gvMenuPath))
                {
                    // The default is built from the 32-bit Program Files folder at first read. It
                    // ends in a backslash, so a file name appended directly forms a full path.
                    _gvMenuPath = The.GetString("GvMenuPath"
                        , Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\IxmeZo\\K-Frame Menu\\"
                        , null);
                }
                return _gvMenuPath;
            }

            set
            {
                if (value != _gvMenuPath)
                {
                    _gvMenuPath = value;
                    The.SetValue("GvMenuPath", value);
                }
            }
        }

        /// <summary>Gets or sets the garbage timer interval in milliseconds.</summary>
        /// <value>Zero if not specified.</value>
        public static int GarbageTimerIntervalInMilliseconds
        {
            get
            {
                if (_garbageTimerIntervalInMilliseconds == null)
                {
                    // The value name is GarbageTimerInterval, without the unit the property name
                    // carries. Default 0, in DebugOptions.
                    _garbageTimerIntervalInMilliseconds = The.GetInteger("GarbageTimerInterval"
                        , 0
                        , "DebugOptions");
                }
                return _garbageTimerIntervalInMilliseconds.Value;
            }

            set
            {
                if (value != _garbageTimerIntervalInMilliseconds)
                {
                    _garbageTimerIntervalInMilliseconds = value;
                    The.SetValue("GarbageTimerInterval"
                        , value
                        , "DebugOptions");
                }
            }
        }

        /// <summary>
        ///     Determines whether [the language resource value exists] [the specified detail].
        /// </summary>
        /// <param name="detail">in addition to a whether-determination, detail on why any issue.</param>
        public bool GetWhetherLanguageResourceValueExists(out string detail)
        {
            // Checks three things in order and stops at the first one that fails, putting the
            // reason in detail: the base key exists, the DebugOptions key exists, and the
            // LanguageResourceFolder value is not blank.
            var exists = false;
            detail = string.Empty;
            // A null subkey asks about the base key itself. If it is missing, the detail suggests
            // a bitness mismatch.
            if (IsKeyPresentUnderBasePath(null))
            {
                if (IsKeyPresentUnderBasePath("DebugOptions"))
                {
                    // Reads the registry directly with a null default, bypassing both the cache
                    // and LanguageResourceFolder's Localization default. A missing, empty or
                    // whitespace-only value counts as absent.
                    if (!string.IsNullOrWhiteSpace(GetString("LanguageResourceFolder", null, "DebugOptions")))
                    {
                        exists = true;
                    }
                    else
                    {
                        detail = "the value LanguageResourceFolder is not found";
                    }
                }
                else
                {
                    // For example, when DebugOptions is absent, detail reads: the key DebugOptions
                    // under the applications key Software\IxmeZo\K-FrameMenu is not there.
                    detail = "the key DebugOptions under the applications key " + BaseKeyPath + " is not there";
                }
            }
            else
            {
                detail = "the base application key " + BaseKeyPath + " is not there (Is the bitness correct?)";
            }
            // On success exists is true and detail stays empty; on any failure exists is false and
            // detail is set.
            return exists;
        }

        public static string InstalledPanelType
        {
            get
            {
                if (string.IsNullOrEmpty(_installedPanelType))
                {
                    // Read from the base key with a default of KAYENNE, which the switch below
                    // turns into KayennePanel.
                    _installedPanelType = The.GetString("PanelType"
                        , "KAYENNE"
                        , null);

                    // The backing store holds the value in caps; translate to the panel name.
                    switch (_installedPanelType)
                    {
                        case "KAYENNE":
                            _installedPanelType = "KayennePanel";
                            break;
                        case "KAYENNE_V3":
                            _installedPanelType = "Kayenne_V3Panel";
                            break;
                        case "BRIRILOR":
                            _installedPanelType = "BririlorPanel";
                            break;
                        // Both KARRERA and TAKO become TakoPanel. A code with no case, such as
                        // OTHER, is returned exactly as read.
                        case "KARRERA":
                        case "TAKO":
                            _installedPanelType = "TakoPanel";
                            break;
                    }
                }
                return _installedPanelType;
            }

            set
            {
                // Compares against the cached panel name, not the stored code.
                if (value != _installedPanelType)
                {
                    _installedPanelType = value;
                    // Starts from the given name, so a name with no case below is written to the
                    // registry unchanged.
                    var panelType = _installedPanelType;
                    switch (_installedPanelType)
                    {
                        case "KayennePanel":
                            panelType = "KAYENNE";
                            break;
                        case "Kayenne_V3Panel":
                            panelType = "KAYENNE_V3";
                            break;
                        // TakoPanel is always written as KARRERA. A stored TAKO that is read and
                        // then set again therefore becomes KARRERA.
                        case "TakoPanel":
                            panelType = "KARRERA";
                            break;
                        case "BririlorPanel":
                            panelType = "BRIRILOR";
                            break;
                    }
                    // Stores the upper-case code under the base key, the same place the getter
                    // reads.
                    The.SetValue("PanelType", panelType);
                }
            }
        }

        public static bool IsAddingPidTid
        {
            get
            {
                if (_isAddingPidTid == null)
                {
                    // Value name AddPidTid under the XML logger subkey, default false.
                    _isAddingPidTid = The.GetBoolean("AddPidTid"
                        , false
                        , XmlLoggerPath);
                }
                return _isAddingPidTid.Value;
            }

            set
            {
                if (_isAddingPidTid == null || value != _isAddingPidTid.Value)
                {
                    _isAddingPidTid = value;
                    The.SetValue("AddPidTid"
                        , value
                        , XmlLoggerPath);
                }
            }
        }

        public static bool UseCategoryAsLogLevel
        {
            get
            {
                if (_useCategoryAsLogLevel == null)
                {
                    // Default true, so UseCategoryAsLogLevel is on unless a stored value says
                    // otherwise.
                    _useCategoryAsLogLevel = The.GetBoolean("UseCategoryAsLogLevel"
                        , true
                        , XmlLoggerPath);
                }
                return _useCategoryAsLogLevel.Value;
            }

            set
            {
                if (_useCategoryAsLogLevel == null || value != _useCategoryAsLogLevel.Value)
                {
                    _useCategoryAsLogLevel = value;
                    The.SetValue("UseCategoryAsLogLevel"
                        , value
                        , XmlLoggerPath);
                }
            }
        }

        /// <summary> Gets or sets a value indicating whether knob debug information is displayed. </summary>
        /// <value>
        ///     <b>true</b> if knob debug information is displayed; otherwise, <b>false</b>.
        /// </value>
        public static bool IsDisplayingKnobDebugInformation
        {
            get
            {
                if (_isDisplayingKnobDebugInformation == null)
                {
                    // The value name is IsDisplayingKnobInfo, shorter than the property name.
                    _isDisplayingKnobDebugInformation = The.GetBoolean("IsDisplayingKnobInfo"
                        , false
                        , "DebugOptions");
                }
                return _isDisplayingKnobDebugInformation.Value;
            }

            set
            {
                if (_isDisplayingKnobDebugInformation == null || value != _isDisplayingKnobDebugInformation.Value)
                {
                    _isDisplayingKnobDebugInformation = value;
                    The.SetValue("IsDisplayingKnobInfo"
                        , value
                        , "DebugOptions");
                }
            }
        }

        /// <summary> Gets or sets a value indicating whether full screen is forced. </summary>
        /// <value>
        ///     <b>true</b> if full screen is forced; otherwise, <b>false</b>.
        /// </value>
        public static bool IsForcingFullScreen
        {
            get
            {
                if (_isForcingFullScreen == null)
                {
                    // default(bool) is false. The null subkey matches the setter's two-argument
                    // write.
                    _isForcingFullScreen = The.GetBoolean("IsForceFullScreen"
                        , default(bool) /* false */
                        , null);
                }
                return _isForcingFullScreen.Value;
            }

            set
            {
                if (_isForcingFullScreen == null || value != _isForcingFullScreen.Value)
                {
                    _isForcingFullScreen = value;
                    // Writes the text form from bool.ToString, True or False, while
                    // EnableSchedule, AddPidTid and similar setters pass the bool itself.
                    The.SetValue("IsForceFullScreen"
                        , value.ToString());
                }
            }
        }

        /// <summary> Gets or sets a value indicating whether the message window is logged. </summary>
        /// <value> <b>true</b> if the message window is logged; otherwise, <b>false</b>. </value>
        public static bool IsLogMessageWindow
        {
            get
            {
                if (_isLogMessageWindow == null)
                {
                    // Read from DebugOptions with default false. The setter also writes the text
                    // form of the bool.
                    _isLogMessageWindow = The.GetBoolean("IsLogMessageWindow"
                        , default(bool) /* false */
                        , "DebugOptions");
                }
                return _isLogMessageWindow.Value;
            }

            set
            {
                if (_isLogMessageWindow == null || value != _isLogMessageWindow.Value)
                {
                    _isLogMessageWindow = value;
                    The.SetValue("IsLogMessageWindow"
                        , value.ToString()
                        , "DebugOptions");
                }
            }
        }

        public static bool IsLogTraceinXML
        {
            get
            {
                if (_isLogTraceinXML == null)
                {
                    // Same pattern as IsLogMessageWindow: DebugOptions, default false, written as
                    // text.
                    _isLogTraceinXML = The.GetBoolean("IsLogTraceinXML"
                        , default(bool) /* false */
                        , "DebugOptions");
                }
                return _isLogTraceinXML.Value;
            }

            set
            {
                if (_isLogTraceinXML == null || value != _isLogTraceinXML.Value)
                {
                    _isLogTraceinXML = value;
                    The.SetValue("IsLogTraceinXML"
                        , value.ToString()
                        , "DebugOptions");
                }
            }
        }

        public static bool IsRenderingInSoftwareOnly
        {
            // Delegates to TryGetIsRenderingInSoftwareOnly with false. Whichever of the two is
            // called first decides the default that gets loaded.
            get { return TryGetIsRenderingInSoftwareOnly(false); }

            set
            {
                if (_isRenderingInSoftwareOnly == null || value != _isRenderingInSoftwareOnly.Value)
                {
                    _isRenderingInSoftwareOnly = value;
                    The.SetValue("SoftwareRenderOnly"
                        , value.ToString());
                }
            }
        }

        /// <summary>
        /// bDefault is used only while the cache is empty. For example, after a get has loaded the
        /// value, TryGetIsRenderingInSoftwareOnly(true) returns the cached value and ignores true.
        /// </summary>
        public static bool TryGetIsRenderingInSoftwareOnly(bool bDefault)
        {
            if (_isRenderingInSoftwareOnly == null)
            {
                _isRenderingInSoftwareOnly = The.GetBoolean("SoftwareRenderOnly"
                    , bDefault
                    , null);
            }
            return _isRenderingInSoftwareOnly.Value;
        }

        public static bool IsSpeedTestOn
        {
            get
            {
                if (_isSpeedTestOn == null)
                {
                    // Value name SpeedTestOn, read from the base key, default false.
                    _isSpeedTestOn = The.GetBoolean("SpeedTestOn"
                        , default(bool) /* false */
                        , null);
                }
                return _isSpeedTestOn.Value;
            }

            set
            {
                if (_isSpeedTestOn == null || value != _isSpeedTestOn.Value)
                {
                    _isSpeedTestOn = value;
                    The.SetValue("SpeedTestOn"
                        , value.ToString());
                }
            }
        }

        /// <summary> Gets or sets a value indicating whether the splash screen is suppressed. </summary>
        /// <value>
        ///     <b>true</b> if the splash screen is suppressed; otherwise, <b>false</b>.
        /// </value>
        public static bool IsSuppressingSplashScreen
        {
            get
            {
                if (_isSuppressingSplashScreen == null)
                {
                    // Value name IsSuppressSplashScreen, default false. The setter writes the text
                    // form.
                    _isSuppressingSplashScreen = The.GetBoolean("IsSuppressSplashScreen"
                        , default(bool) /* false */
                        , null);
                }
                return _isSuppressingSplashScreen.Value;
            }

            set
            {
                if (_isSuppressingSplashScreen == null || value != _isSuppressingSplashScreen.Value)
                {
                    _isSuppressingSplashScreen = value;
                    The.SetValue("IsSuppressSplashScreen"
                        , value.ToString());
                }
            }
        }

        public static int KnobComPort
        {
            get
            {
                if (_knobComPort == null)
                {
                    // The default comes from PanelKnob.ComPortDefault rather than a literal here.
                    _knobComPort = The.GetInteger("KnobComPort"
                        , PanelKnob.ComPortDefault
                        , null);
                }
                return _knobComPort.Value;
            }

            set
            {
                if (value != _knobComPort)
                {
                    _knobComPort = value;
                    The.SetValue("KnobComPort"
                        , value);
                }
            }
        }

        public static string LanguageCode
        {
            get
            {
                if (string.IsNullOrEmpty(_languageCode))
                {
                    // Value name Language, read from the base key with default en-US. It is
                    // combined into LanguageResourcePath.
                    _languageCode = The.GetString("Language", "en-US");
                }
                return _languageCode;
            }

            set
            {
                if (value != _languageCode)
                {
                    _languageCode = value;
                    The.SetValue("Language", value);
                }
            }
        }

        /// <summary>
        /// Writes any named string value under the base key without going through a property.
        /// </summary>
        public static void SetValueByKey(string keyName, string value)
        {
            // Returns without writing when either argument is null or empty, so this method cannot
            // store an empty string.
            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(value))
            {
                return;
            }
            // No cache is touched. For example, SetValueByKey("Language", "fr-FR") leaves
            // LanguageCode returning its cached code until Reset.
            The.SetValue(keyName, value);
        }

        /// <summary>Gets or sets the language resource folder.</summary>
        /// <value>The language resource folder. </value>
        public static string LanguageResourceFolder
        {
            get
            {
                if (string.IsNullOrEmpty(_languageResourceFolder))
                {
                    // Default Localization, in DebugOptions. GetWhetherLanguageResourceValueExists
                    // checks the stored value itself and ignores this default.
                    _languageResourceFolder = The.GetString("LanguageResourceFolder"
                        , "Localization"
                        , "DebugOptions");
                }
                return _languageResourceFolder;
            }

            set
            {
                if (value != _languageResourceFolder)
                {
                    _languageResourceFolder = value;
                    The.SetValue("LanguageResourceFolder"
                        , value
                        , "DebugOptions");
                }
            }
        }

        /// <summary>
        /// Built anew on each access from the two cached properties. With both defaults it yields
        /// Localization/en-US.xml, with a forward slash as the separator.
        /// </summary>
        public static string LanguageResourcePath => string.Format("{0}/{1}.xml", LanguageResourceFolder, LanguageCode);

        public static int MaximumMessageCount
        {
            get
            {
                if (_maximumMessageCount == null)
                {
                    // The default comes from MessageLogger.DefaultMaximumMessageCount.
                    _maximumMessageCount = The.GetInteger("MaximumMessageCount"
                        , MessageLogger.DefaultMaximumMessageCount
                        , null);
                }
                return _maximumMessageCount.Value;
            }

            set
            {
                if (value != _maximumMessageCount)
                {
                    _maximumMessageCount = value;
                    The.SetValue("MaximumMessageCount"
                        , value);
                }
            }
        }

        /// <summary> Gets or sets the mouse double click speed setting. </summary>
        /// <value>
        /// The default is 500 (ms).
        /// The tolerance you have to double-click.Any double-clicks over this time are registered as two single clicks.
        /// This value is in milliseconds (ms), with 1000ms =1 second. 
        ///     Yet we want to be able to adjust this speed.
        /// </value>
        public static int MouseDoubleClickSpeed
        {
            get
            {
                if (_mouseDoubleClickSpeed == null)
                {
                    // The only getter that uses GetAndEnsureIsInteger rather than GetInteger.
                    // Default 500, in the MouseProperties subkey.
                    _mouseDoubleClickSpeed = The.GetAndEnsureIsInteger("DoubleClickSpeed"
                        , 500
                        , "MouseProperties");
                }
                return _mouseDoubleClickSpeed.Value;
            }

            set
            {
                if (value != _mouseDoubleClickSpeed)
                {
                    _mouseDoubleClickSpeed = value;
                    The.SetValue("DoubleClickSpeed"
                        , value
                        , "MouseProperties");
                }
            }
        }

        /// <summary>Gets or sets the panel's IP address.</summary>
        /// <value>The IP address of the panel.</value>
        public static string PanelIPAddress
        {
            get
            {
                if (string.IsNullOrEmpty(_panelIPAddress))
                {
                    // Reads PCUIp, the same value PCUIPAddress reads, into its own cache field.
                    _panelIPAddress = The.GetString("PCUIp"
                        , "127.0.0.1"
                        , null);
                }
                return _panelIPAddress;
            }

            set
            {
                if (value != _panelIPAddress)
                {
                    _panelIPAddress = value;
                    The.SetValue("PCUIp"
                        , value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ip for hosting the prime module.
        /// </summary> 
        public static string PrimeIPAddress
        {
            get
            {
                if (string.IsNullOrEmpty(_primeIp))
                {
                    // Both the default and the subkey are null, so a missing PrimeIp leaves the
                    // cache unloaded and each get queries again.
                    _primeIp = The.GetString("PrimeIp"
                        , null
                        , null);
                }
                return _primeIp;
            }

            set
            {
                if (value != _primeIp)
                {
                    _primeIp = value;
                    The.SetValue("PrimeIp"
                        , value);
                }
            }
        }

        public static int PanelUcppTransport
        {
            get
            {
                if (_panelUcppTransport == null)
                {
                    // Default 1 in DebugOptions. PanelConfigUcppTransport keeps its own value with
                    // the same default.
                    _panelUcppTransport = The.GetInteger("PanelUcppTransport"
                        , 1
                        , "DebugOptions");
                }
                return _panelUcppTransport.Value;
            }

            set
            {
                if (value != _panelUcppTransport)
                {
                    _panelUcppTransport = value;
                    The.SetValue("PanelUcppTransport"
                        , value
                        , "DebugOptions");
                }
            }
        }

        public static int PanelConfigUcppTransport
        {
            get
            {
                if (_panelConfigUcppTransport == null)
                {
                    _panelConfigUcppTransport = The.GetInteger("PanelConfigUcppTransport"
                        , 1
                        , "DebugOptions");
                }
                return _panelConfigUcppTransport.Value;
            }

            set
            {
                if (value != _panelConfigUcppTransport)
                {
                    _panelConfigUcppTransport = value;
                    The.SetValue("PanelConfigUcppTransport"
                        , value
                        , "DebugOptions");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ip address of the PCU.
        /// </summary>
        /// <value>PCU IP address.</value>
        public static string PCUIPAddress
        {
            get
            {
                if (string.IsNullOrEmpty(_pcuIPAddress))
                {
                    // Same value name, default and location as PanelIPAddress.
                    _pcuIPAddress = The.GetString("PCUIp"
                        , "127.0.0.1"
                        , null);
                }
                return _pcuIPAddress;
            }

            set
            {
                if (value != _pcuIPAddress)
                {
                    _pcuIPAddress = value;
                    The.SetValue("PCUIp"
                        , value);
                }
            }
        }

        public static int RenderCacheCount
        {
            get
            {
                if (_renderCacheCount == null)
                {
                    // Default 3 in DebugOptions.
                    _renderCacheCount = The.GetInteger("RenderCacheCount"
                        , 3
                        , "DebugOptions");
                }
                return _renderCacheCount.Value;
            }

            set
            {
                if (value != _renderCacheCount)
                {
                    _renderCacheCount = value;
                    The.SetValue("RenderCacheCount"
                        , value
                        , "DebugOptions");
                }
            }
        }

        /// <summary>
        /// Numbered 0 to 17. SwitcherSystemType maps stored codes to and from the names of members
        /// 0 to 9 only.
        /// </summary>
        public enum E_RegistrySystemModel
        {
            KayenneSystem = 0,
            KarreraSystem = 1,
            KayenneKFrame = 2,
            KarreraKFrame = 3,
            KayenneSchooner = 4,
            KarreraSchooner = 5,
            Slapshot = 6,
            Mustang = 7,
            Salsa = 8,
            Mocha = 9,
            /// <summary>
            /// Members 10 to 17 have no case in either switch of SwitcherSystemType.
            /// </summary>
            Kayenne15VfiveME = 10,
            Kayenne2VfiveME = 11,
            Kayenne25VfiveME = 12,
            Kayenne3VfiveME = 13,
            Kayenne3_5VfiveME = 14,
            Kayenne4VfiveME = 15,
            Kayenne4VfiveMEAndfiveDVE = 16,
            Kayenne4VfiveMEAndfiveDVE_SDOnly = 17
        }
        public static string SwitcherSystemType
        {
            get
            {
                if (string.IsNullOrEmpty(_switcherSystemType))
                {
                    // Upper-casing makes the match ignore case, so a stored mustang becomes
                    // MUSTANG and then maps to Mustang.
                    _switcherSystemType = The.GetString("SystemType", "KAYENNE_KFRAME").ToUpper();
                    switch (_switcherSystemType)
                    {
                        case "KAYENNE":
                            _switcherSystemType = nameof(E_RegistrySystemModel.KayenneSystem);
                            break;
                        case "KARRERA":
                            _switcherSystemType = nameof(E_RegistrySystemModel.KarreraSystem);
                            break;
                        case "KAYENNE_KFRAME":
                            _switcherSystemType = nameof(E_RegistrySystemModel.KayenneKFrame);
                            break;
                        case "KARRERA_KFRAME":
                            _switcherSystemType = nameof(E_RegistrySystemModel.KarreraKFrame);
                            break;
                        case "KAYENNE_SCHOONER":
                            _switcherSystemType = nameof(E_RegistrySystemModel.KayenneSchooner);
                            break;
                        case "KARRERA_SCHOONER":
                            _switcherSystemType = nameof(E_RegistrySystemModel.KarreraSchooner);
                            break;
                        case "SLAPSHOT":
                            _switcherSystemType = nameof(E_RegistrySystemModel.Slapshot);
                            break;
                        case "MUSTANG":
                            _switcherSystemType = nameof(E_RegistrySystemModel.Mustang);
                            break;
                        case "SALSA":
                            _switcherSystemType = nameof(E_RegistrySystemModel.Salsa);
                            break;
                        case "MOCHA":
                            _switcherSystemType = nameof(E_RegistrySystemModel.Mocha);
                            break;
                        // Any unmatched code falls back to KayenneKFrame, the same member the
                        // KAYENNE_KFRAME default maps to.
                        default:
                            _switcherSystemType = nameof(E_RegistrySystemModel.KayenneKFrame);
                            break;
                    }
                }
                return _switcherSystemType;
            }

            set
            {
                // Compares against the cached enum name, not the stored code.
                if (value != _switcherSystemType)
                {
                    _switcherSystemType = value;
                    // Starts from the given name, so a name with no case below, such as
                    // Kayenne15VfiveME, is written exactly as passed.
                    var val2Use = _switcherSystemType;
                    switch (value)
                    {
                        case nameof(E_RegistrySystemModel.KayenneSystem):
                            val2Use = "KAYENNE";
                            break;
                        case nameof(E_RegistrySystemModel.KarreraSystem):
                            val2Use = "KARRERA";
                            break;
                        case nameof(E_RegistrySystemModel.KayenneKFrame):
                            val2Use = "KAYENNE_KFRAME";
                            break;
                        case nameof(E_RegistrySystemModel.KarreraKFrame):
                            val2Use = "KARRERA_KFRAME";
                            break;
                        case nameof(E_RegistrySystemModel.KayenneSchooner):
                            val2Use = "KAYENNE_SCHOONER";
                            break;
                        case nameof(E_RegistrySystemModel.KarreraSchooner):
                            val2Use = "KARRERA_SCHOONER";
                            break;
                        case nameof(E_RegistrySystemModel.Slapshot):
                            val2Use = "SLAPSHOT";
                            break;
                        case nameof(E_RegistrySystemModel.Mustang):
                            val2Use = "MUSTANG";
                            break;
                        case nameof(E_RegistrySystemModel.Salsa):
                            val2Use = "SALSA";
                            break;
                        case nameof(E_RegistrySystemModel.Mocha):
                            val2Use = "MOCHA";
                            break;
                    }

                    // Written under the base key, where the getter reads SystemType.
                    The.SetValue("SystemType"
                        , val2Use);
                }
            }
        }

        public static string TimeStampLog
        {
            get
            {
                if (string.IsNullOrEmpty(_timeStampLog))
                {
                    // The empty default never counts as loaded, so with no stored value every get
                    // reads the registry again.
                    _timeStampLog = The.GetString("TimeStamp"
                        , string.Empty
                        , "TimeStampLog");
                }
                return _timeStampLog;
            }

            set
            {
                if (value != _timeStampLog)
                {
                    _timeStampLog = value;
                    The.SetValue("TimeStamp"
                        , value
                        , "TimeStampLog");
                }
            }
        }

        public static string VideoStorageServerAccessPassword
        {
            get
            {
                if (string.IsNullOrEmpty(_videoStorageServerAccessPassword))
                {
                    // Read from the Summit subkey with a fixed default, the same subkey
                    // VideoStorageServerAccessUsername uses.
                    _videoStorageServerAccessPassword = The.GetString("Password"
                        , "PASSWORD_PLACEHOLDER"
                        , "Summit");
                }
                return _videoStorageServerAccessPassword;
            }

            set
            {
                if (value != _videoStorageServerAccessPassword)
                {
                    _videoStorageServerAccessPassword = value;
                    The.SetValue("Password"
                        , value
                        , "Summit");
                }
            }
        }

        public static string VideoStorageServerAccessUsername
        {
            get
            {
                if (string.IsNullOrEmpty(_videoStorageServerAccessUsername))
                {
                    // Value name UserName under Summit, with a fixed default.
                    _videoStorageServerAccessUsername = The.GetString("UserName"
                        , "movie"
                        , "Summit");
                }
                return _videoStorageServerAccessUsername;
            }

            set
            {
                if (value != _videoStorageServerAccessUsername)
                {
                    _videoStorageServerAccessUsername = value;
                    The.SetValue("UserName"
                        , value
                        , "Summit");
                }
            }
        }
        #endregion Settings specific to this user

        #region NotepadFileMessageLogger

        public static string FileOutputPath
        {
            get
            {
                if (string.IsNullOrEmpty(_fileOutputPath))
                {
                    // Default is a full file path on drive C, read from the Notepad logger subkey.
                    _fileOutputPath = The.GetString("FileOutputPath"
                        , "C:\\K-FrameLog\\K-FrameLog.txt"
                        , NotePadLoggerPath);
                }
                return _fileOutputPath;
            }

            set
            {
                if (value != _fileOutputPath)
                {
                    _fileOutputPath = value;
                    The.SetValue("FileOutputPath"
                        , value
                        , NotePadLoggerPath);
                }
            }
        }

        public static long MaximumFileSize
        {
            get
            {
                if (_maximumFileSize == null)
                {
                    // Default 1048576, which is 1024 × 1024, read as a 64-bit integer.
                    _maximumFileSize = The.GetInt64("MaximumFileSize"
                        , 1048576L
                        , NotePadLoggerPath);
                }
                return _maximumFileSize.Value;
            }

            set
            {
                if (value != _maximumFileSize)
                {
                    _maximumFileSize = value;
                    The.SetValue("MaximumFileSize"
                        , value
                        , NotePadLoggerPath);
                }
            }
        }

        public static long MaximumSizeRollBackups
        {
            get
            {
                if (_maximumSizeRollBackups == null)
                {
                    // Default 39, read as a 64-bit integer from the Notepad logger subkey.
                    _maximumSizeRollBackups = The.GetInt64("MaximumSizeRollBackups"
                        , 39L
                        , NotePadLoggerPath);
                }
                return _maximumSizeRollBackups.Value;
            }

            set
            {
                if (value != _maximumSizeRollBackups)
                {
                    _maximumSizeRollBackups = value;
                    The.SetValue("MaximumSizeRollBackups"
                        , value
                        , NotePadLoggerPath);
                }
            }
        }

        public static int LogLevelThreshold
        {
            get
            {
                if (_logLevelThreshold == null)
                {
                    // Integer level with default 3, kept apart from the text FileLogLevelThreshold
                    // of the XML logger.
                    _logLevelThreshold = The.GetInteger("LogLevelThreshold"
                        , 3
                        , NotePadLoggerPath);
                }
                return _logLevelThreshold.Value;
            }

            set
            {
                if (value != _logLevelThreshold)
                {
                    _logLevelThreshold = value;
                    The.SetValue("LogLevelThreshold"
                        , value
                        , NotePadLoggerPath);
                }
            }
        }
        #endregion NotepadFileMessageLogger
        #endregion The setable/gettable properties

        #region Public methods
        /// <summary> Reset this object. </summary>
        public void Reset()
        {
            // Common Bit
            _panelIPAddress = null;
            // Sets every cache field back to null. Because the fields are static, this affects
            // every caller of the class. The registry and the singleton instance are left as they
            // are.
            _localBackKey = null;
            _diagnosticLogTimestamp = null;
            _fileAgeUnit = null;
            _installedPanelType = null;
            _languageResourceFolder = null;
            _languageCode = null;

            // Menu Bit
            _pcuIPAddress = null;
            _frameIPAddress = null;
            _videoStorageServerAccessPassword = null;
            _videoStorageServerAccessUsername = null;
            // Chained assignment runs right to left, assigning null to each int? field in turn.
            _garbageTimerIntervalInMilliseconds = _knobComPort = null;
            _maximumMessageCount = _renderCacheCount = null;
            _isAddingPidTid = _isForcingFullScreen = _isSuppressingSplashScreen = _isRenderingInSoftwareOnly =
                _isRenderingInSoftwareOnly = _isSpeedTestOn = null;
            _fileSizeThreshold = _fileCountThreshold = _fileAgeThreshold = null;
            // Nulling the string caches means the next get of each reads the registry again.
            _applicationDesignFolder = _scheduledBackKey = _scheduledBackupDays = _fileTemplateName = _fileSizeUnit =
                _fileLogLevelThreshold = _kspAppName = _gvMenuPath = _primeIp = _switcherSystemType = _timeStampLog =
                _fileOutputPath = null;
            _scheduledBackupHour = _scheduledBackupMin = _scheduledTimeType = _cplSourcePort = _mouseDoubleClickSpeed =
                _panelUcppTransport = _panelConfigUcppTransport = _logLevelThreshold = null;
            // Nulling the bool caches lets each getter pass its own default to GetBoolean again on
            // the next read.
            _enableSchedule = _useCategoryAsLogLevel = _isDisplayingKnobDebugInformation = _isLogMessageWindow =
                _isLogTraceinXML = null;
            _maximumFileSize = _maximumSizeRollBackups = null;
        }
        #endregion Public methods

        #region Protected constructors
        /// <summary>Prevents a default instance of the <see cref="GvRegistry" /> class from being created.</summary>
        protected GvRegistry()
        {
            // Set before any key is created, so all the Ensure and Delete calls that follow run
            // with it in effect.
            IsSpecificToUser = true;
            // The base key is created first, before any of the subkeys beneath it.
            EnsureBaseKeyPathExists();
            EnsureExists("Summit");
            EnsureExists("TimeStampLog");
            EnsureExists("MouseProperties");
            // Windows registry key names are case-insensitive, so Stillstore names the same key as
            // the StillStore parent of the next two subkeys.
            EnsureExists("Stillstore");
            EnsureExists("DebugOptions");
            // Creates the two backup subkeys that BackupPath, ScheduledBackupPath and the schedule
            // properties read and write.
            EnsureExists("StillStore\\Scheduled Backup Settings");
            EnsureExists("StillStore\\Local Backup Settings");

            // Creates the XML and Notepad logger subkeys before any logger property reads from
            // them.
            EnsureExists(XmlLoggerPath);
            EnsureExists(NotePadLoggerPath);
            // Deletes the Logging key, then the LogNut keys.
            DeleteKey("Logging");
            // The LogNut keys are deleted from the deepest up: menuLogger, then Loggers, then
            // LogNut.
            DeleteKey("LogNut\\Loggers\\menuLogger");
            DeleteKey("LogNut\\Loggers");
            DeleteKey("LogNut");
        }
        #endregion Protected constructors
    } // End of GvRegistry
} // End of namespace CsLib
