/*
 * Models one eDPM effects device as a tree of observable collections (channels, partitions,
 * complex wipe generators, wipe/TE/global TE/keyer paths, and nested matte groups) that the
 * constructor builds once. Device IDs come in two forms: enum names built from strings, or numbers
 * built from the low four bits of the device's DID plus multiples of 16. Changes to global
 * presence, suite and model properties all feed one handler, which recomputes the inherited
 * isEnabledPresentProperty. Once the caller attaches handlers to each path's Type and Hold
 * properties, any change recomputes the device-wide _Type and _Hold by ANDing one-hot encodings.
 */
#region Using

using Devices.CplParameters;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using CsLib;
using System.Net.Sockets;
using LogNut;

#endregion

namespace Devices
{
    /// <summary>
    /// Represents an eDPM effects device with its channels, partitions and paths.
    /// </summary>
    public class eDPM : MixEffectBase
    {
        #region Member Variables

        /// <summary>
        /// One eDPMChannel per channel reported by the resource model, filled by CreateChannels
        /// during construction.
        /// </summary>
        ObservableCollection<eDPMChannel> channel;
        /// <summary>
        /// Created in the constructor with its own fixed DID, independent of the DID passed to this
        /// device.
        /// </summary>
        MasterEMemLevel masterEMEM;

        /// <summary>
        /// Combined type of all relevant paths, written by UpdateMixEffectPathType: 1 to 4 when
        /// every path agrees, otherwise 0.
        /// </summary>
        protected DeviceProperty _Type = new DeviceProperty("Type", null);
        /// <summary>
        /// Set to false in the constructor, then changed only through ChangeIsChecked and
        /// SetIsChecked.
        /// </summary>
        protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", null);
        /// <summary>
        /// Combined hold state of all relevant paths, written by UpdateMixEffectPathHold with the
        /// same agree-or-zero rule as _Type.
        /// </summary>
        protected DeviceProperty _Hold = new DeviceProperty("Hold", null);
        /// <summary>
        /// These four lists remember each Type property that AssignTypePropertyChangedEventHandler
        /// subscribed to, so UnassignTypePropertyChangedEventHandler can detach exactly those
        /// handlers.
        /// </summary>
        private List<DeviceProperty> dpWipe;
        private List<DeviceProperty> dpTE;
        private List<DeviceProperty> dpGlobalTE;
        private List<DeviceProperty> dpKeyer;

        /// <summary>
        /// Same role as the Type lists above, but for the Hold properties subscribed by
        /// AssignHoldPropertyChangedEventHandler.
        /// </summary>
        private List<DeviceProperty> dpWipeHold;
        private List<DeviceProperty> dpTEHold;
        private List<DeviceProperty> dpGlobalTEHold;
        private List<DeviceProperty> dpKeyerHold;

        #endregion // Member Variables

        #region Properties

        public ObservableCollection<eDPMChannel> Channel
        {
            get { return channel; }
        }

        public IProperty Type
        {
            get { return _Type; }
        }

        public IProperty HoldSet
        {
            get { return _Hold; }
        }

        public IProperty IsChecked
        {
            get { return _IsChecked; }
        }

        /// <summary>
        /// Holds two mattes added by the constructor: the partition 1 trans wipe at index 0 and the
        /// partition 2 trans wipe at index 1.
        /// </summary>
        public ObservableCollection<Matte> PartitionTransWipe
        {
            get { return _partitiontranswipe; }
        }
        /// <summary>
        /// The constructor adds the primary TransPartition at index 0 and the secondary at index 1;
        /// each holds a color matte and a wipe matte.
        /// </summary>
        public ObservableCollection<TransPartition> PriSecPartition
        {
            get { return prisecpartition; }
        }

        /// <summary>
        /// The constructor adds the primary TransPartition at index 0 and the secondary at index 1;
        /// each holds two MatteGen groups of color mattes.
        /// </summary>
        public ObservableCollection<TransPartition> PriSecClrPartition
        {
            get { return prisecclrpartition; }
        }

        public MasterEMemLevel MasterEMEMLevel
        {
            get { return masterEMEM; }
        }

        #endregion // Properties

        #region Constructors

