/*
 * Holds fixed sizes, limits, channel ranges, folder paths and string keys used across the Devices
 * code; it has no methods and no state that changes at run time. Every member is a C# const, so it
 * is implicitly static and its value is compiled into each referencing assembly, which must be
 * rebuilt after any value here changes. Several counts come in Missouri and Enchilada pairs, with
 * the same quantity sized differently for each.
 */
namespace Devices
{
    public class DeviceConst
    {
        #region E-MEM System

        /// <summary>
        /// Counts in this region are plain array or loop sizes; nothing here checks them against
        /// each other.
        /// </summary>
        public const int NumOfMEPerFrame = 5;
        public const int NumOfBkgdGenPerFrame = 2;
        public const int NumOfSystemNode = 16;
        public const int NumOfEDPM = 1;
        public const int NumOfKeyer = 6;
        public const int NumOfHalfKeyer = 2;
        /// <summary>
        /// Where a Missouri/Enchilada pair exists, the Enchilada value is the larger or equal one,
        /// e.g. 6 backgrounds against 4.
        /// </summary>
        public const int NumOfEnchiladaBackground = 6;
        public const int NumOfMissouriBackground = 4;


        public const int NumOfPartition = 2;
        public const int NumOfPartitionTransWipe = 2;
        public const int NumOfComplexWipeGenerator = 4;
        public const int NumOfMatchDef = 16;
        public const int NumOfSetDef = 8;
        /// <summary>
        /// The unprefixed EDPM channel count of 6 equals the Enchilada value, not the Missouri
        /// value of 4.
        /// </summary>
        public const int NumOfEDPMChannel = 6;
        public const int NumOfMissouriEDPMChannel = 4;
        public const int NumOfEnchiladaEDPMChannel = 6;
        public const int NumOfMissouriEmemSublevels = 30;
        public const int NumOfEnchiladaEmemSublevels = 51;
        public const int NumOfLogicalSource = 200;
        /// <summary>
        /// The unprefixed value of 300 likewise equals the Enchilada value rather than the Missouri
        /// value of 96.
        /// </summary>
        public const int NumOfDynamicEngID = 300;
        public const int NumOfMissouriDynamicEngID = 96;
        public const int NumOfEnchiladaDynamicEngID = 300;
        public const int NumOfEngID = 147;
        public const int NumOfMissouriPhysicalOutputID = 48;
        public const int NumOfEnchiladaPhysicalOutputID = 96;
        public const int NumOfMissouriLogicalAuxBus = 46;
        public const int NumOfEnchiladaLogicalAuxBus = 96;
        public const int NumOfSuites = 2;
        #endregion

        #region SSM/E-MEM System

        public const int NumOfTallyCalculator = 6;
        public const int NumOfTallyType = 4;

        public const int NumOfCtrlPointIDType = 16;
        public const int NumOfCtrlSurfaceIDType = 4;

        public const int NumOfRemoteAuxPanel = 40;

        public const int NumOfTallyRelayBlk = 5;
        public const int NumOfTallyRelayInstance = 6;
        public const int NumOfTallyRelayColor = 3;
        public const int NumOfTallyMVSuite = 2;
        public const int NumOfTallyRelayBlkRelayInstance = 24;


        public const int NumOfStillStoreOutput = 6;
        public const int NumOfStillStoreInput = 3;
        
        public const int NumOfOutputSourcesNames = 147;

        public const int NumOfExtDevice = 32;
        public const int NumOfGFXDevices = 4;
        public const int NumOfImageStoreChannels = 10;

        public const int NumOfPBus = 24;
        public const int NumOfTrigger = 16;

        public const int NumOfGPIOutput = 32;
        public const int NumOfGPIInput = 32;

        public const int NumOfMacro = 999;
        public const int NumOfEnchiladaGPIOutputPhysical = 40;
        public const int NumOfMissouriGPIOutputPhysical = 32;
        public const int NumOfRelay = 24;

        public const int NumOfMEID = 5;
        public const int NumOfMEBusID = 12;
        public const int NumOfSurfacePanelButtonMap = 200;
        public const int NumOfStillStoreInputBus = 9;
        public const int NumOfStillStoreInputPair = 3;

        public const int NumOfClipStoreChannel = 4;


        public const int MaxCache = 1000;

        public const int NumOfLocalAuxDelegation = 35;
        public const int NumOfEMEM = 1000;

        public const int NumOfChannelPair = 3;

        public const int NumOfCrossButtonMap = 3;
        
        public const int NumOfCameraSource = 99;
        public const int NumOfMissouriBkgdBusPair = 2;
        public const int NumOfEnchiladaBkgdBusPair = 3;

        /// <summary>
        /// The leading backslash makes this a suffix to append to some base folder, not a full
        /// path.
        /// </summary>
        public const string TempImageDir ="\\Images\\Temp";

        /// <summary>
        /// These three are absolute paths on the C drive, escaped as ordinary C# strings.
        /// </summary>
        public const string MMSTempPath = "C:\\MMSTemp";
        public const string MMSTemp1Path = "C:\\MMSTemp1";
        public const string MMSTemp2Path = "C:\\MMSTemp2";

        /// <summary>
        /// Together with MinImageID, this bounds image IDs; if both ends are inclusive, 8999 IDs
        /// are possible.
        /// </summary>
        public const int MaxImageID = 8999;
        public const int MinImageID = 1;
 
        /// <summary>
        /// Channel numbers form contiguous, non-overlapping ranges: ext devices 1 to 28, clip store
        /// 29 to 32, image store 33 to 42, graphics 43 to 46. Counted inclusively, 32 - 29 + 1 = 4
        /// matches NumOfClipStoreChannel, 42 - 33 + 1 = 10 matches NumOfImageStoreChannels, and 46
        /// - 43 + 1 = 4 matches NumOfGFXDevices, so a range and its count must change together.
        /// </summary>
        public const int FirstExtDeviceChannel = 1;
        public const int LastExtDeviceChannel = 28;

        public const int FirstClipStoreChannel = 29;
        public const int LastClipStoreChannel = 32;

        public const int FirstImageStoreDeviceChannel = 33;
        public const int LastImageStoreDeviceChannel = 42;

        public const int FirstGfxDeviceChannel = 43;
        public const int LastGfxDeviceChannel = 46;

        public const int NumberOfGangDevices = 42;
 
        /// <summary>
        /// Written as a .NET culture name, the form CultureInfo accepts.
        /// </summary>
        public const string defaultCulture = "en-US";

        #endregion

        #region AuxBusEditor: Aux Buses Keys

        /// <summary>
        /// These are string keys, so any lookup using them depends on an exact, case-sensitive
        /// match of the text.
        /// </summary>
        public const string AuxBusBKey = "BKey";
        public const string AuxBusBVideo = "BVideo";

        #endregion

    }
}
