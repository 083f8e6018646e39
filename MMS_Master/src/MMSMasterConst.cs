/*
 * Holds the compile-time constants shared by the menu master code. They cover loopback addresses
 * and ports for the server, panel and clip store simulator, colon-separated menu IDs, file
 * extensions, fixed Windows paths, register ranges, value limits and display strings. Every member
 * is a public const, so each value is copied into the code that uses it when that code is
 * compiled, and changing one means rebuilding its callers. The class has no state and no methods,
 * so no call order applies.
 */
using System;

namespace MMS_Master
{
  /// <summary>
  /// Constant values used by MMSMaster.
  /// </summary>
  public class MMSMasterConst
  {
    #region Client constant variable

    /// <summary> Server Ip address</summary>
    public const string FrameIp = "127.0.0.1";

    /// <summary> Server Port number</summary>
    public const int Port = 5000;

    /// <summary> Panel Ip address </summary>
    public const string PanelIp = "127.0.0.1";

    /// <summary> Panel Port number</summary>
    public const int PanelPort = 56662;

    /// <summary> Clip Store Simulator Ip address</summary>
    public const string ClipStoreSimulatorIp = "127.0.0.1";
    #endregion Client constant variable finished

    /// <summary>
    /// The speed of a double click on the menu screen.  A left click will never have a speed any higher than 0.5
    /// </summary> 
    public const string DoubleClickSpeed = "0.5";

    //MOD Type constant variable.
    #region MOD Types
    public const string SWR = "SWR";
    /// <summary>
    /// These two MOD type strings are also the first segment of every menu ID in the MenuID region,
    /// for example SWR in "SWR:Eng_Setup:Status".
    /// </summary>
    public const string eDPM = "eDPM";
    #endregion MOD Type done

    //The name of the last menu saved in the preferences.
    public const string LastMenu = "SWR::LastMenu";

    #region MenuID
    /// <summary>
    /// Menu IDs are colon-separated paths of MOD type, section and page. This one splits into SWR,
    /// Eng_Setup and Status. The user setup IDs add a fourth sub-page part, and SWREngSetup stops
    /// at the section with only two parts.
    /// </summary>
    public const string SWRFirstShowMenu = "SWR:Eng_Setup:Status";
    /// <summary>
    /// Holds the same string as eDPMTransform, so comparing a menu ID against either constant gives
    /// the same result.
    /// </summary>
    public const string eDPMFirstShowMenu = "eDPM:eDPM:Transform";
    public const string SWREngSetup = "SWR:Eng_Setup";
    public const string SWRiDPMBorderline = "SWR:iDPM:Borderline";
    /// <summary>
    /// SWR_Keyer_Borderline holds this same string, and SWR_iDPM_Borderline matches
    /// SWRiDPMBorderline, so either name of each pair identifies one menu.
    /// </summary>
    public const string SWRKeyerBorderline = "SWR:Keyer:Borderline";
    public const string SWRWipePatterns = "SWR:Wipes:Patterns";
    public const string eDPMWipePatterns = "eDPM:Wipes:Patterns";
    public const string SWRSourceOpsSetMatchDef = "SWR:Source_Ops:Set_Match_Def";
    public const string SWRiDPMTransform = "SWR:iDPM:Transform";
    public const string eDPMTransform = "eDPM:eDPM:Transform";
    public const string eDPMCornerPinning = "eDPM:eDPM:CornerPinning";
    public const string SWRiDPMCornerPinning = "SWR:iDPM:CornerPinning";
    public const string SWRiDPMLighting = "SWR:iDPM:Lighting";
    public const string eDPMLighting = "eDPM:eDPM:Lighting";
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
    public const string SWR_FileOps_EngSetup = "SWR:File_Ops:Eng_Setup";
    public const string SWR_FileOps_AllFiles = "SWR:File_Ops:All_Files";
    public const string eDPM_FileOps_AllFiles = "eDPM:File_Ops:All_Files";
    public const string SWR_FileOps_eDPM = "SWR:File_Ops:eDPM";
    public const string eDPM_FileOps_eDPMFiles = "eDPM:File_Ops:eDPM_Files";
    public const string SWR_FileOps_ShowFiles = "SWR:File_Ops:Show_Files";
	  /// <summary>
	  /// The Suite_Prefs sub-pages share the prefix in SWR_UserSetups_SuitePrefs, so a prefix match
	  /// on that ID also matches all five sub-page IDs.
	  /// </summary>
	  public const string SWR_UserSetups_SuitePrefs_SafeTitle = "SWR:User_Setups:Suite_Prefs:SafeTitle";
    public const string SWR_UserSetups_SuitePrefs_SourceMemory = "SWR:User_Setups:Suite_Prefs:SourceMemory";
    public const string SWR_UserSetups_SuitePrefs_SourceCorrection = "SWR:User_Setups:Suite_Prefs:SourceCorrection";
    public const string SWR_UserSetups_SuitePrefs = "SWR:User_Setups:Suite_Prefs";
    public const string SWR_UserSetups_SuitePrefs_SourcePatch = "SWR:User_Setups:Suite_Prefs:SourcePatch";
    public const string SWR_UserSetups_SuitePrefs_EmemPrefs = "SWR:User_Setups:Suite_Prefs:EmemPrefs";
    public const string SWR_Keyer_Mode = "SWR:Keyer:Mode";
    public const string SWR_Keyer_Priority = "SWR:Keyer:Priority";
    public const string SWR_Keyer_KeyStore = "SWR:Keyer:Key_Store";
    public const string SWR_Keyer_Mask = "SWR:Keyer:Mask";
    public const string SWR_ME_Mode = "SWR:ME:Mode";
    public const string SWR_ME_VideoProc = "SWR:ME:Video_Proc";
    public const string SWR_ME_RGB = "SWR:ME:RGB_Color_Correct";
    public const string SWR_ME_Transition = "SWR:ME:Transition";
    public const string SWR_ME_EffectSend = "SWR:ME:Effects_Send";
    public const string SWR_ME_UserTransition = "SWR:ME:User_Trans";
    /// <summary>
    /// Despite ME in its name, this ID sits under the Source_Ops section, not the ME section.
    /// </summary>
    public const string SWR_ME_SourceSelect = "SWR:Source_Ops:MEs";

