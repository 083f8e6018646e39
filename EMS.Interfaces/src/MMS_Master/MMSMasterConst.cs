/*
 * Holds compile-time constants shared across the program: loopback endpoints, colon-separated menu
 * IDs, file extensions and folder names, fixed drive paths, register ranges, value limits, display
 * labels and macro headers. The class has no state or methods, so callers read members as
 * MMSMasterConst.Name. Every member is const, so its value is copied into each referencing
 * assembly at compile time. A changed value takes effect there only after that assembly is
 * rebuilt.
 */
namespace EMS.Interfaces.MMS_Master
{
	public class MMSMasterConst
	{
		/// <summary>
		/// Every address here is the IPv4 loopback, so the frame, panel and clip store simulator
		/// are all reached on this same machine. The frame uses Port and the panel uses PanelPort.
		/// </summary>
		public const string FrameIp = "127.0.0.1";
		public const int Port = 5000;

		public const string PanelIp = "127.0.0.1";
		public const int PanelPort = 56662;

        public const string ClipStoreSimulatorIp = "127.0.0.1";

		/// <summary>
		/// This is held as text, so a caller must parse "0.5" to use it as a number. Parsing under
		/// a culture whose decimal mark is a comma does not yield one half.
		/// </summary>
		public const string DoubleClickSpeed = "0.5";

        #region Main Navigation Bar
		/// <summary>
		/// Every menu ID below starts with one of these two prefixes, so the first colon-separated
		/// field of an ID names its navigation bar.
		/// </summary>
		public const string SWR = "SWR";
		public const string eDPM = "eDPM";
	    #endregion

        /// <summary>
        /// Splitting this ID on ':' gives three fields, and the middle one is empty.
        /// </summary>
        public const string LastMenu = "SWR::LastMenu";
        public const string SWRFirstShowMenu = "SWR:Eng_Setup:Status";
        /// <summary>
        /// This has the same value as eDPMTransform below, so the two compare equal as menu IDs.
        /// </summary>
        public const string eDPMFirstShowMenu = "eDPM:eDPM:Transform";

       #region Drop Menus

       #region Engineering_Setups Menu
        public const string SWREngSetup = "SWR:Eng_Setup";
        /// <summary>
        /// This equals SWR_iDPM_Borderline below, and SWRKeyerBorderline equals
        /// SWR_Keyer_Borderline. Equal constants cannot both be case labels in one switch, because
        /// that does not compile.
        /// </summary>
        public const string SWRiDPMBorderline = "SWR:iDPM:Borderline";
        public const string SWRKeyerBorderline = "SWR:Keyer:Borderline";
        public const string SWRWipePatterns = "SWR:Wipes:Patterns";
        public const string eDPMWipePatterns = "eDPM:Wipes:Patterns";
        public const string SWRSourceOpsSetMatchDef = "SWR:Source_Ops:Set_Match_Def";
        public const string SWRiDPMTransform = "SWR:iDPM:Transform";
        public const string eDPMTransform = "eDPM:eDPM:Transform";
        public const string eDPMCornerPinning = "eDPM:eDPM:CornerPinning";
        public const string SWRiDPMCornerPinning = "SWR:iDPM:CornerPinning";
        /// <summary>
        /// The third segments of the two router IDs differ from the constant names, so search by
        /// string value when tracing a menu.
        /// </summary>
        public const string SWR_Router_BasicXY = "SWR:Router:Jupiter_BasicXY";
        public const string SWR_Router_MultiLevel = "SWR:Router:Jupiter_MultiLevelXY";
        public const string SWR_Wipes_Mattes = "SWR:Wipes:Mattes";
        public const string SWR_ME_Mattes = "SWR:ME:Mattes";
        public const string SWR_Keyer_Mattes = "SWR:Keyer:Mattes";
        public const string eDPM_Wipes_Mattes = "eDPM:Wipes:Mattes";
        public const string eDPM_Keyer_Mattes = "eDPM:Keyer:Mattes";
        public const string eDPM_SourceOps_eDPM = "eDPM:Source_Ops:eDPM";
        public const string SWR_SourceOps_eDPM = "SWR:Source_Ops:eDPM";
        public const string SWR_SourceOps_Camera = "SWR:Source_Ops:Camera";
        public const string SWR_Keyer_Borderline = "SWR:Keyer:Borderline";
        public const string SWR_iDPM_Borderline = "SWR:iDPM:Borderline";
        public const string eDPM_Keyer_Borderline = "eDPM:Keyer:Borderline";
        public const string eDPM_eDPM_Borderline = "eDPM:eDPM:Borderline";

        public const string SWR_EngSetup_SaveLoad = "SWR:Eng_Setup:Save_Load";
        #endregion