        /// <summary>
        /// Every collection is created before the Create* calls run, because those methods add to
        /// the collections. A DID name missing from E_DID makes Enum.Parse throw ArgumentException
        /// here, so construction fails.
        /// </summary>
        public eDPM(string Name, E_DID DID)
            : base(Name, DID)
        {
            (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged += OnWhatSuiteAmIPropertyChanged;
            SubscribeToEDPMMEAcquireList();
            // Only the EDPM 1 present DID gets presence subscriptions; see SubscribeToDevPresent.
            SubscribeToDevPresent(DID);
            

            // initialize the device channels

            channel = new ObservableCollection<eDPMChannel>();

            this._partitions = new ObservableCollection<Partition>();

            this._complexwipegenerators = new ObservableCollection<ComplexWipeGenerator>();

            this._wipePath = new ObservableCollection<MEWipePath>();

            this._tePath = new ObservableCollection<METEPath>();

            this._globalTEPath = new ObservableCollection<MEGlobalTEPath>();

            this._edpmKeyerPath = new ObservableCollection<eDPMKeyerPath>();

            prisecpartition = new ObservableCollection<MixEffectBase.TransPartition>();
            prisecclrpartition = new ObservableCollection<MixEffectBase.TransPartition>();

            

            this._partitiontranswipe = new ObservableCollection<Matte>();
            masterEMEM = new MasterEMemLevel("EDPMMasterEMEMLevel", E_DID.kDIDEDPMMasterEMEMLevel);

            // The channel count comes from the frame's resource model, so it can be zero, which
            // leaves the collection empty.
            CreateChannels(Frame.Instance.ResourceModel.NumberOfEDPMChannel);
            CreatePartitions();

            // The generator count is fixed at four here, giving kDIDEDPM1ComplexWipe1 through
            // kDIDEDPM1ComplexWipe4.
            CreateComplexWipeGenerators(4);

            CreateWipePath();
            CreateTEPath();
            CreateGlobalTEPath();
            CreateKeyerPath();

            // These lists start empty; they fill only when the Assign*PropertyChangedEventHandler
            // methods run after construction.
            dpWipe = new List<DeviceProperty>();
            dpTE = new List<DeviceProperty>();
            dpGlobalTE = new List<DeviceProperty>();
            dpKeyer = new List<DeviceProperty>();

            dpWipeHold = new List<DeviceProperty>();
            dpTEHold = new List<DeviceProperty>();
            dpGlobalTEHold = new List<DeviceProperty>();
            dpKeyerHold = new List<DeviceProperty>();

            // Gives IsChecked a boolean value, so ChangeIsChecked starts from false and its first
            // call returns true.
            _IsChecked.ModifyProperty(false);

            /* TRANS PARTITION (PRIMARY / SECONDARY) */
            //PRIMARY
            E_DID partitionwipegenprimaryDID = (E_DID)Enum.Parse(typeof(E_DID), "kDIDEDPM" + 1 + "Partition1");
            // All enum names in this constructor hard-code unit number 1 (for example
            // "kDIDEDPM1Partition2"), whatever DID was passed in.
            E_DID partitionwipegensecondaryDID = (E_DID)Enum.Parse(typeof(E_DID), "kDIDEDPM" + 1 + "Partition2");

            // These concatenate to "EDPM 1 Pri" and "EDPM 1 Sec".
            string priName = "EDPM" + " " + 1 + " " + "Pri";
            string secName = "EDPM" + " " + 1 + " " + "Sec";

            //MATTE
            Matte colorPrimatte = new Matte(priName, partitionwipegenprimaryDID);
            // The color and wipe mattes for one side share a name and DID; they differ only in the
            // sub-mattes the next loop adds to them.
            Matte colorSecmatte = new Matte(secName, partitionwipegensecondaryDID);

            Matte wipePrimatte = new Matte(priName, partitionwipegenprimaryDID);
            Matte wipeSecmatte = new Matte(secName, partitionwipegensecondaryDID);

           

            // i selects the partition (1 fills the Pri mattes, 2 fills the Sec mattes) and j
            // selects the wipe generator. Each pass adds the Trans1 DID to the color matte and the
            // Trans2 DID to the wipe matte. For example, i=2, j=1 parses
            // "kDIDEDPM1Partition2Trans1WipeGen1" into colorSecmatte and
            // "kDIDEDPM1Partition2Trans2WipeGen1" into wipeSecmatte. So each of the four mattes
            // ends with two sub-mattes.
            for (int i = 1; i <= 2; i++)
            {
                string tmpTransPriWipeGenPath = "kDIDEDPM" + 1 + "Partition" + i + "Trans1";
                string tmpTransSecWipeGenPath = "kDIDEDPM" + 1 + "Partition" + i + "Trans2";
                for (int j = 1; j <= 2; j++)
                {

                   
                    E_DID transwipegenprimaryDID = (E_DID)Enum.Parse(typeof(E_DID), tmpTransPriWipeGenPath + "WipeGen" + j);
                    E_DID transwipegensecondaryDID = (E_DID)Enum.Parse(typeof(E_DID), tmpTransSecWipeGenPath + "WipeGen" + j);
                    

                    if (i == 1)
                    {

                        // The display name is the same for both values of j; only the DID tells
                        // the two sub-mattes apart.
                        colorPrimatte.AddMatteTrans(new Matte("Pri Trans Wipe " + 1, transwipegenprimaryDID));
                        wipePrimatte.AddMatteTrans(new Matte("Pri Trans Wipe " + 2, transwipegensecondaryDID));
                    }
                    else if (i == 2)
                    {
                        colorSecmatte.AddMatteTrans(new Matte("Sec Trans Wipe " + 1, transwipegenprimaryDID));
                        wipeSecmatte.AddMatteTrans(new Matte("Sec Trans Wipe " + 2, transwipegensecondaryDID));
                    }
                }
                tmpTransPriWipeGenPath = null;
                tmpTransSecWipeGenPath = null;
            }

            // Both TransPartitions carry the device-present DID rather than a partition DID.
            TransPartition ptp = new TransPartition("Primary Wipe", E_DID.kDIDEDPM1Present);
            TransPartition stp = new TransPartition("Secondary Wipe", E_DID.kDIDEDPM1Present);

            ptp.AddWipePartition(colorPrimatte);
            ptp.AddWipePartition(wipePrimatte);
            stp.AddWipePartition(colorSecmatte);
            stp.AddWipePartition(wipeSecmatte);

            // The primary group must go in first, because it is addressed as index 0 and the
            // secondary as index 1.
            prisecpartition.Add(ptp);
            prisecpartition.Add(stp);

            /* TRANS WIPE (PRIMARY / SECONDARY) */
            //PRIMARY
            E_DID transwipeprimaryDID = (E_DID)Enum.Parse(typeof(E_DID), "kDIDEDPM" + 1 + "Partition1TransWipe1");
            //SECONDARY
            E_DID transwipesecondaryDID = (E_DID)Enum.Parse(typeof(E_DID), "kDIDEDPM" + 1 + "Partition2TransWipe1");

            
            // Both labels format to "ME 1 ..." because the value passed is fixed at 1.
            Matte transwipeprimatte = new Matte(string.Format("ME {0} Partition 1 Trans Wipe", 1), transwipeprimaryDID);
            Matte transwipesecmatte = new Matte(string.Format("ME {0} Partition 2 Trans Wipe", 1), transwipesecondaryDID);

            _partitiontranswipe.Add(transwipeprimatte);
            _partitiontranswipe.Add(transwipesecmatte);


            /* TRANS PARTITION COLOR GEN (PRIMARY / SECONDARY) */
            //PRIMARY
            Matte colorPrimatteGen1First = new Matte(priName, partitionwipegenprimaryDID);
            // The four colorPrimatte* mattes use the primary name and partition DID. The four
            // wipePrimatte* mattes use the secondary name and DID, and they end up under the
            // secondary TransPartition.
            Matte colorPrimatteGen1Second = new Matte(priName, partitionwipegenprimaryDID);

            Matte colorPrimatteGen2First = new Matte(priName, partitionwipegenprimaryDID);
            Matte colorPrimatteGen2Second = new Matte(priName, partitionwipegenprimaryDID);

            Matte wipePrimatteGen1First = new Matte(secName, partitionwipegensecondaryDID);
            Matte wipePrimatteGen1Second = new Matte(secName, partitionwipegensecondaryDID);

            Matte wipePrimatteGen2First = new Matte(secName, partitionwipegensecondaryDID);
            Matte wipePrimatteGen2Second = new Matte(secName, partitionwipegensecondaryDID);
            
            // i picks the partition, j the trans wipe and k the color. Each pass adds one Gen1
            // color and one Gen2 color. For example, i=1, j=2, k=1 adds
            // "kDIDEDPM1Partition1TransWipe2Gen1Color1" to colorPrimatteGen2First and
            // "...TransWipe2Gen2Color1" to colorPrimatteGen2Second. Each of the eight mattes ends
            // with two colors.
            for (int i = 1; i <= 2; i++)
            {
                string tmpTransPriColor = "kDIDEDPM" + 1 + "Partition" + i;
                // Both prefixes are the same string; primary and secondary differ only in the Gen1
                // or Gen2 suffix added below.
                string tmpTransSecColor = "kDIDEDPM" + 1 + "Partition" + i;
                
                for (int j = 1; j <= 2; j++)
                {

                    string tmpTransPriWipePath = tmpTransPriColor + "TransWipe" + j;
                    string tmpTransSecWipePath = tmpTransSecColor + "TransWipe" + j;

                    for (int k = 1; k <= 2; k++)
                    {
                        E_DID transcolorprimaryDID = (E_DID)Enum.Parse(typeof(E_DID), tmpTransPriWipePath + "Gen1" + "Color" + k);
                        E_DID transcolorsecondaryDID = (E_DID)Enum.Parse(typeof(E_DID), tmpTransSecWipePath + "Gen2" + "Color" + k);

                        // i=1 fills the primary (colorPrimatte*) mattes and i=2 fills the
                        // secondary-named (wipePrimatte*) mattes. Inside each, j=1 goes to the
                        // Gen1* pair and j=2 to the Gen2* pair.
                        if (i == 1)
                        {
                            if (j == 1)
                            {
                                colorPrimatteGen1First.AddColors(new Matte("Pri Trans 1 Wipe Gen 1", transcolorprimaryDID));
                                colorPrimatteGen1Second.AddColors(new Matte("Pri Trans 1 Wipe Gen 2", transcolorsecondaryDID));
                            }
                            else if (j == 2)
                            {
                                colorPrimatteGen2First.AddColors(new Matte("Pri Trans 2 Wipe Gen 1", transcolorprimaryDID));
                                colorPrimatteGen2Second.AddColors(new Matte("Pri Trans 2 Wipe Gen 2", transcolorsecondaryDID));
                            }
                        }
                        else if (i == 2)
                        {
                            if (j == 1)
                            {
                                wipePrimatteGen1First.AddColors(new Matte("Sec Trans 1 Wipe Gen 1", transcolorprimaryDID));
                                wipePrimatteGen1Second.AddColors(new Matte("Sec Trans 1 Wipe Gen 2", transcolorsecondaryDID));
                            }
                            else if (j == 2)
                            {
                                wipePrimatteGen2First.AddColors(new Matte("Sec Trans 2 Wipe Gen 1", transcolorprimaryDID));
                                wipePrimatteGen2Second.AddColors(new Matte("Sec Trans 2 Wipe Gen 2", transcolorsecondaryDID));
                            }
                        }

                    }
                    tmpTransPriWipePath = null;
                    tmpTransSecWipePath = null;
                }
                tmpTransPriColor = null;
                tmpTransSecColor = null;
            }
            TransPartition prPartition = new TransPartition("Primary Wipe", E_DID.kDIDEDPM1Present);
            TransPartition seTransPartition = new TransPartition("Secondary Wipe", E_DID.kDIDEDPM1Present);

            // pPG1 and sPG1 gather the TransWipe1 mattes, and pPG2 and sPG2 gather the TransWipe2
            // mattes. Each MatteGen holds a Gen1 matte and then a Gen2 matte.
            MatteGen pPG1 = new MatteGen(priName, partitionwipegenprimaryDID);
            MatteGen pPG2 = new MatteGen(priName, partitionwipegenprimaryDID);
            MatteGen sPG1 = new MatteGen(secName, partitionwipegensecondaryDID);
            MatteGen sPG2 = new MatteGen(secName, partitionwipegensecondaryDID);

            pPG1.AddPartition(colorPrimatteGen1First);
            pPG1.AddPartition(colorPrimatteGen1Second);
            pPG2.AddPartition(colorPrimatteGen2First);
            pPG2.AddPartition(colorPrimatteGen2Second);

            sPG1.AddPartition(wipePrimatteGen1First);
            sPG1.AddPartition(wipePrimatteGen1Second);
            sPG2.AddPartition(wipePrimatteGen2First);
            sPG2.AddPartition(wipePrimatteGen2Second);

            prPartition.AddTransPartition(pPG1);
            prPartition.AddTransPartition(pPG2);
            seTransPartition.AddTransPartition(sPG1);
            seTransPartition.AddTransPartition(sPG2);

            // As with prisecpartition, the primary group sits at index 0 and the secondary at
            // index 1.
            prisecclrpartition.Add(prPartition);
            prisecclrpartition.Add(seTransPartition);

            priName = null;
            secName = null;

            
        }





        #endregion // Constructors

        #region EDPM Present Node Handling

        /// <summary>
        /// For any DID other than kDIDEDPM1Present nothing is subscribed, so the presence state for
        /// other units is never recomputed here. All eight sources share one handler, which
        /// rebuilds the state from current values every time; the order in which changes arrive
        /// therefore does not matter.
        /// </summary>
        private void SubscribeToDevPresent(E_DID did)
        {
            if (did == E_DID.kDIDEDPM1Present)
            {
                (Frame.Instance.Sys_Global.PhysicalEDPM1Present as DeviceProperty).PropertyChanged +=
                    OnDevPresentPropertyChanged;

                (this.IsEnabled as DeviceProperty).PropertyChanged += OnDevPresentPropertyChanged;

                (Frame.Instance.Sys_Global.SystemActiveEDPMs as DeviceProperty).PropertyChanged +=
                    OnDevPresentPropertyChanged;

                (Frame.Instance.Sys_Global.LogicalEDPMAcquiredSuite as DeviceProperty).PropertyChanged += 
                    OnDevPresentPropertyChanged;

                (Frame.Instance.SysSuite2_Global.LogicalEDPMAcquiredSuite as DeviceProperty).PropertyChanged +=
                    OnDevPresentPropertyChanged;

                (Frame.Instance.SysSuite3_Global.LogicalEDPMAcquiredSuite as DeviceProperty).PropertyChanged +=
                    OnDevPresentPropertyChanged;

                (Frame.Instance.SysSuite4_Global.LogicalEDPMAcquiredSuite as DeviceProperty).PropertyChanged +=
                    OnDevPresentPropertyChanged;

                (Frame.Instance.SystemSwitcher_Global.SystemModel as DeviceProperty).PropertyChanged +=
                    OnDevPresentPropertyChanged;
            }
        }
        /// <summary>
        /// Works out whether the eDPM can be offered on this machine and writes the result to
        /// isEnabledPresentProperty. When the frame is local (loopback, or the same IPv4 address as
        /// this host), or the switcher model is unknown, the answer is true. Otherwise it depends
        /// on how many eDPMs are active and which suites have acquired one.
        /// </summary>
        private void OnDevPresentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // store the current machine's address for comparison
                var localIp = GetLocalIp();
                var frameIp = GetFrameIp();

                if (frameIp != "127.0.0.1" && frameIp != localIp)
                {
                    // When the switcher model has no value yet, the else branch treats the device
                    // as available.
                    if (Frame.Instance.SystemSwitcher_Global.SystemModel.Property != null)
                    {
                        var switcherModel =
                            (E_SystemModel)
                                Enum.ToObject(typeof(E_SystemModel),
                                    Frame.Instance.SystemSwitcher_Global.SystemModel.Property);

                        // If the active-count property object or IsEnabled's value is missing,
                        // nothing is written and the previous state stays.
                        if (Frame.Instance.Sys_Global.SystemActiveEDPMs != null && IsEnabled.Property != null)
                        {
                            var tempIsEnabled = Convert.ToBoolean(IsEnabled.Property);
                            // Convert.ToInt16 turns a null value into 0, so an unset count takes
                            // the "no active eDPMs" branch.
                            var tempActiveEDPM = Convert.ToInt16(Frame.Instance.Sys_Global.SystemActiveEDPMs.Property);
                            var tempSuiteId = (SharedEnums.SuiteIDType)Frame.Instance.Surface_Global.WhatSuiteAmI.Property;
                            // 0 active means unavailable, 4 active means available, and 1 to 3
                            // depends on acquisition. Any other count leaves the property
                            // unchanged.
                            switch (tempActiveEDPM)
                            {
                                case 0:
                                    // uncheck the checkbox
                                    isEnabledPresentProperty.ModifyProperty(false);
                                    break;
                                case 1:
                                case 2:
                                case 3:
                                    // This part handles enabling and disabling the checkbox on a multi EDPM system.  Because the Suite ID 
                                    // is inconsistently numbered for the EDPM propeties it has to be separated by Suite
                                    var logicalEDPM = Convert.ToBoolean(Frame.Instance.Sys_Global.LogicalEDPMAcquiredSuite.Property);
                                    var logicalEDPM2 = Convert.ToBoolean(Frame.Instance.SysSuite2_Global.LogicalEDPMAcquiredSuite.Property);
                                    var logicalEDPM3 = Convert.ToBoolean(Frame.Instance.SysSuite3_Global.LogicalEDPMAcquiredSuite.Property);
                                    var logicalEDPM4 = Convert.ToBoolean(Frame.Instance.SysSuite4_Global.LogicalEDPMAcquiredSuite.Property);

                                    // Convert.ToBoolean turns null into false. When no suite has
                                    // acquired an eDPM, it is offered to everyone.
                                    if (!logicalEDPM && !logicalEDPM2 && !logicalEDPM3 && !logicalEDPM4)
                                    {
                                        isEnabledPresentProperty.ModifyProperty(true);
                                        break;
                                    }
                                    // When some suite holds an acquisition, this surface is
                                    // enabled only if its own suite's flag is set. For example,
                                    // suite C with only the suite 2 flag set gives false.
                                    switch (tempSuiteId)
                                    {
                                        case SuiteIDType.kSuiteIDB:
                                            if (logicalEDPM2)
                                            {
                                                isEnabledPresentProperty.ModifyProperty(true);
                                            }
                                            else
                                            {
                                                isEnabledPresentProperty.ModifyProperty(false);
                                            }
                                            break;
                                        case SuiteIDType.kSuiteIDC:
                                            if (logicalEDPM3)
                                            {
                                                isEnabledPresentProperty.ModifyProperty(true);
                                            }
                                            else
                                            {
                                                isEnabledPresentProperty.ModifyProperty(false);
                                            }
                                            break;
                                        case SuiteIDType.kSuiteIDD:
                                            if (logicalEDPM4)
                                            {
                                                isEnabledPresentProperty.ModifyProperty(true);
                                            }
                                            else
                                            {
                                                isEnabledPresentProperty.ModifyProperty(false);
                                            }
                                            break;
                                        // Suite A, and any suite id not listed above, is checked
                                        // against the first suite's flag.
                                        case SuiteIDType.kSuiteIDA:
                                        default:
                                            if (logicalEDPM)
                                            {
                                                isEnabledPresentProperty.ModifyProperty(true);
                                            }
                                            else
                                            {
                                                isEnabledPresentProperty.ModifyProperty(false);
                                            }
                                            break;
                                    }
                                    break;
                                case 4:
                                    isEnabledPresentProperty.ModifyProperty(true);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        isEnabledPresentProperty.ModifyProperty(true);
                    }
                }
                else
                {
                    isEnabledPresentProperty.ModifyProperty(true);
                }
                localIp = null;
                frameIp = null;
            }
            catch (Exception ex)
            {
                // Any failure, including a host-name lookup error in GetLocalIp, is logged and
                // leaves isEnabledPresentProperty as it was.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reads the stored frame address used in the local-versus-remote comparison.
        /// </summary>
        private string GetFrameIp()
        {
            return GvRegistry.FrameIPAddress;
        }

        /// <summary>
        /// Resolves this host's name and returns the first IPv4 address in the list as text. IPv6
        /// entries are skipped, and an empty string is returned when there is no IPv4 address. A
        /// failed DNS lookup throws to the caller.
        /// </summary>
        protected string GetLocalIp()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            var localIPAddress = String.Empty;

            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    localIPAddress = ip.ToString();
                    break;
                }
            }
            return localIPAddress;
        }