    public const string SWR_EMEM_TimelineEdit = "SWR:E_MEM_Timeline:Timeline_Edit";
    public const string SWR_EMEM_TimelineView = "SWR:E_MEM_Timeline:Timeline_View";
    public const string SWR_Macro_Attach = "SWR:Macros:Attach";
    /// <summary>
    /// This and SWR_CopySwap_Macro swap section and page, so they are two distinct IDs that never
    /// compare equal.
    /// </summary>
    public const string SWR_Macro_CopySwap = "SWR:Macros:Copy_Swap";
    public const string SWR_CopySwap_Macro = "SWR:Copy_Swap:Macro";
    
    #endregion

    #region File Extension
    public const string EXT_FOLDER = "";
    
    /// <summary>
    /// Extensions are stored with a leading dot and mostly in upper case, but the eif, eaf, isf and
    /// iaf entries are lower case. A case-sensitive comparison therefore matches only names written
    /// in the same case as the constant.
    /// </summary>
    public const string EXT_SUIT_PREF = ".GVS";

    public const string EXT_USER_PREF = ".GVU";

    public const string EXT_ENG_SETUP = ".GVE";

    public const string EXT_SUIT_PREF_EMM = ".GVD";

    public const string EXT_SRC_MEM = ".GVM";
    public const string EXT_EMEM = ".GVR";
    public const string EXT_SRC = ".GVK";
    /// <summary>
    /// EXT_IVD and EXT_EDPM are both ".DALNONEX", and EXT_USER_TRANS and EXT_SRCTABLE are both ".GVT".
    /// The extension alone cannot tell these file kinds apart.
    /// </summary>
    public const string EXT_IVD = ".DALNONEX";
    public const string EXT_IMD_PREF = ".GVA";
    public const string EXT_RMEM = ".GVY";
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
    public const string EXT_EDPM = ".DALNONEX";
    public const string EXT_SRCTABLE = ".GVT";
    public const string EXT_EIF = ".eif";
    public const string EXT_EAF = ".eaf";
    public const string EXT_ISF = ".isf";
    public const string EXT_IAF = ".iaf";
    public const string EXT_XLSX = ".XLSX";
    public const string EXT_IPE = ".IPE";
    public const string EXT_CUBE = ".CUBE";
    /// <summary>
    /// The five bundle extensions are separate from the single-file extensions above, so a bundle
    /// and its contents are told apart by extension.
    /// </summary>
    public const string EXT_SUITE_BUNDLE = ".GVZ";
    public const string EXT_USER_BUNDLE = ".GVW";
    public const string EXT_ENG_SETUP_BUNDLE = ".GVN";
    public const string EXT_PANEL_BUNDLE = ".GVJ";
    public const string EXT_SHOW_BROWSABLE_BUNDLE = ".GVV";
    public const string EXT_IMAGE = ".TIF";
    public const string EXT_SHORTCUT = ".LNK";
    public const string EXT_ZGV = ".ZGV"; 
    #endregion File Extension