        #region FileIO
        public const string SWR_FileOps_EngSetup = "SWR:File_Ops:Eng_Setup";
        public const string SWR_FileOps_AllFiles = "SWR:File_Ops:All_Files";
        public const string eDPM_FileOps_AllFiles = "eDPM:File_Ops:All_Files";
        public const string SWR_FileOps_eDPM = "SWR:File_Ops:eDPM";
        public const string eDPM_FileOps_eDPMFiles = "eDPM:File_Ops:eDPM_Files";
        public const string SWR_FileOps_ShowFiles = "SWR:File_Ops:Show_Files";
        #endregion

        #region User_Setup
        /// <summary>
        /// Each sub-page ID is SWR_UserSetups_SuitePrefs's value plus ':' and a fourth segment. A
        /// StartsWith test against that constant therefore matches all five sub-pages and the
        /// parent itself.
        /// </summary>
        public const string SWR_UserSetups_SuitePrefs_SafeTitle = "SWR:User_Setups:Suite_Prefs:SafeTitle";
        public const string SWR_UserSetups_SuitePrefs_SourceMemory = "SWR:User_Setups:Suite_Prefs:SourceMemory";
        public const string SWR_UserSetups_SuitePrefs_SourceCorrection = "SWR:User_Setups:Suite_Prefs:SourceCorrection";
        public const string SWR_UserSetups_SuitePrefs = "SWR:User_Setups:Suite_Prefs";
        public const string SWR_UserSetups_SuitePrefs_SourcePatch = "SWR:User_Setups:Suite_Prefs:SourcePatch";
        public const string SWR_UserSetups_SuitePrefs_EmemPrefs = "SWR:User_Setups:Suite_Prefs:EmemPrefs";
        #endregion

        #region Keyer
        public const string SWR_Keyer_Mode = "SWR:Keyer:Mode";
        public const string SWR_Keyer_Priority = "SWR:Keyer:Priority";
        public const string SWR_Keyer_KeyStore = "SWR:Keyer:Key_Store";
        public const string SWR_Keyer_Mask = "SWR:Keyer:Mask";
        #endregion

        #region ME
        public const string SWR_ME_Mode = "SWR:ME:Mode";
        public const string SWR_ME_VideoProc = "SWR:ME:Video_Proc";
        public const string SWR_ME_RGB = "SWR:ME:RGB_Color_Correct";
        public const string SWR_ME_Transition = "SWR:ME:Transition";
        public const string SWR_ME_EffectSend = "SWR:ME:Effects_Send";
        public const string SWR_ME_UserTransition = "SWR:ME:User_Trans";
        /// <summary>
        /// This sits with the ME IDs, but its value is under Source_Ops, so a prefix test for
        /// "SWR:ME:" does not match it.
        /// </summary>
        public const string SWR_ME_SourceSelect = "SWR:Source_Ops:MEs";
        #endregion

        #region EMEM Timeline
        public const string SWR_EMEM_TimelineEdit = "SWR:E_MEM_Timeline:Timeline_Edit"; 
        public const string SWR_EMEM_TimelineView = "SWR:E_MEM_Timeline:Timeline_View";
        #endregion

        #region Macro

        public const string SWR_Macro_Attach = "SWR:Macros:Attach"; 
        #endregion

        #region Others
        /// <summary>
        /// This ID and SWR_CopySwap_Macro hold the same segments in swapped order and are different
        /// strings.
        /// </summary>
        public const string SWR_Macro_CopySwap = "SWR:Macros:Copy_Swap";

        public const string SWR_CopySwap_Macro = "SWR:Copy_Swap:Macro";
        #endregion
        #endregion

        #region All File's extension names

        public const string EXT_FOLDER = "";

        //User's settings in GUI
        public const string EXT_SUIT_PREF = ".GVS";// GALLERY  VIEW SETTINGS 
        public const string EXT_USER_PREF = ".GVU";
        public const string EXT_ENG_SETUP = ".GVE";
        public const string EXT_SUIT_PREF_EMM = ".GVD";
        public const string EXT_SRC_MEM = ".GVM";
        public const string EXT_EMEM = ".GVR";
        public const string EXT_SRC = ".GVK";
        /// <summary>
        /// EXT_IVD and EXT_EDPM share ".DALNONEX", and EXT_USER_TRANS and EXT_SRCTABLE share ".GVT"; the
        /// extension alone cannot tell these file types apart.
        /// </summary>
        public const string EXT_IVD = ".DALNONEX";//Add for IVD  
        public const string EXT_IMD_PREF = ".GVA";//Add IMD User Pref
        public const string EXT_RMEM = ".GVY"; //Add for RMEM
        public const string EXT_GVX = ".GVX";
        public const string EXT_USER_TRANS = ".GVT";
        public const string EXT_EVENT_LIST = ".GVP";
        public const string EXT_REMOTE_AUX = ".GVH";
        public const string EXT_MACRO = ".GVG";
        public const string EXT_BITMAP = ".BMP";
        public const string EXT_STILLSTORE_ENV = ".GVQ";
        public const string EXT_PANEL_PREF = ".GVC";
        public const string EXT_CMEM = ".GVB";
        public const string EXT_PMEM = ".PMEM";
        public const string EXT_SRCRULES = ".GVL";
        public const string EXT_EDPM = ".DALNONEX";//Add for eDPM
        public const string EXT_SRCTABLE = ".GVT";
        /// <summary>
        /// These two extensions are lower case, unlike most here. An ordinal case-sensitive compare
        /// of ".EIF" against this value fails, while a case-insensitive compare matches.
        /// </summary>
        public const string EXT_EIF = ".eif";
        public const string EXT_EAF = ".eaf";
        public const string EXT_CUBE = ".CUBE";

