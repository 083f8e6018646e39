using System;
using System.Collections.ObjectModel;
using SharedEnums;
using Devices.CPLClientDotNet;
using CplClient;
using Devices.CplParameters; 

namespace Devices
{
    /// <summary>
    /// Multiple bus linking class.
    /// </summary>
    public class MultipleBusLinking
    {
        /// <summary>
        /// The bus-linking device ID is fixed; the same value addresses both the BusLinking device
        /// and the linking list, so they must stay in step.
        /// </summary>
        private const E_DID DID_E_BUS_LINKING = unchecked((E_DID)(-1711276032));
        private const E_LID LID_MULTIPLE_BUSLINKING = (E_LID)1;
        private const E_SubscribeFlags SUBSCRIBE_FLAGS = (E_SubscribeFlags)2;

        private BusLinkAuxName busLinkName;
        private ObservableCollection<BusLinkAuxName> auxBusLinkName;
        private BusLinking busLink;
        private ListMultipleBusLinking multipleBusLinkingList;
        private ObservableCollection<SlaveBus> slaveBusses;

        /// <summary>
        /// Gets or sets the name of the aux bus link.
        /// </summary>
        /// <value>
        /// The name of the aux bus link.
        /// </value>
        public ObservableCollection<BusLinkAuxName> AuxBusLinkName
        {
            get { return auxBusLinkName; }
            set { auxBusLinkName = value; }
        }

        /// <summary>
        /// Gets or sets the bus link.
        /// </summary>
        /// <value>
        /// The bus link.
        /// </value>
        public BusLinking BusLink
        {
            get { return busLink; }
            set { busLink = value; }
        }

        /// <summary>
        /// Gets the multiple bus linking list.
        /// </summary>
        /// <value>
        /// The multiple bus linking list.
        /// </value>
        public ListMultipleBusLinking MultipleBusLinkingList
        {
            get { return multipleBusLinkingList; }
        }

