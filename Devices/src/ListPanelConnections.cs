/*
 * Builds the rows of a version display for the system's nodes from a router version list, and
 * labels them with names and control-surface numbers from the frame's configuration.
 * PanelList_ReceiveEvent keeps the raw VersionItem entries in versionItemList. When the list is
 * reported ready, ListPanelConnections_ListReadyEvent rebuilds itemList through
 * ProcessVerDispItem, dropping the aux CPU types, and records the image store's address in
 * SystemConfig. SubscribePIDs hooks the frame and system-node properties so that OnPropertyChanged
 * can fill sysConfig and sysNodes and then relabel rows through UpdateNodeNames. Rows and
 * versionItemList are matched by position with the aux entries skipped, so both lists must keep
 * the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Threading;
using CplClient;
using CsLib;
using Devices.CplList;
using Devices.CplParameters;
using LogNut;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Acts as its own IPIDSubscriber: the constructor assigns itself to PIDSubscriber, and
    /// SubscribePIDs and UnsubscribePIDs attach and detach its property handlers.
    /// </summary>
    public class ListPanelConnections : ObservableListBase<ListPanelConnections.VersionDispItem>, IPIDSubscriber
    {
        /// <summary>
        /// Holds the frame-wide names read from device properties. Only ImageStoreIP raises
        /// PropertyChanged; FrameName and StillStoreName change silently and are only read when row
        /// names are rebuilt.
        /// </summary>
        public class SysConfig : INotifyPropertyChanged
        {
            private string frameName;
            public string FrameName
            {
                get
                {
                    return frameName;
                }
                set
                {
                    frameName = value;
                }
            }

            private string stillStoreName;
            public string StillStoreName
            {
                get
                {
                    return stillStoreName;
                }
                set
                {
                    stillStoreName = value;
                }
            }

            private string imageStoreIP;
            public string ImageStoreIP
            {
                get
                {
                    return imageStoreIP;
                }
                set
                {
                    imageStoreIP = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("ImageStoreIP"));
                    }
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// One instance exists per system node, filled from device properties in OnPropertyChanged.
        /// GetNodeNameText and GetControlSurfaceText find a node by comparing IPAddress with a
        /// version item's address, skipping nodes whose address is still 0.
        /// </summary>
        public class SysNode
        {
            private string nodeName;
            public string NodeName
            {
                get
                {
                    return nodeName;
                }
                set
                {
                    nodeName = value;
                }
            }

            /// <summary>
            /// Stored in the same unsigned 32-bit form as VersionItem.ControlPointIPAddress, which
            /// is the value the lookups compare against.
            /// </summary>
            private uint ipAddress;
            public uint IPAddress
            {
                get
                {
                    return ipAddress;
                }
                set
                {
                    ipAddress = value;
                }
            }

            private int controlSurfaceNumber;
            public int ControlSurfaceNumber
            {
                get
                {
                    return controlSurfaceNumber;
                }
                set
                {
                    controlSurfaceNumber = value;
                }
            }

            private int suiteNumber;
            public int SuiteNumber
            {
                get
                {
                    return suiteNumber;
                }
                set
                {
                    suiteNumber = value;
                }
            }
        }

        /// <summary>
        /// One displayed row. Every setter raises PropertyChanged with the property's own name, so
        /// a bound view refreshes each column as ProcessVerDispItem or UpdateNodeNames assigns it.
        /// </summary>
        public class VersionDispItem : INotifyPropertyChanged
        {

            protected string disNodeName;
            private string disCtrlSurface;
            private string disNodeType;
            private string disIPAddress;
            private string disSwVersion;
            private string disSwDate;
            /// <summary>
            /// 0 when the node's version matches the reference version and 1 when it differs; see
            /// GetVersionColor.
            /// </summary>
            private int disVerColor;
            private eCpuType disCpuType;

            public string NodeName
            {
                get
                {
                    return disNodeName;
                }
                set
                {
                    disNodeName = value;
                    OnPropertyChanged("NodeName");
                }
            }

            public string CtrlSurface
            {
                get
                {
                    return disCtrlSurface;
                }
                set
                {
                    disCtrlSurface = value;
                    OnPropertyChanged("CtrlSurface");
                }
            }

            public string NodeType
            {
                get
                {
                    return disNodeType;
                }
                set
                {
                    disNodeType = value;
                    OnPropertyChanged("NodeType");
                }
            }

            public string IPAddress
            {
                get
                {
                    return disIPAddress;
                }
                set
                {
                    disIPAddress = value;
                    OnPropertyChanged("IPAddress");
                }
            }

            public string SwVersion
            {
                get
                {
                    return disSwVersion;
                }
                set
                {
                    disSwVersion = value;
                    OnPropertyChanged("SwVersion");
                }
            }

            public string SwDate
            {
                get
                {
                    return disSwDate;
                }
                set
                {
                    disSwDate = value;
                    OnPropertyChanged("SwDate");
                }
            }

            public int VerColor
            {
                get
                {
                    return disVerColor;
                }
                set
                {
                    disVerColor = value;
                    OnPropertyChanged("VerColor");
                }
            }

            public eCpuType CpuType
            {
                get
                {
                    return disCpuType;
                }
                set
                {
                    disCpuType = value;
                    OnPropertyChanged("CpuType");
                }
            }

            private void OnPropertyChanged(string name)
            {
                // The handler is copied to a local before the null check, so a subscriber removed
                // between the check and the call cannot leave a null delegate to invoke.
                var handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// Index of the version item whose software version is the reference that other rows are
        /// compared against.
        /// </summary>
        private const int noDispItem = 0;

        /// <summary>
        /// Count of aux CPU entries in versionItemList that ProcessVerDispItem leaves out. It is
        /// set on each ListReady, and OnPropertyChanged uses it to check that rows and version
        /// items still line up.
        /// </summary>
        private int itemToBeNeglected;

        private SysConfig sysConfig;
        public SysConfig SystemConfig
        {
            get
            {
                return sysConfig;
            }
        }

        /// <summary>
        /// Indexed by the system node ID that CPLHelper.GetSystemNodeID derives from a property's
        /// DID, and sized once in the constructor from the resource model's node count.
        /// </summary>
        private List<SysNode> sysNodes;

        /// <summary>
        /// Raw version entries in arrival order; item 0 supplies the reference version for
        /// VerColor.
        /// </summary>
        private List<VersionItem> versionItemList;

        public ListPanelConnections(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            try
            {
                // Registers this instance as the base class's PID subscriber. The version and
                // ListReady handlers are attached only when listSub exists.
                PIDSubscriber = this;
                if (versionItemList == null)
                {
                    versionItemList = new List<VersionItem>();
                }
                if (listSub != null)
                {
                    listSub.ReceiveVersionEvent += PanelList_ReceiveEvent;
                    ListReady += ListPanelConnections_ListReadyEvent;
                }
                sysConfig = new SysConfig();
                sysNodes = new List<SysNode>();
                // A SysNode slot is created for each system node up front, so OnPropertyChanged
                // can write into sysNodes by index without growing the list.
                for (int i = 0; i < Frame.Instance.ResourceModel.NumberOfSystemNode; i++)
                {
                    sysNodes.Add(new SysNode());
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Order matters here: the aux count is taken from versionItemList first, then the rows are
        /// rebuilt, and only then can the first row typed Image Store give its dotted address to
        /// sysConfig.ImageStoreIP, which raises its PropertyChanged.
        /// </summary>
        private void ListPanelConnections_ListReadyEvent(object sender, EventArgs e)
        {
            try
            {
                itemToBeNeglected = GetItemsNeglected();
                ProcessVerDispItem();
                foreach (VersionDispItem item in itemList)
                {
                    // "Image Store" is the text GetNodeTypeText gives StillStoreCPU, so this finds
                    // the first still store row. If there is none, ImageStoreIP keeps its previous
                    // value.
                    if ("Image Store".Equals(item.NodeType))
                    {
                        sysConfig.ImageStoreIP = item.IPAddress;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #region IPIDSubscriber Members
        /// <summary>
        /// Every lookup uses an as-cast, so a property that is not a DeviceProperty throws on the
        /// null; the catch logs it and leaves the remaining properties unsubscribed.
        /// </summary>
        public void SubscribePIDs()
        {
            try
            {
                (Frame.Instance.SystemConfig.FrameName as DeviceProperty).PropertyChanged += OnPropertyChanged;
                (Frame.Instance.SystemConfig.ImageStoreName as DeviceProperty).PropertyChanged += OnPropertyChanged;
                foreach (SystemNode sysNode in Frame.Instance.SystemNodes)
                {
                    (sysNode.NodeName as DeviceProperty).PropertyChanged += OnPropertyChanged;
                    (sysNode.ControlSurfaceNumber as DeviceProperty).PropertyChanged += OnPropertyChanged;
                    (sysNode.SuiteNumber as DeviceProperty).PropertyChanged += OnPropertyChanged;
                    (sysNode.IPAddress as DeviceProperty).PropertyChanged += OnPropertyChanged;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Each handled PID updates one field of sysConfig, or of the SysNode whose index comes
        /// from the property's DID, and then the row names are refreshed. Unhandled PIDs change
        /// nothing but still reach the relabel check.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                DeviceProperty property = (DeviceProperty)sender;
                switch (property.PID)
                {
                    case E_PID.IpConfig_FrameName:
                        // Property is rendered with ToString, so a null Property throws and is
                        // logged, leaving sysConfig unchanged and skipping the relabel.
                        sysConfig.FrameName = property.Property.ToString();
                        break;
                    case E_PID.IpConfig_StillstoreName:
                        sysConfig.StillStoreName = property.Property.ToString();
                        break;
                    case E_PID.IpConfig_Nodename:
                        {
                            int sysNodeID = 0;
                            // The DID is turned into an index into sysNodes. An index outside the
                            // list throws and is logged by the catch below, and the relabel is
                            // skipped.
                            CPLHelper.GetSystemNodeID(property.DID, out sysNodeID);
                            sysNodes[sysNodeID].NodeName = property.Property.ToString();
                        }
                        break;
                    case E_PID.IpConfig_CSNumber:
                        {
                            int sysNodeID = 0;
                            CPLHelper.GetSystemNodeID(property.DID, out sysNodeID);
                            // Convert.ToInt16 narrows the property value, so a value outside the
                            // Int16 range throws here instead of being stored.
                            sysNodes[sysNodeID].ControlSurfaceNumber = Convert.ToInt16(property.Property);
                        }
                        break;
                    case E_PID.IpConfig_SNumber:
                        {
                            int sysNodeID = 0;
                            CPLHelper.GetSystemNodeID(property.DID, out sysNodeID);
                            sysNodes[sysNodeID].SuiteNumber = Convert.ToInt16(property.Property);
                        }
                        break;
                    case E_PID.IpConfig_NodeIpaddr:
                        {
                            int sysNodeID = 0;
                            CPLHelper.GetSystemNodeID(property.DID, out sysNodeID);
                            // Stored as the raw unsigned value so that GetNodeNameText and
                            // GetControlSurfaceText can compare it directly with the addresses of
                            // version items.
                            sysNodes[sysNodeID].IPAddress = Convert.ToUInt32(property.Property);
                        }
                        break;
                }

                // Rows are matched against versionItemList with hidden aux entries skipped, so
                // relabelling is only done when the displayed counts match.
                if ((versionItemList != null) && ((versionItemList.Count - itemToBeNeglected) == itemList.Count))
                {
                    UpdateNodeNames();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Detaches the handlers added in SubscribePIDs and resets the state of the frame config
        /// and of all system nodes.
        /// </summary>
        public void UnsubscribePIDs()
        {
            try
            {
                (Frame.Instance.SystemConfig.FrameName as DeviceProperty).PropertyChanged -= OnPropertyChanged;
                (Frame.Instance.SystemConfig.ImageStoreName as DeviceProperty).PropertyChanged -= OnPropertyChanged;
                foreach (SystemNode sysNode in Frame.Instance.SystemNodes)
                {
                    (sysNode.NodeName as DeviceProperty).PropertyChanged -= OnPropertyChanged;
                    (sysNode.ControlSurfaceNumber as DeviceProperty).PropertyChanged -= OnPropertyChanged;
                    (sysNode.SuiteNumber as DeviceProperty).PropertyChanged -= OnPropertyChanged;
                    (sysNode.IPAddress as DeviceProperty).PropertyChanged -= OnPropertyChanged;
                }
                // These resets run only when every detach above succeeded, since any exception
                // jumps straight to the catch.
                Frame.Instance.SystemConfig.State.ResetState();
                Frame.Instance.ResetSystemNodesStates();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Walks versionItemList and a separate row counter together, and aux entries advance only
        /// i. For example, with items [Frame, Aux, Panel], rows 0 and 1 get the frame and panel
        /// names.
        /// </summary>
        private void UpdateNodeNames()
        {
            try
            {
                int row = 0;
                for (int i = 0; i < versionItemList.Count; i++)
                {
                    // The low byte of ControlPointType holds the CPU type; the next byte holds the
                    // panel type, which this method does not use.
                    eCpuType cpu = (eCpuType)(versionItemList[i].ControlPointType & 0xFF);
                    if ((cpu == eCpuType.RemoteAuxCPU) ||
                        (cpu == eCpuType.FRControlLocalAuxCPU) || (cpu == eCpuType.LocalAuxCPU))
                    {
                        continue;
                    }
                    itemList[row++].NodeName = GetNodeNameText(versionItemList[i].ControlPointType,
                        versionItemList[i].ControlPointName, sysConfig.FrameName,
                        sysConfig.StillStoreName, versionItemList[i].ControlPointIPAddress);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Assigns each row's CtrlSurface from the version item at the same index i.
        /// </summary>
        private void UpdateControlSurfaces()
        {
            try
            {
                for (int i = 0; i < versionItemList.Count; i++)
                {
                    itemList[i].CtrlSurface = GetControlSurfaceText(versionItemList[i].ControlPointType,
                        versionItemList[i].ControlPointIPAddress);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Applies one update from the version subscription to versionItemList only. Rows in
        /// itemList are rebuilt only when the ListReady handler runs.
        /// </summary>
        private void PanelList_ReceiveEvent(object sender, VersionItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.Clear:
                        {
                            if (versionItemList != null)
                            {
                                versionItemList.Clear();
                            }
                            // The list is cleared and also replaced with a new instance, so later
                            // New updates append to an empty list.
                            versionItemList = new List<VersionItem>();
                        }
                        break;
                    case E_ListItemStatusStates.ListReady:
                        {
                            OnListReady();
                        }
                        break;
                    case E_ListItemStatusStates.New:
                        {
                            // Items are appended in arrival order, and that order decides which
                            // item is the version reference and how rows line up.
                            versionItemList.Add(e.Item);
                        }
                        break;
                    case E_ListItemStatusStates.Change:
                        {
                            for (int i = 0; i < versionItemList.Count; i++)
                            {
                                // An item whose ItemHandle matches is replaced at the same index,
                                // which keeps the row order intact.
                                if (versionItemList[i].ItemHandle == e.Item.ItemHandle)
                                {
                                    versionItemList.RemoveAt(i);
                                    versionItemList.Insert(i, e.Item);
                                }
                            }
                        }
                        break;
                    case E_ListItemStatusStates.Delete:
                        {
                            for (int i = 0; i < versionItemList.Count; i++)
                            {
                                if (versionItemList[i].ItemHandle == e.Item.ItemHandle)
                                {
                                    versionItemList.RemoveAt(i);
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Returns how many version items have an aux CPU type. It returns 0 for an empty list, and
        /// the count reached so far if the loop throws and the exception is logged.
        /// </summary>
        private int GetItemsNeglected()
        {
            int count = 0; //counter for the number of items not displayed

            try
            {
                //count the number of items not to be displayed
                for (int i = 0; i < versionItemList.Count; i++)
                {
                    if ((versionItemList[i].ControlPointType == (int)eCpuType.RemoteAuxCPU) ||
                        (versionItemList[i].ControlPointType == (int)eCpuType.FRControlLocalAuxCPU) ||
                        (versionItemList[i].ControlPointType == (int)eCpuType.LocalAuxCPU))
                    {
                        count++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return count;
        }

        /// <summary>
        /// Rebuilds itemList from scratch. Each non-aux version item becomes one VersionDispItem
        /// with its type text, trimmed version, build date, dotted IP, name, control-surface label
        /// and version colour. Rows appear in versionItemList order, which UpdateNodeNames relies
        /// on.
        /// </summary>
        private void ProcessVerDispItem()
        {
            string mainVer = null;

            try
            {
                // Because the list is cleared first, a failure part way through leaves only the
                // rows built so far.
                itemList.Clear();

                if ((versionItemList.Count >= 0) && (false == false))
                {
                    if (versionItemList.Count > 0)
                    {
                        // The reference version is item 0's SWVersion with trailing whitespace
                        // trimmed; an empty char array given to TrimEnd means whitespace is
                        // trimmed.
                        mainVer = (versionItemList[noDispItem].SWVersion).TrimEnd(new char[] { });
                    }

                    for (int i = 0; i < versionItemList.Count; i++)
                    {
                        VersionDispItem verDispItem = new VersionDispItem();

                        // Splits ControlPointType: bits 0 to 7 give the CPU type and bits 8 to 15
                        // give the panel type, so 0x0203 gives CPU value 3 and panel value 2.
                        eCpuType cpu = (eCpuType)((versionItemList[i].ControlPointType & 0xFF));
                        ePanelType_Deprecated panel = (ePanelType_Deprecated)
                            ((versionItemList[i].ControlPointType & 0xFF00) >> 8); //convert type to panel
                        // The three aux CPU types produce no row, and UpdateNodeNames skips the
                        // same three to stay aligned.
                        if (!((cpu == eCpuType.RemoteAuxCPU) ||
                            (cpu == eCpuType.FRControlLocalAuxCPU) || (cpu == eCpuType.LocalAuxCPU)))
                        {
                            verDispItem.CpuType = cpu;
                            verDispItem.NodeType = GetNodeTypeText(cpu, panel);
                            if (versionItemList[i].SWVersion.Contains("\r"))
                            {
                                // This cuts at the "\r" and trims trailing whitespace, so for
                                // "1.2.3 \r" the result is "1.2.3".
                                verDispItem.SwVersion = versionItemList[i].SWVersion.Substring(0,
                                    versionItemList[i].SWVersion.IndexOf("\r")).TrimEnd();
                            }
                            else
                            {
                                verDispItem.SwVersion = versionItemList[i].SWVersion;
                            }
                            verDispItem.SwDate = versionItemList[i].BuildDate;
                            verDispItem.IPAddress = LongToIPAddress(versionItemList[i].ControlPointIPAddress);
                            // CPU rows get colour 0 here. Other rows get 1 only when their trimmed
                            // version differs from mainVer.
                            if (cpu == eCpuType.CPU)
                            {
                                verDispItem.VerColor = 0;
                            }
                            else
                            {
                                if (verDispItem.SwVersion.TrimEnd(new char[] { }) == mainVer)
                                {
                                    verDispItem.VerColor = 0;
                                }
                                else
                                {
                                    verDispItem.VerColor = 1;
                                }
                            }

                            verDispItem.NodeName = GetNodeNameText(versionItemList[i].ControlPointType,
                                versionItemList[i].ControlPointName, sysConfig.FrameName,
                                sysConfig.StillStoreName, versionItemList[i].ControlPointIPAddress);
                            verDispItem.CtrlSurface = GetControlSurfaceText(versionItemList[i].ControlPointType,
                                versionItemList[i].ControlPointIPAddress);
                            // GetVersionColor's result replaces the colour chosen above, so it is
                            // the value the row keeps.
                            verDispItem.VerColor = GetVersionColor(versionItemList[i].ControlPointType, verDispItem.SwVersion);

                            itemList.Add(verDispItem);
                        }
                    }
                }

                mainVer = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Maps the CPU type, and for panel CPUs also the panel type, to the Node Type column text.
        /// An unlisted CPU type returns null, while the two aux types listed return an empty
        /// string. For example, PanelCPU with an unlisted panel type gives "RT Panel".
        /// </summary>
        private static string GetNodeTypeText(eCpuType nCpuType, ePanelType_Deprecated nPanelType)
        {
            string nodeTypeText = null;

            try
            {
                switch (nCpuType)
                {
                    case eCpuType.CPU:
                        nodeTypeText = "Video Proc Frame";
                        break;
                    case eCpuType.StillStoreCPU:
                        nodeTypeText = "Image Store";
                        break;
                    case eCpuType.PanelCPU:
                        switch (nPanelType)
                        {
                            case ePanelType_Deprecated.MainFourMEPanel:
                                nodeTypeText = "4 M/E Main Panel";
                                break;
                            case ePanelType_Deprecated.MainTwoMEPanel:
                                nodeTypeText = "2 M/E Main Panel";
                                break;
                            case ePanelType_Deprecated.MainZodiak2MEPanel:
                                nodeTypeText = "Zodiak Main Panel";
                                break;
                            default:
                                nodeTypeText = "RT Panel";
                                break;
                        }
                        break;
                    case eCpuType.EmbPanelProcessCPU:
                        nodeTypeText = "Local Aux Panel";
                        break;
                    case eCpuType.CDDS3OutNetCPU:
                        nodeTypeText = "Menu Panel";
                        break;
                    case eCpuType.FRControlLocalAuxCPU:
                    case eCpuType.RemoteAuxCPU:
                        nodeTypeText = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return nodeTypeText;
        }

        /// <summary>
        /// Picks the Node Name column text. CPU nodes use the configured frame name and still store
        /// nodes use the configured still store name. Any other node uses the name of the first
        /// SysNode that has a non-zero IPAddress equal to ipAddress and a non-null name. A null or
        /// empty name falls back to controlPointName from the version item.
        /// </summary>
        private string GetNodeNameText(int controlPointType, string controlPointName, string frameName, string stillStoreName, uint ipAddress)
        {
            try
            {
                string nodeNameText = null;

                eCpuType cpu = (eCpuType)(controlPointType & 0xFF);

                if (cpu == eCpuType.CPU)
                {
                    if (frameName != null)
                    {
                        if (frameName.Equals(""))
                        {
                            nodeNameText = controlPointName;
                        }
                        else
                        {
                            nodeNameText = frameName;
                        }
                    }
                    else
                    {
                        nodeNameText = controlPointName;
                    }
                }
                else if (cpu == eCpuType.StillStoreCPU)
                {
                    if (stillStoreName != null)
                    {
                        if (stillStoreName.Equals(""))
                        {
                            nodeNameText = controlPointName;
                        }
                        else
                        {
                            nodeNameText = stillStoreName;
                        }
                    }
                    else
                    {
                        nodeNameText = controlPointName;
                    }
                }
                else
                {
                    string nodeName = null;
                    // The loop stops at the first match, so if two nodes share an address, only
                    // the earlier one's name is used.
                    foreach (SysNode sysNode in sysNodes)
                    {
                        if ((sysNode.IPAddress != 0) &&
                            (Convert.ToUInt32(sysNode.IPAddress) == ipAddress) &&
                            (sysNode.NodeName != null))
                        {
                            nodeName = sysNode.NodeName;
                            break;
                        }
                    }

                    if (nodeName != null)
                    {
                        if (nodeName.Equals(""))
                        {
                            nodeNameText = controlPointName;
                        }
                        else
                        {
                            nodeNameText = nodeName;
                        }
                    }
                    else
                    {
                        nodeNameText = controlPointName;
                    }
                }

                return nodeNameText;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds the Control Surface column, which is empty for CPU and still store nodes. For
        /// other nodes, the first SysNode with a non-zero IPAddress equal to ipAddress gives a
        /// suite digit (suite 0 to 3 shown as 1 to 4) and a letter from its control surface number
        /// (0 is A, 1 is B). For example, control surface 1 and suite 2 give "3 B".
        /// </summary>
        private string GetControlSurfaceText(int controlPointType, uint ipAddress)
        {
            try
            {
                eCpuType cpu = (eCpuType)(controlPointType & 0xFF);
                string ctrlSurfLabel = null;
                if (cpu == eCpuType.CPU)
                {
                    ctrlSurfLabel = "";
                }
                else if (cpu == eCpuType.StillStoreCPU)
                {
                    ctrlSurfLabel = "";
                }
                else
                {
                    int ctrlSurf = -1;
                    int suite = -1;

                    foreach (SysNode sysNode in sysNodes)
                    {
                        if ((sysNode.IPAddress != 0) &&
                            (Convert.ToUInt32(sysNode.IPAddress) == ipAddress))
                        {
                            ctrlSurf = sysNode.ControlSurfaceNumber;
                            suite = sysNode.SuiteNumber;
                            break;
                        }
                    }

                    // A matched node sets both numbers, so -1 here means no node had this address
                    // and the label is empty. A matched node's numbers stay 0 until a property
                    // sets them.
                    if ((ctrlSurf != -1) && (suite != -1))
                    {
                        // A control surface number other than 0 or 1 matches no case and leaves
                        // the label null.
                        switch (ctrlSurf)
                        {
                            case 0:
                                switch (suite)
                                {
                                    case 0:
                                        ctrlSurfLabel = "1 A";
                                        break;
                                    case 1:
                                        ctrlSurfLabel = "2 A";
                                        break;
                                    case 2:
                                        ctrlSurfLabel = "3 A";
                                        break;
                                    case 3:
                                        ctrlSurfLabel = "4 A";
                                        break;
                                    default:
                                        ctrlSurfLabel = "";
                                        break;
                                }
                                break;
                            case 1:
                                switch (suite)
                                {
                                    case 0:
                                        ctrlSurfLabel = "1 B";
                                        break;
                                    case 1:
                                        ctrlSurfLabel = "2 B";
                                        break;
                                    case 2:
                                        ctrlSurfLabel = "3 B";
                                        break;
                                    case 3:
                                        ctrlSurfLabel = "4 B";
                                        break;
                                    // A suite outside 0 to 3 gives an empty label.
                                    default:
                                        ctrlSurfLabel = "";
                                        break;
                                }
                                break;
                        }
                    }
                    else
                    {
                        ctrlSurfLabel = "";
                    }
                }

                return ctrlSurfLabel;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns 0 when the low byte of controlPointType is 0, or when the trimmed version equals
        /// the trimmed SWVersion of versionItemList[0], and 1 otherwise. An exception, such as one
        /// from an empty versionItemList, is logged and gives 0.
        /// </summary>
        private int GetVersionColor(int controlPointType, string version)
        {
            int versionColor;

            try
            {
                if ((controlPointType & 0xFF) == 0)
                {
                    versionColor = 0;
                }
                else
                {
                    string mainSwVersion = (versionItemList[0].SWVersion).TrimEnd(new char[] { });

                    if (version.TrimEnd(new char[] { }).Equals(mainSwVersion))
                    {
                        mainSwVersion = null;

                        versionColor = 0;
                    }
                    else
                    {
                        mainSwVersion = null;

                        versionColor = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return 0;
            }

            return versionColor;
        }

        public static string LongToIPAddress(uint myIP)
        {
            return new IPAddress(myIP).ToString();
        }
    }
}