        //Bundle Prefs 
        public const string EXT_SUITE_BUNDLE = ".GVZ";// must to be all Capital lettersbecause of windows uses  capital lettersfor .ZGV
        public const string EXT_USER_BUNDLE = ".GVW";
        public const string EXT_ENG_SETUP_BUNDLE = ".GVN";
        public const string EXT_PANEL_BUNDLE = ".GVJ";
        public const string EXT_SHOW_BROWSABLE_BUNDLE = ".GVV"; // All Browsable(may be loaded) User set, may/may not be in a show bundle

        public const string EXT_IMAGE = ".TIF";
        public const string EXT_SHORTCUT = ".LNK";
        public const string EXT_ZGV = ".ZGV";
        /// <summary>
        /// Each full folder name pairs with a short form below in the same order:
        /// ImageStore/IStore, UserSetups/UserSet, StyleCenter/StyleC and E-MEMTimeline/EMEMTL. The
        /// pairing is by position only.
        /// </summary>
        public const string Image_Store = "ImageStore";
        public const string User_Setup = "UserSetups";
        public const string Style_Center = "StyleCenter";
        public const string EMEM_Timeline = "E-MEMTimeline";
        public const string Image_Store_Short = "IStore";
        public const string User_Setup_Short = "UserSet";
        public const string Style_Center_Short = "StyleC";
        public const string EMEM_Timeline_Short = "EMEMTL";
        #endregion

        #region  File List Area/Control
        /// <summary>
        /// These are verbatim strings, so each backslash is literal. The data path repeats the
        /// parent path as text, so changing one does not change the other.
        /// </summary>
        public const string KayenneLogPath = @"C:\K-FrameLog";
        public const string KayenneLogDataPath = @"C:\K-FrameLog\Data";

        public const string KalypsoUserPath = @"C:\K_FRAME\user";
        public const string MenuDrive = @"C:\";
        /// <summary>
        /// This verbatim string ends in a backslash. A regular literal written the same way would
        /// escape the closing quote and not compile.
        /// </summary>
        public const string MenuDriveName = @"Menu C:\";

        //FTP operation is used the following 3 level directories, the loaction:Ecoaxeon, MMS and ISFTPTemp.
        public const string ftpTempFolder = "MMSTemp";
        public const string ISFTPFolder = "ISFTPTemp";  // isftp means the images we got from Image Store ,  created by the algorithm
        /// <summary>
        /// There are two directories, A and B, for each of suites 1 to 4, giving eight folder
        /// names.
        /// </summary>
        public const string suite1CSADir = "Suite1A";
        public const string suite1CSBDir = "Suite1B";
        public const string suite2CSADir = "Suite2A";
        public const string suite2CSBDir = "Suite2B";
        public const string suite3CSADir = "Suite3A";
        public const string suite3CSBDir = "Suite3B";
        public const string suite4CSADir = "Suite4A";
        public const string suite4CSBDir = "Suite4B";
        #endregion

        #region Register Range

        /// <summary>
        /// Ranges are text in "low-high" form: "1-999" split on '-' gives a low of 1 and a high of
        /// 999. Macro and PMEM ranges start at 1, and the others start at 0.
        /// </summary>
        public const string MacroRegRange = "1-999";
        public const string EmemRegRange = "0-999";
        public const string RmemRegRange = "0-99";
        public const string CmemRegRange = "0-999";
        public const string PmemRegRange = "1-99";
        public const string EDPMRegRange = "0-999";
        #endregion

        #region Image ID

        /// <summary>
        /// These are integer bounds for image IDs. If both ends are allowed, that makes 8999 IDs, 1
        /// through 8999.
        /// </summary>
        public const int MaxImageID = 8999;
        public const int MinImageID = 1;

        #endregion

        #region matte mode type