        /// <summary>
        /// Slave busses are built before subscribing to resource model changes so the handler
        /// always replaces an existing collection rather than racing the first build.
        /// </summary>
        public MultipleBusLinking()
        {
            // Any failure here is logged and swallowed, so a partially built instance can result
            // with busLink or the list left null.
            try
            {
                CreateSlaveBusses();

                Frame.Instance.ResourceModel.Changed += new ResourceModel.ChangedEventHandler(OnResourceModelChanged);

                CreateBusLinkAuxName();
                busLink = new BusLinking("Bus Linking", DID_E_BUS_LINKING);
                multipleBusLinkingList = new ListMultipleBusLinking(LID_MULTIPLE_BUSLINKING, DID_E_BUS_LINKING, SUBSCRIBE_FLAGS);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #region SlaveBus
        /// <summary>
        /// Gets or sets the slave busses.
        /// </summary>
        /// <value>
        /// The slave busses.
        /// </value>
        public ObservableCollection<SlaveBus> SlaveBusses
        {
            get { return slaveBusses; }
            set { slaveBusses = value; }
        }

        /// <summary>
        /// A resource model change rebuilds the whole slave bus list from scratch; the setter is
        /// bypassed, so bindings holding the old collection are not told about the new one.
        /// </summary>
        private void OnResourceModelChanged(object sender, EventArgs e)
        {
            CreateSlaveBusses();
        }

        /// <summary>
        /// Creates the slave busses.
        /// </summary>
        public void CreateSlaveBusses()
        {
            try
            {
                // A new collection is assigned rather than clearing the old one, so callers that
                // cached the previous collection keep stale entries.
                slaveBusses = new ObservableCollection<SlaveBus>();

                // Aux busses take eBus values from zero upward in order, so aux N maps to eBus
                // value N-1; with three aux busses the values are 0, 1 and 2.
                int busVal = 0;

                for (int auxNum = 1; auxNum <= Frame.Instance.ResourceModel.NumberOfAuxBusses; auxNum++)
                {
                    string name = string.Format("Aux {0}", auxNum);
                    E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                    slaveBusses.Add(new SlaveBus(name, did, (eBus)busVal));
                    busVal += 1;
                }

                // Zero MEs or zero aux busses simply produce no entries for that group; the list
                // may end up empty.
                for (int me = 1; me <= Frame.Instance.ResourceModel.NumberOfMEPerFrame; me++)
                {
                    string meName = String.Empty;

                    // The 4th ME is addressed as PGM and the 5th one uses the busses of ME4.
                    if (me == 4)
                    {
                        meName = "PGM";
                    }
                    else if (me == 5)
                    {
                        meName = string.Format("ME{0}", me - 1);
                    }
                    else
                    {
                        meName = string.Format("ME{0}", me);
                    }

                    // Bus values for keyers, backgrounds and utility busses are looked up by enum
                    // name, so Enum.Parse throws if a name such as kBusME2Key3 does not exist, and
                    // the catch below stops the build with only the entries added so far.
                    for (int keyer = 1; keyer <= Frame.Instance.ResourceModel.NumberOfMEKeyer; keyer++)
                    {
                        busVal = (int)Enum.Parse(typeof(eBus), string.Format("kBus{0}Key{1}", meName, keyer));
                        string keyName = string.Format("{0} Key{1}", meName, keyer);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                        slaveBusses.Add(new SlaveBus(keyName, did, (eBus)busVal));
                    }

                    // With ME 5, meName is "ME4", so ME 4's bus names would be parsed again and
                    // added a second time under the same names.
                    busVal = (int)Enum.Parse(typeof(eBus), string.Format("kBus{0}A", meName));
                    string aName = string.Format("{0} A", meName);
                    E_DID didA = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                    slaveBusses.Add(new SlaveBus(aName, didA, (eBus)busVal));

                    busVal = (int)Enum.Parse(typeof(eBus), string.Format("kBus{0}B", meName));
                    string bName = string.Format("{0} B", meName);
                    E_DID didB = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                    slaveBusses.Add(new SlaveBus(bName, didB, (eBus)busVal));

                    // These two frame types always get C and D backgrounds and never get the UT1
                    // and UT2 entries added in the other branch.
                    if (Frame.Instance.IsSchooner || Frame.Instance.IsSlapshot)
                    {
                        busVal = (int)Enum.Parse(typeof(eBus), string.Format("kBus{0}C", meName));
                        string cName = string.Format("{0} C", meName);
                        E_DID didC = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                        slaveBusses.Add(new SlaveBus(cName, didC, (eBus)busVal));

                        busVal = (int)Enum.Parse(typeof(eBus), string.Format("kBus{0}D", meName));
                        string dName = string.Format("{0} D", meName);
                        E_DID didD = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                        slaveBusses.Add(new SlaveBus(dName, didD, (eBus)busVal));
                    }
                    else
                    {
                        // Other frames get C and D only when more than four backgrounds are
                        // reported, and always get the two utility busses.
                        if (Frame.Instance.ResourceModel.NumberOfMEBackground > 4)
                        {
                            busVal = (int)Enum.Parse(typeof(eBus), string.Format("kBus{0}C", meName));
                            string cName = string.Format("{0} C", meName);
                            E_DID didC = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                            slaveBusses.Add(new SlaveBus(cName, didC, (eBus)busVal));

                            busVal = (int)Enum.Parse(typeof(eBus), string.Format("kBus{0}D", meName));
                            string dName = string.Format("{0} D", meName);
                            E_DID didD = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                            slaveBusses.Add(new SlaveBus(dName, didD, (eBus)busVal));
                        }
                        // For other models UT1 / UT2 are renamed in the BusLinkTable
                        busVal = (int)Enum.Parse(typeof(eBus), string.Format("kBus{0}UT1", meName));
                        string UT1 = string.Format("{0} U1", meName);
                        E_DID didUT1 = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                        slaveBusses.Add(new SlaveBus(UT1, didUT1, (eBus)busVal));

                        busVal = (int)Enum.Parse(typeof(eBus), string.Format("kBus{0}UT2", meName));
                        string UT2 = string.Format("{0} U2", meName);
                        E_DID didUT2 = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                        slaveBusses.Add(new SlaveBus(UT2, didUT2, (eBus)busVal));
                    }
                }

                // Channel busses restart from kBusChn1 and rise by one, so channel i+1 is kBusChn1
                // plus i; with two channels they are kBusChn1 and kBusChn1 + 1.
                busVal = (int)eBus.kBusChn1;
                // elective DPM
                for (int i = 0; i < Frame.Instance.ResourceModel.NumberOfEDPMChannel; i++)
                {
                    string edpmName = string.Format("Ch{0}", i + 1);
                    E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(eBusLinkingBusType.ePhysicalBus, (eBus)busVal);
                    slaveBusses.Add(new SlaveBus(edpmName, did, (eBus)busVal));
                    busVal += 1;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion


        /// <summary>
        /// Creates the bus link aux name.
        /// </summary>
        private void CreateBusLinkAuxName()
        {
            try
            {
                auxBusLinkName = new ObservableCollection<BusLinkAuxName>();

                for (int i = 0; i < Frame.Instance.ResourceModel.NumberOfAuxBusses; i++)
                {
                    // The aux name IDs are contiguous from kBLGrpIdConst, so aux 1 uses
                    // kBLGrpIdConst and aux 3 uses kBLGrpIdConst + 2.
                    E_DID did = E_DID.kBLGrpIdConst + i;
                    busLinkName = new BusLinkAuxName("", did);
                    auxBusLinkName.Add(busLinkName);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Class for holding auxillary bus link names.
        /// </summary>
        public class BusLinkAuxName : DeviceBase
        {
            internal BusLinkAuxName(string Name, E_DID DID) : base(Name, DID) { }

            public IProperty AuxBusName
            {

                get { return State[E_PID.ePID_AuxBL_NameString]; }

            }
        }

        /// <summary>
        /// Class for holding slave bus parameters.
        /// </summary>
        public class SlaveBus : DeviceBase
        {
            private ObservableCollection<SlaveBus> slaveBusses;
            /// <summary>
            /// Gets the buses.
            /// </summary>
            /// <value>
            /// The buses.
            /// </value>
            public eBus EBuses { get; private set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="SlaveBus"/> class.
            /// </summary>
            /// <param name="Name">The name.</param>
            /// <param name="DID">The DID.</param>
            /// <param name="eBuses">The e buses.</param>
            internal SlaveBus(string Name, E_DID DID, eBus eBuses) : base(Name, DID) { EBuses = eBuses; }

            /// <summary>
            /// Gets or sets the slave busses.
            /// </summary>
            /// <value>
            /// The slave busses.
            /// </value>
            public ObservableCollection<SlaveBus> SlaveBusses
            {
                get { return slaveBusses; }
                set { slaveBusses = value; }
            }

            /// <summary>
            /// Gets the inhibit all links.
            /// </summary>
            /// <value>
            /// The inhibit all links.
            /// </value>
            public IProperty InhibitAllLinks
            {
                get { return State[E_PID.ePID_BL_InhibitAllLinks]; }
            }

            /// <summary>
            /// Gets a value indicating whether this instance is link enabled.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance is link enabled; otherwise, <c>false</c>.
            /// </value>
            public IProperty IsLinkEnabled
            {
                get { return State[E_PID.ePID_BL_IsLinkEnabled]; }
            }

            /// <summary>
            /// Gets the does bus hold inhibit bus linking.
            /// </summary>
            /// <value>
            /// The does bus hold inhibit bus linking.
            /// </value>
            public IProperty DoesBusHoldInhibitBusLinking
            {
                get { return State[E_PID.ePID_BL_DoesBusHoldInhibitBusLinking]; }
            }

            /// <summary>
            /// Gets the linkable bus status.
            /// </summary>
            /// <value>
            /// The linkable bus status.
            /// </value>
            public IProperty LinkableBusStatus
            {
                get { return State[E_PID.ePID_BL_LinkableBusStatus]; }
            }

            /// <summary>
            /// Gets the bus linking error.
            /// </summary>
            /// <value>
            /// The bus linking error.
            /// </value>
            public IProperty BusLinkingError
            {
                get { return State[E_PID.ePID_BusLinkingError]; }
            }

            /// <summary>
            /// Gets the master bus.
            /// </summary>
            /// <value>
            /// The master bus.
            /// </value>
            public IProperty MasterBus
            {
                get { return State[E_PID.ePID_BL_LinkedMasterBus]; }
            }

            public IProperty SubstitutionTable
            {
                get { return State[E_PID.ePID_BL_LinkSubstitutionTable]; }
            }
        }
        #region BusLinking

        /// <summary>
        /// Class for holding bus linking parameters.
        /// </summary>
        public class BusLinking : DeviceBase
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="BusLinking"/> class.
            /// </summary>
            /// <param name="Name">The name.</param>
            /// <param name="DID">The DID.</param>
            internal BusLinking(string Name, E_DID DID) : base(Name, DID) { }

            /// <summary>
            /// Gets the inhibit all links.
            /// </summary>
            /// <value>
            /// The inhibit all links.
            /// </value>
            public IProperty InhibitAllLinks
            {
                get { return State[E_PID.ePID_BL_InhibitAllLinks]; }
            }

            /// <summary>
            /// Gets the does bus hold inhibit bus linking.
            /// </summary>
            /// <value>
            /// The does bus hold inhibit bus linking.
            /// </value>
            public IProperty DoesBusHoldInhibitBusLinking
            {
                get { return State[E_PID.ePID_BL_DoesBusHoldInhibitBusLinking]; }
            }

            /// <summary>
            /// Gets the bus linking error.
            /// </summary>
            /// <value>
            /// The bus linking error.
            /// </value>
            public IProperty BusLinkingError
            {
                get { return State[E_PID.ePID_BusLinkingError]; }
            }

            /// <summary>
            /// Changes the source link.
            /// </summary>
            /// <param name="eventData"></param>
            public void ChangeSourceLink(byte[] eventData)
            {
                CPLProvider.Instance.Command.SetEvent(E_EID.kChangeSourceLinkEid, DID, eventData, (short)eventData.Length);
            }

            /// <summary>
            /// Changes the name of the source table.
            /// </summary>
            /// <param name="eventData"></param>    
            public void ChangeSourceTableName(byte[] eventData)
            {
                CPLProvider.Instance.Command.SetEvent(E_EID.kChangeSourceLinkTableNameEid, DID, eventData, (short)eventData.Length);
            }
        }
        #endregion
    }
}