        #endregion

        #region Create eDPM Channel

        /// <summary>
        /// Each channel gets a name-based DID plus a numeric keyer DID made from the low four bits
        /// of this device's DID plus 16 per channel. For example, a low nibble of 3 gives keyer
        /// values 3, 19 and 35 for channels 0 to 2.
        /// </summary>
        public void CreateChannels(int numEDPMChannel)
        {
            long tempDID = ((int)(this.DID)) & 0xF;    // "Switcher ME instance number"

            for (int i = 0; i < numEDPMChannel; i++)
            {
                long temp = tempDID + (i << 4);
                // Enum.Parse accepts a numeric string and returns the E_DID with that value, so
                // the keyer DID is built from arithmetic rather than from a name.
                E_DID keyerdid = (E_DID)Enum.Parse(typeof(E_DID), temp.ToString());
                string channelname = string.Format("EDPM1Channel{0}", i + 1);
                // Channel names are 1-based: i=0 gives kDIDEDPM1Channel1. A count larger than the
                // defined names makes Enum.Parse throw.
                E_DID channeldid = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Channel{0}", i + 1));
                channel.Add(new eDPMChannel(channelname, channeldid, keyerdid));
                channelname = null;
            }

        }

        #endregion

        #region Create Partition

        /// <summary>
        /// Builds exactly two partitions. Each gets an input-select DID parsed by name, a numeric
        /// keyer DID (low nibble for primary, low nibble plus 16 for secondary), two PGM outputs
        /// and two transition wipes.
        /// </summary>
        public void CreatePartitions()
        {
            E_DID primarymeinputselDID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Partition1"));
            E_DID secondarymeinputselDID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Partition2"));

            long tempDID = ((int)DID) & 0xF;    // "Switcher ME instance number"
            long tempDID1 = tempDID;
            E_DID keyerPrimaryDID = (E_DID)Enum.Parse(typeof(E_DID), tempDID1.ToString());

            long tempDID2 = tempDID + 16;
            E_DID keySecondaryDID = (E_DID)Enum.Parse(typeof(E_DID), tempDID2.ToString());

            Partition primary = new Partition("EDPM1Partition1", primarymeinputselDID, keyerPrimaryDID);
            Partition secondary = new Partition("EDPM1Partition2", secondarymeinputselDID, keySecondaryDID);

            // The primary outputs are offset by 256 and 512 from kDIDMEPreviewPriSource, and the
            // secondary outputs by the same amounts from kDIDEDPM1Partition2BlackA.
            PGMOutput primarypgmprogram = new PGMOutput("PGM Out Pri Program", (E_DID)((int)E_DID.kDIDMEPreviewPriSource + 256));

            PGMOutput primarypgmclean = new PGMOutput("PGM Out Pri CleanFeed", (E_DID)((int)E_DID.kDIDMEPreviewPriSource + 512));


            PGMOutput secondarypgmprogram = new PGMOutput("PGM Out Sec Program", (E_DID)((int)E_DID.kDIDEDPM1Partition2BlackA + 256));

            PGMOutput secondarypgmclean = new PGMOutput("PGM Out Sec CleanFeed", (E_DID)((int)E_DID.kDIDEDPM1Partition2BlackA + 512));


            // Each partition gets its program output first and its clean-feed output second.
            primary.AddPGMOutput(primarypgmprogram);
            primary.AddPGMOutput(primarypgmclean);
            secondary.AddPGMOutput(secondarypgmprogram);
            secondary.AddPGMOutput(secondarypgmclean);

            // Adds TransWipe1 then TransWipe2 to each partition, with empty names.
            for (int totalWipeGens = 2, curWipeGen = 1; curWipeGen <= totalWipeGens; curWipeGen++)
            {
                E_DID partitionkeyerPrimarywipegenDID =
                    (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Partition1TransWipe{0}", curWipeGen));
                E_DID partitionkeyerSecondarywipegenDID =
                    (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Partition2TransWipe{0}", curWipeGen));
                primary.AddPartitionTransitionWipe(new PartitionTransitionWipe(string.Empty, partitionkeyerPrimarywipegenDID));
                secondary.AddPartitionTransitionWipe(new PartitionTransitionWipe(string.Empty, partitionkeyerSecondarywipegenDID));

            }
            _partitions.Add(primary);
            _partitions.Add(secondary);
        }

        #endregion

        #region Create Complex Wipe Generators

        /// <summary>
        /// Names and DIDs are 1-based and always use unit 1: i=2 gives "EDPM1ComplexWipe2" and
        /// kDIDEDPM1ComplexWipe2. A count above the defined enum names makes Enum.Parse throw.
        /// </summary>
        public void CreateComplexWipeGenerators(int NumComplexWipes)
        {
            for (int i = 1; i <= NumComplexWipes; i++)
            {
                string wipename = string.Format("EDPM1ComplexWipe{0}", i);
                E_DID wipedid = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1ComplexWipe{0}", i));
                _complexwipegenerators.Add(new ComplexWipeGenerator(wipename, wipedid));
                wipename = null;
            }

        }

        #endregion

        #region Create Wipe Path

        /// <summary>
        /// Loop values 12 to 15 become path indexes 0 to 3. Each DID is 0x52000000 plus the low
        /// nibble plus 16 times the index. For example, a nibble of 1 gives 0x52000001, 0x52000011,
        /// 0x52000021 and 0x52000031.
        /// </summary>
        public void CreateWipePath()
        {
            long tempDID = ((int)(this.DID)) & 0xF;    // "Switcher ME instance number"
            for (int i = 12; i <= 15; i++)
            {
                string pathname = string.Format("EDPM{0}WipePath{1}", tempDID, i - 12);
                long temp = 0x52000000 + tempDID + ((i - 12) << 4);
                E_DID pathdid = (E_DID)Enum.Parse(typeof(E_DID), temp.ToString());
                MEWipePath path = new MEWipePath(pathname, pathdid);
                _wipePath.Add(path);
            }
        }

        #endregion

        #region Create TE Path

        /// <summary>
        /// Loop values 18 to 25 give eight paths, indexes 0 to 7. Each DID is the low nibble plus
        /// 16 times the index, with no high prefix. For example, a nibble of 2 gives 2, 18, 34 and
        /// so on up to 114.
        /// </summary>
        public void CreateTEPath()
        {
            long tempDID = ((int)(this.DID)) & 0xF;    // "Switcher ME instance number"
            for (int i = 18; i <= 25; i++)
            {
                string pathname = string.Format("EDPM{0}TEPath{1}", tempDID, i - 18);
                long temp = tempDID + ((i - 18) << 4);
                E_DID pathdid = (E_DID)Enum.Parse(typeof(E_DID), temp.ToString());
                METEPath path = new METEPath(pathname, pathdid);
                _tePath.Add(path);
            }
        }

        #endregion

        #region Create GlobalTE Path

        /// <summary>
        /// Loop values 16 and 17 give two paths, indexes 0 and 1, with DIDs equal to the low nibble
        /// and the low nibble plus 16.
        /// </summary>
        public void CreateGlobalTEPath()
        {
            long tempDID = ((int)(this.DID)) & 0xF;    // "Switcher ME instance number"
            for (int i = 16; i <= 17; i++)
            {
                string pathname = string.Format("EDPM{0}GlobalTEPath{1}", tempDID, i - 16);
                long temp = tempDID + ((i - 16) << 4);
                E_DID pathdid = (E_DID)Enum.Parse(typeof(E_DID), temp.ToString());
                MEGlobalTEPath path = new MEGlobalTEPath(pathname, pathdid);
                _globalTEPath.Add(path);
            }
        }

        #endregion

        #region Create Keyer Path

        /// <summary>
        /// Builds eight keyer paths. The first loop makes indexes 0 to 5; the second maps 26 and 27
        /// to indexes 6 and 7, so the numbering continues without a gap. For example, a nibble of 1
        /// with i=26 gives "EDPM1KeyerPath6" and DID 1 + 96 = 97. Each path gets this device as its
        /// owner.
        /// </summary>
        public void CreateKeyerPath()
        {
            long tempDID = ((int)(this.DID)) & 0xF;    // "Switcher ME instance number"
            for (int i = 4; i <= 9; i++)                           // 4,5,6,7 KeyF 8KeyE 9KeyT
            {
                string pathname = string.Format("EDPM{0}KeyerPath{1}", tempDID, i - 4);
                long temp = tempDID + ((i - 4) << 4);
                E_DID pathdid = (E_DID)Enum.Parse(typeof(E_DID), temp.ToString());
                eDPMKeyerPath path = new eDPMKeyerPath(pathname, pathdid, this);
                _edpmKeyerPath.Add(path);
            }
            for (int i = 26; i <= 27; i++)                           // 26,27 KeyT
            {
                string pathname = string.Format("EDPM{0}KeyerPath{1}", tempDID, i - 26 + 6);
                long temp = tempDID + ((i - 26 + 6) << 4);
                E_DID pathdid = (E_DID)Enum.Parse(typeof(E_DID), temp.ToString());
                eDPMKeyerPath path = new eDPMKeyerPath(pathname, pathdid, this);
                _edpmKeyerPath.Add(path);
            }
        }

        #endregion

        #region Assign / Unassign Type Property Change Event Handler

        /// <summary>
        /// Must run after the paths exist. Each path's Type must be a DeviceProperty to be
        /// subscribed. Calling it twice subscribes twice and records each property twice, so one
        /// Unassign call still detaches both subscriptions.
        /// </summary>
        public void AssignTypePropertyChangedEventHandler()
        {

            foreach (var path in _wipePath)
            {
                DeviceProperty dp = new DeviceProperty(string.Empty, null);
                dp = path.Type as DeviceProperty;
                dp.PropertyChanged += OnTypePathChanged;
                dpWipe.Add(dp);
            }
            foreach (var path in _tePath)
            {
                DeviceProperty dp = new DeviceProperty(string.Empty, null);
                dp = path.Type as DeviceProperty;
                dp.PropertyChanged += OnTypePathChanged;
                dpTE.Add(dp);
            }
            foreach (var path in _globalTEPath)
            {
                DeviceProperty dp = new DeviceProperty(string.Empty, null);
                dp = path.Type as DeviceProperty;
                dp.PropertyChanged += OnTypePathChanged;
                dpGlobalTE.Add(dp);
            }
            foreach (var path in _edpmKeyerPath)
            {
                DeviceProperty dp = new DeviceProperty(string.Empty, null);
                dp = path.Type as DeviceProperty;
                dp.PropertyChanged += OnTypePathChanged;
                dpKeyer.Add(dp);
            }
        }

        /// <summary>
        /// Mirrors the Type version for the Hold properties, with the same ordering and repeat-call
        /// rules.
        /// </summary>
        public void AssignHoldPropertyChangedEventHandler()
        {
            foreach (var path in _wipePath)
            {
                DeviceProperty dp = new DeviceProperty(string.Empty, null);
                dp = path.Hold as DeviceProperty;
                dp.PropertyChanged += OnHoldPathChanged;
                dpWipeHold.Add(dp);
            }
            foreach (var path in _tePath)
            {
                DeviceProperty dp = new DeviceProperty(string.Empty, null);
                dp = path.Hold as DeviceProperty;
                dp.PropertyChanged += OnHoldPathChanged;
                dpTEHold.Add(dp);
            }
            foreach (var path in _globalTEPath)
            {
                DeviceProperty dp = new DeviceProperty(string.Empty, null);
                dp = path.Hold as DeviceProperty;
                dp.PropertyChanged += OnHoldPathChanged;
                dpGlobalTEHold.Add(dp);
            }
            foreach (var path in _edpmKeyerPath)
            {
                DeviceProperty dp = new DeviceProperty(string.Empty, null);
                dp = path.Hold as DeviceProperty;
                dp.PropertyChanged += OnHoldPathChanged;
                dpKeyerHold.Add(dp);
            }
        }

        /// <summary>
        /// Detaches only the handlers recorded in the lists, then clears the lists so a later
        /// Assign starts fresh.
        /// </summary>
        public void UnassignTypePropertyChangedEventHandler()
        {
            foreach (var dp in dpWipe)
            {
                dp.PropertyChanged -= OnTypePathChanged;
            }
            foreach (var dp in dpTE)
            {
                dp.PropertyChanged -= OnTypePathChanged;
            }
            foreach (var dp in dpGlobalTE)
            {
                dp.PropertyChanged -= OnTypePathChanged;
            }
            foreach (var dp in dpKeyer)
            {
                dp.PropertyChanged -= OnTypePathChanged;
            }

            // remove all
            dpWipe.Clear();
            dpTE.Clear();
            dpGlobalTE.Clear();
            dpKeyer.Clear();
        }

        /// <summary>
        /// Counterpart of AssignHoldPropertyChangedEventHandler: detaches each recorded Hold
        /// handler and then empties the lists.
        /// </summary>
        public void UnassignHoldPropertyChangedEventHandler()
        {
            foreach (var dp in dpWipeHold)
            {
                dp.PropertyChanged -= OnHoldPathChanged;
            }
            foreach (var dp in dpTEHold)
            {
                dp.PropertyChanged -= OnHoldPathChanged;
            }
            foreach (var dp in dpGlobalTEHold)
            {
                dp.PropertyChanged -= OnHoldPathChanged;
            }
            foreach (var dp in dpKeyerHold)
            {
                dp.PropertyChanged -= OnHoldPathChanged;
            }

            // remove all
            dpWipeHold.Clear();
            dpTEHold.Clear();
            dpGlobalTEHold.Clear();
            dpKeyerHold.Clear();
        }

        /// <summary>
        /// Any single path's Type change triggers a full recompute over all paths; errors are
        /// logged instead of reaching the property's notifier.
        /// </summary>
        private void OnTypePathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                UpdateMixEffectPathType();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnHoldPathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                UpdateMixEffectPathHold();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Encodes each path's type as one bit, ANDs all the bits and decodes the result. When
        /// every path agrees, for example [2,2,2] giving 0x02, the result is that type (2). Any
        /// disagreement, for example 0x02 &amp; 0x04 = 0, or any value outside 1 to 4, gives 0.
        /// </summary>
        private void UpdateMixEffectPathType()
        {
            var decodedValues = new List<int>();
            
                // With MEAvatar at 0, the keyer, wipe, global TE and TE paths are combined;
                // otherwise only the keyer paths and the inherited _tranPath are combined.
                if (Convert.ToInt32(this.MEAvatar.Property) == 0)
                {

                    foreach (var path in _edpmKeyerPath)
                    {
                        decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Type.Property)));
                    }
                    foreach (var path in _wipePath)
                    {
                        decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Type.Property)));
                    }
                    foreach (var path in _globalTEPath)
                    {
                        decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Type.Property)));
                    }
                    foreach (var path in _tePath)
                    {
                        decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Type.Property)));
                    }
                }
                    
                else
                {
                    foreach (var path in _edpmKeyerPath)
                    {
                        decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Type.Property)));
                    }
                    foreach (var path in _tranPath)
                    {
                        decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Type.Property)));
                    }
                }
            

            // AND all the values
            var mixEffectType = decodedValues[0];
            // The first value is ANDed with itself again, which does not change the result. An
            // empty list throws on index 0; the change handler catches and logs that, and _Type
            // keeps its value.
            foreach (var value in decodedValues)
            {
                mixEffectType = mixEffectType & value;
            }

            // Decoding maps a single bit back to 1 to 4; 0 or any mixed value becomes 0.
            _Type.ModifyProperty((object)DecodeBinary(mixEffectType));
        }

        /// <summary>
        /// Same agree-or-zero aggregation as UpdateMixEffectPathType, applied to each path's Hold
        /// value and written to _Hold.
        /// </summary>
        private void UpdateMixEffectPathHold()
        {
            var decodedValues = new List<int>();
            if (Convert.ToInt32(this.MEAvatar.Property) == 0)
            {
                foreach (var path in _edpmKeyerPath)
                {
                    decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Hold.Property)));
                }
                foreach (var path in _wipePath)
                {
                    decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Hold.Property)));
                }
                foreach (var path in _globalTEPath)
                {
                    decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Hold.Property)));
                }
                foreach (var path in _tePath)
                {
                    decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Hold.Property)));
                }
            }
            else
            {
                foreach (var path in _edpmKeyerPath)
                {
                    decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Hold.Property)));
                }
                foreach (var path in _tranPath)
                {
                    decodedValues.Add(EncodeBinary(Convert.ToInt32(path.Hold.Property)));
                }
            }
            // As in the Type version, an empty list throws here and the caller logs it.
            var met = decodedValues[0];
            foreach (var value in decodedValues)
            {
                met = met & value; // AND all the values
            }
            _Hold.ModifyProperty((object)DecodeBinary(met));
        }

        /// <summary>
        /// Maps types 1 to 4 to separate bits (1, 2, 4, 8) so that an AND keeps a bit only when
        /// every path has the same type. Any other value maps to 0, which forces the combined
        /// result to 0.
        /// </summary>
        private int EncodeBinary(int type)
        {
            switch (type)
            {
                case 1:
                    return 0x01;
                case 2:
                    return 0x02;
                case 3:
                    return 0x04;
                case 4:
                    return 0x08;
                default:
                    return 0x00;
            }
        }

        /// <summary>
        /// The inverse of EncodeBinary. Only a single set bit decodes to a type; 0 or a combination
        /// of bits decodes to 0.
        /// </summary>
        private int DecodeBinary(int type)
        {
            switch (type)
            {
                case 0x01:
                    return 1;
                case 0x02:
                    return 2;
                case 0x04:
                    return 3;
                case 0x08:
                    return 4;
                default:
                    return 0;
            }
        }

        #endregion

        /// <summary>
        /// Flips IsChecked and returns the new value. A null value converts to false, so it becomes
        /// true.
        /// </summary>
        public bool ChangeIsChecked()
        {
            
            if (Convert.ToBoolean(_IsChecked.Property))
            {
                _IsChecked.ModifyProperty(false);
                return false;
            }
            else
            {
                _IsChecked.ModifyProperty(true);
                return true;
            }
        }

        /// <summary>
        /// Sets IsChecked directly, whatever its current value.
        /// </summary>
        public void SetIsChecked(bool isChecked)
        {
            _IsChecked.ModifyProperty((object)isChecked);
        }
    }
}