        /// <summary>
        /// These labels contain spaces and '&amp;', so a comparison must match the text exactly,
        /// spacing included.
        /// </summary>
        public const string AllKeyers = "All Keyers";
        public const string MEOnly = "ME Only";
        public const string KeyerOnly = "Keyer Only";
        public const string BackgroundOnly = "Background Only";
        public const string ME_Keyer = "ME & Keyer";
        public const string ME_Background = "ME & Background";
        public const string AuxOnly = "Aux Only";
        public const string TransformOnly = "Transform Only";
        public const string ChannelOnly = "Channel Only";

        #endregion

        #region  Icon file name
        /// <summary>
        /// Icon names include spaces and hyphens, such as "Panel Prefs" and "R-MEM", so any file
        /// name built from them carries those characters.
        /// </summary>
        public const string IconName_Pmem = "Pmem";
        public const string IconName_Emem = "E-MEM";
        public const string IconName_macro = "Macro";
        public const string IconName_Cmem = "Cue";
        public const string IconName_eDPM = "eDPM";
        public const string IconName_Rmem = "R-MEM";
        public const string IconName_PanelPrefs = "Panel Prefs";
        public const string IconName_SuitePrefs = "Suite Prefs";
        public const string IconName_SourceMemory = "Source Memory";
        public const string IconName_SourceRules = "Source Rules";
        public const string IconName_EngSetup = "Eng Setup";
        public const string IconName_Show = "Show";
        public const string IconName_EventList = "Event List";
        public const string IconName_SourceTable = "Source Tables";
        #endregion  Language
        /// <summary>
        /// These language codes sit after the icon region closes. English carries a region part
        /// ("en-US"), while the other two are bare language tags.
        /// </summary>
        public const string English = "en-US";
        public const string Chinese = "cn";
        public const string German = "de";

        public const string Dot = ".";

        /// <summary>
        /// These are distinct integers named for clip store modes, so compare against these names
        /// rather than literal numbers.
        /// </summary>
        public const int NoneClipStoreEnable = 0;
        public const int SoloClipStoreEnable = 2;
        public const int SummitClipStoreEnable = 4;

        #region Clip Store File's extension names

        public const string EXT_CLIP_FOLDER = ".CMF";

        public const string EXT_CLIP_MOV = ".MOV";
        public const string EXT_CLIP_AVI = ".AVI";
        public const string EXT_CLIP_MXF = ".MXF";
        public const string EXT_CLIP_GXF = ".GXF";
        public const string EXT_CLIP_WAV = ".WAV";
        public const string EXT_CLIP_MPG = ".MPG";

        #endregion

        #region Temp Folder
            /// <summary>
            /// MMSMasterConst's folders here are rooted on C:. MMSTempPath ends in the same name as
            /// ftpTempFolder, but it is a full path rather than a folder name.
            /// </summary>
            public const string MMSTempPath = @"C:\MMSTemp";
            public const string MMSTemp1Path = @"C:\MMSTemp1";
            public const string MMSTemp2Path = @"C:\MMSTemp2";
        #endregion
        #region USB File
            public const string HistoryFavouriteXML = "History_Favourite.xml";
            public const string LoadShowHistoryXML = "LoadShowHistory.xml";
            public const string DevicesControlPref = @"Devices_Control_Pref.xml";
        #endregion
        #region Macro

        public const string MacroTempPath = @"C:\MacroTemp";

        /// <summary>
        /// The version headers differ only in the final digit, V1 to V5, so a prefix test for
        /// "#MACRO:V" matches all five.
        /// </summary>
        public const string MacroV1 = "#MACRO:V1";
        public const string MacroV2 = "#MACRO:V2";
        public const string MacroV3 = "#MACRO:V3";
        public const string MacroV4 = "#MACRO:V4";
        public const string MacroV5 = "#MACRO:V5";

        #endregion

        #region source rules page

        /// <summary>
        /// SourceRules has the same text as IconName_SourceRules, so the two compare equal.
        /// </summary>
        public const string SourceAliasNames = "Source Alias Names";
        public const string SourceRules = "Source Rules";
        public const string SourceRulesPattern = "Source Rules Pattern";
        public const string InsertDelay = "Insert Delay";

        #endregion source rules page
       
        #region SynthPanels
        /// <summary>
        /// Percent limits are integers from 0 to 200.
        /// </summary>
        public const int PercentMaxValue = 200;
        public const int PercentMinValue = 0;

        /// <summary>
        /// Degree limits are doubles that stop at 359.5, so a value of 360 exceeds DegreeMaxValue.
        /// </summary>
        public const double DegreeMaxValue = 359.5;
        public const double DegreeMinValue = 0;
        #endregion

        #region SW Diag tool constants

        public const string SWDiagFileName = "SWDiagStatusLog.txt";

        #endregion
    }
}