    #region File Type
    /// <summary>
    /// Each long file type name pairs with a short form below, for example "ImageStore" with
    /// "IStore" and "E-MEMTimeline" with "EMEMTL".
    /// </summary>
    public const string Image_Store =  "ImageStore";
    public const string User_Setup =  "UserSetups";
    public const string Style_Center =  "StyleCenter";
    public const string EMEM_Timeline =  "E-MEMTimeline";

    public const string Image_Store_Short =  "IStore";
    public const string User_Setup_Short =  "UserSet";
    public const string Style_Center_Short =  "StyleC";
    public const string EMEM_Timeline_Short =  "EMEMTL";
    #endregion

    #region Kayenne

    public const string KayenneLogPath = @"C:\K-FrameLog";
    /// <summary>
    /// Concatenated at compile time from the log path, which gives C:\K-FrameLog\Data.
    /// </summary>
    public const string KayenneLogDataPath = KayenneLogPath + @"\" + "Data";
    public const string KalypsoUserPath = @"C:\K_FRAME\user";

    #endregion

    #region Menu Drive/Path
    public const string MenuDrive = @"C:\";
    /// <summary>
    /// The escaped backslash yields the text Menu C:\, which is MenuDrive with "Menu " in front.
    /// </summary>
    public const string MenuDriveName = "Menu C:\\";
    /// <summary>
    /// Unlike MMSTempPath, this and ISFTPFolder are bare folder names with no drive or parent path.
    /// </summary>
    public const string ftpTempFolder = @"MMSTemp";
    public const string ISFTPFolder = "ISFTPTemp";
    /// <summary>
    /// Eight folder names, an A and a B for each of suites 1 to 4.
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

    #region Registers
    /// <summary>
    /// Ranges are strings of the form low-high, so callers must parse them. Lower bounds differ:
    /// macros and PMEMs start at 1, while E-MEM, R-MEM, CMEM and eDPM start at 0.
    /// </summary>
    public const string MacroRegRange = "1-999";
    public const string EmemRegRange = "0-999";
    public const string RmemRegRange = "0-99";
    public const string CmemRegRange = "0-999";
    public const string PmemRegRange = "1-99";
    public const string EDPMRegRange = "0-999";
    /// <summary>
    /// With MinImageID, this bounds image IDs to the span 1 to 8999.
    /// </summary>
    public const int MaxImageID = 8999; // RFU Image IDs should not be used for anything other than RFU images.
    public const int MinImageID = 1;  // ImageID=0 indicates no images, so it shouldnt be used
    #endregion

    #region Modifier Key
    /// <summary>
    /// These are display strings for modifier-key scopes and are compared as text, so spacing and
    /// the ampersand must match exactly.
    /// </summary>
    public const string AllKeyers = "All Keyers";
    public const string MEOnly = "ME Only";
    public const string KeyerOnly  = "Keyer Only"; 
    public const string BackgroundOnly = "Background Only";
    public const string ME_Keyer = "ME & Keyer";
    public const string ME_Background = "ME & Background";
    public const string AuxOnly = "Aux Only";
    public const string TransformOnly = "Transform Only";
    public const string ChannelOnly = "Channel Only";    
    #endregion

    #region Icon names : Please refer to "MMS_Window/Common/MMS_Image.xaml"
    public const string IconName_Pmem = "Pmem";
    /// <summary>
    /// Some icon names differ from the related type names: CMEM maps to "Cue", R-MEM keeps its
    /// hyphen, and IPE maps to "IP Config".
    /// </summary>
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
    public const string IconName_Cube = "Cube";
    public const string IconName_XLSX = "XLSX";
    public const string IconName_IPE = "IP Config";
    
    #endregion

    #region Language resource
    /// <summary>
    /// Only English carries a region suffix; Chinese and German are bare two-letter codes.
    /// </summary>
    public const string English = "en-US";
    public const string Chinese = "cn";
    public const string German = "de";
    #endregion

    /// <summary>
    /// One MMSMasterConst has a capability of having only one dot in a path.
    /// A path should not have dots more than what this constant value specifies.
    /// </summary>
    public const string Dot = ".";


    #region Register Name type
    /// <summary>
    /// These are compared as named values and are not consecutive: 0, 2 and 4.
    /// </summary>
    public const int NoneClipStoreEnable = 0;
    public const int SoloClipStoreEnable = 2;
    public const int SummitClipStoreEnable = 4;
    #endregion Clip store regsiter name type

    #region Clip File extend name
    public const string EXT_CLIP_FOLDER = ".CMF";
    public const string EXT_CLIP_MOV = ".MOV";
    public const string EXT_CLIP_AVI = ".AVI";
    public const string EXT_CLIP_MXF = ".MXF";
    public const string EXT_CLIP_GXF = ".GXF";
    public const string EXT_CLIP_WAV = ".WAV";
    public const string EXT_CLIP_MPG = ".MPG";
    #endregion Clip File extend name

    #region MMSTempPath
    /// <summary>
    /// Three absolute temp folders on drive C, each distinct by its numeric suffix.
    /// </summary>
    public const string MMSTempPath = @"C:\MMSTemp";
    public const string MMSTemp1Path = @"C:\MMSTemp1";
    public const string MMSTemp2Path = @"C:\MMSTemp2";
    #endregion MMSTempPath
    public const string HistoryFavouriteXML = "History_Favourite.xml";
    public const string LoadShowHistoryXML = "LoadShowHistory.xml";
    public const string DevicesControlPref = "Devices_Control_Pref.xml";

    #region MacroTempPath    
    public const string MacroTempPath = @"C:\MacroTemp";
    /// <summary>
    /// Macro version header strings differ only in the final digit, from V1 to V5.
    /// </summary>
    public const string MacroV1 = "#MACRO:V1";
    public const string MacroV2 = "#MACRO:V2";
    public const string MacroV3 = "#MACRO:V3";
    public const string MacroV4 = "#MACRO:V4";
    public const string MacroV5 = "#MACRO:V5";
    #endregion MacroTempPath

    #region .CMF (Clip Media Folder) subpath
    /// <summary>
    /// These subpath names contain spaces; SourceRules has the same text as IconName_SourceRules.
    /// </summary>
    public const string SourceAliasNames = "Source Alias Names";
    public const string SourceRules = "Source Rules";
    public const string SourceRulesPattern = "Source Rules Pattern";
    public const string InsertDelay = "Insert Delay";
    #endregion .CMF (Clip Media Folder) subpath

    #region PercentMaxValue
    /// <summary>
    /// Percent values run from 0 to 200, so a value may exceed 100.
    /// </summary>
    public const int PercentMaxValue = 200;
    public const int PercentMinValue = 0;
    
    /// <summary>
    /// The degree range stops at 359.5, short of a full 360.
    /// </summary>
    public const double DegreeMaxValue = 359.5;
    public const double DegreeMinValue = 0;
    #endregion PercentMaxValue

    #region SW_Diag_StatusLog file
    /// <summary>
    /// A bare file name with no directory part.
    /// </summary>
    public const string SWDiagFileName = "SWDiagStatusLog.txt";
    
    #endregion SW_Diag_StatusLog file

  }
}
