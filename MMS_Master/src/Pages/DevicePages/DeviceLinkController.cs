/*
 * Holds the link and gang page state and a filtered, sorted view of external devices.
 * DeviceLinkController keeps two separate 0-based primary device selections, one for link mode and
 * one for gang mode, and IsLinkChosen picks which one SelectedPrimaryDevice reads and writes. A
 * device counts as a valid primary when its status is 1 or 3 and its own primary pointer names no
 * device. LinkGangChosen toggles another device's pointer between 0 and that primary's ID.
 * ExtDevicesExView wraps each device and lists positions 28 to 31 first. Its filter shows or hides
 * clip-store IDs 29 to 32 from the clip-store IP and the number of enabled clip stores. It
 * rebuilds the gang pairing text whenever any device's PrimaryGangDevice changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Devices;
using LogNut;
using MMS_Master.Localization;


namespace MMS_Master.Pages.DevicePages
{
    public sealed class DeviceLinkController : PageModelBase
    {
        /// <summary>
        /// Created by the static initializer, so Instance never returns null.
        /// </summary>
        private static DeviceLinkController instance = new DeviceLinkController();

        public static DeviceLinkController Instance
        {
            get
            {
                return instance;
            }
        }
        
        /// <summary>
        /// linkChosen selects link mode (true) or gang mode (false); each mode keeps its own
        /// 0-based list index.
        /// </summary>
        private bool linkChosen = true;
        private int gangDevSelected = 0;
        private int linkDevSelected = 0;

        private DeviceLinkController()
        {
        }

        #region Public Methods

        /// <summary>
        /// If the current selection is not a valid primary for the active mode, picks the first
        /// valid index in list order. If no index is valid, the selection is left unchanged.
        /// </summary>
        public void ResetSelectedPrimDev()
        {
            try
            {
                if (linkChosen)
                {
                    if (!isValidPrimaryDevice(SelectedPrimaryDevice))
                    {
                        for (int secured_id = 0; secured_id < SystemResources.Frame.ExternalDevices.Count; secured_id++)
                        {
                            if (isValidPrimaryDevice(secured_id))
                            {
                                SelectedPrimaryDevice = secured_id;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    if (!isValidPrimaryGangDevice(SelectedPrimaryDevice))
                    {
                        for (int secured_id = 0; secured_id < SystemResources.Frame.ExternalDevices.Count; secured_id++)
                        {
                            if (isValidPrimaryGangDevice(secured_id))
                            {
                                SelectedPrimaryDevice = secured_id;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Notifies only on a real change. LGKeyword, LGHeader and SelectedPrimaryDevice all depend
        /// on the mode, so each is raised too.
        /// </summary>
        public bool IsLinkChosen
        {
            get
            {
                return linkChosen;
            }

            set
            {
                if (linkChosen != value)
                {
                    linkChosen = value;
                    OnPropertyChanged("IsLinkChosen");
                    OnPropertyChanged("LGKeyword");
                    OnPropertyChanged("LGHeader");
                    OnPropertyChanged("SelectedPrimaryDevice");
                }
            }
        }

        /// <summary>
        /// Localized text read by XPath from the localization document, chosen by the current mode.
        /// </summary>
        public string LGKeyword
        {
            get
            {
                if (linkChosen)
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Links/LinkEnabledText").InnerText;
                else
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Links/GangEnabledText").InnerText;
            }
        }

        public string LGHeader
        {
            get
            {
                if (linkChosen)
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Links/LinkDeviceHeader").InnerText;
                else
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Links/GangDeviceHeader").InnerText;
            }
        }

        public int SelectedPrimaryDevice
        {
            get
            {
                return linkChosen ? linkDevSelected : gangDevSelected;
            }
            set
            {
                if (linkChosen)
                    linkDevSelected = value;
                else
                    gangDevSelected = value;

                OnPropertyChanged("SelectedPrimaryDevice");
            }
        }

        /// <summary>
        /// Converts the device ID to a 1-based position and then to a list index, for example devID
        /// 3 gives index 2. The selection changes only when that index is a valid primary for the
        /// active mode.
        /// </summary>
        public void ChoosePrimaryDevice(SharedEnums.E_DID did)
        {
            try
            {
                int devID = Devices.CPLHelper.GetExtDevID(did);

                int listIndex = devID - 1;
                if (linkChosen)
                {
                    if (isValidPrimaryDevice(listIndex))
                        SelectedPrimaryDevice = listIndex;
                }
                else
                {
                    if (isValidPrimaryGangDevice(listIndex))
                        SelectedPrimaryDevice = listIndex;
                }
            
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            
        }

        /// <summary>
        /// Toggles dev's pointer for the active mode. If it names a device (1 to Count), it is
        /// cleared to 0. Otherwise it is set to the ID of the device at SelectedPrimaryDevice.
        /// Example: pointer 0 with index 2 holding ID 3 gives 3, and a second call gives 0 again.
        /// </summary>
        public void LinkGangChosen(ExternalDeviceEx dev)
        {
            try
            {
                if (linkChosen)
                {
                    if (isDeviceLinked((ushort)(dev.Extra.PrimaryDevice.Property)))
                        dev.Extra.PrimaryDevice.Property = ((ushort)0);
                    else
                    {
                        ExternalDevice priDev = SystemResources.Frame.ExternalDevices[SelectedPrimaryDevice];
                        dev.Extra.PrimaryDevice.Property = ((ushort)priDev.ID);
                    }
                }
                else
                {
                    if (isDeviceGanged((ushort)(dev.Extra.PrimaryGangDevice.Property)))
                        dev.Extra.PrimaryGangDevice.Property = ((ushort)0);
                    else
                    {
                        ExternalDevice priDev = SystemResources.Frame.ExternalDevices[SelectedPrimaryDevice];
                        dev.Extra.PrimaryGangDevice.Property = ((ushort)priDev.ID);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Treats an ID as linked when it falls in 1 to Count. Example with 32 devices: 0 gives
        /// false and 5 gives true.
        /// </summary>
        private bool isDeviceLinked(ushort id)
        {
            try
            {
                return (id >= 1 && id <= SystemResources.Frame.ExternalDevices.Count);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return false;
            }
        }

        private bool isDeviceGanged(ushort id)
        {
            try
            {
                return (id >= 1 && id <= SystemResources.Frame.ExternalDevices.Count);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Valid when idx is in range, the status converts and equals 1 or 3, and PrimaryDevice is
        /// 65535 or names no device. A status that fails to convert gives false without logging.
        /// </summary>
        private bool isValidPrimaryDevice(int idx)
        {
            try
            {
                if (idx >= 0 && idx < SystemResources.Frame.ExternalDevices.Count)
                {
                    ExternalDevice dev = SystemResources.Frame.ExternalDevices[idx];

                    int status = 0;
                    try
                    {
                        status = Convert.ToInt32(dev.Extra.Status.Property);
                    }
                    catch
                    {
                        return false;
                    }
                    if (status == 1 || status == 3)
                    {
                        ushort priDev = Convert.ToUInt16(dev.Extra.PrimaryDevice.Property);
                        if (priDev == 65535 || !isDeviceLinked(priDev))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            return false;
        }


        /// <summary>
        /// Same test as isValidPrimaryDevice but applied to PrimaryGangDevice.
        /// </summary>
        private bool isValidPrimaryGangDevice(int idx)
        {
            try
            {
                if (idx >= 0 && idx < SystemResources.Frame.ExternalDevices.Count)
                {
                    ExternalDevice dev = SystemResources.Frame.ExternalDevices[idx];

                    int status = 0;
                    try
                    {
                        status = Convert.ToInt32(dev.Extra.Status.Property);
                    }
                    catch
                    {
                        return false;
                    }

                    if (status == 1 || status == 3)
                    {
                        ushort priDev = Convert.ToUInt16(dev.Extra.PrimaryGangDevice.Property);
                        if (priDev == 65535 || !isDeviceGanged(priDev))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            return false;
        }
        #endregion
    }

    /// <summary>
    /// CollectionViewSource over ExternalDeviceEx wrappers. The filter reads clipStoreIP, so the
    /// view is refreshed when that IP changes, and gang text is recomputed when any primary gang
    /// device changes.
    /// </summary>
    public class ExtDevicesExView : CollectionViewSource, INotifyPropertyChanged
    {
        #region Protected members

        private ObservableCollection<ExternalDeviceEx> extDev = new ObservableCollection<ExternalDeviceEx>();
        /// <summary>
        /// The initial value differs from any real IP string in normal use, so the first IP
        /// notification updates the field and queues a refresh.
        /// </summary>
        private string clipStoreIP = "FirstTime";
        // Dispatcher of mainform thread
        private Dispatcher dispatcherUIThread;
        #endregion Protected members

        #region Public Properties

        public ObservableCollection<ExternalDeviceEx> DevicesEx                     { get { return extDev; } }  

        #endregion Public Properties

        #region Constructors

        public ExtDevicesExView()
        {
            try
            {
                // The dispatcher is captured first so the handlers attached below can marshal work
                // to the thread that created the view.
                dispatcherUIThread = this.Dispatcher;
                // The filter is attached before Source is set, so the first view built is already
                // filtered.
                this.Filter += new FilterEventHandler(OnFilterExtDev);
                this.Source = SortSourceList();

                SubscribeClipStoreIP();
                SubscribePrimaryGangDev();            
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        #endregion Constructors

        #region Private Methods

        private void UpdateView()
        {
            try
            {
                View.Refresh();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// For each device whose PrimaryGangDevice is 65535, joins the logical names of the devices
        /// pointing at its ID. Example: devices named A and B point at it, the builder holds "A, B,
        /// " with length 6, and ToString(0, 4) gives "A, B". All other devices get an empty string.
        /// </summary>
        private void UpdateGangs()
        {
            try
            {
                foreach (ExternalDeviceEx edx in extDev)
                {
                    StringBuilder sbGangs = new StringBuilder();
                    edx.GangsPairing = "";
                    int gangDevID = Convert.ToInt32(edx.Extra.PrimaryGangDevice.Property);
                    if (gangDevID == 65535)
                    {
                        foreach (Devices.ExternalDevice otherEDX in SystemResources.Frame.ExternalDevices)
                        {
                            int otherEDGID = Convert.ToInt32(otherEDX.Extra.PrimaryGangDevice.Property);
                            if (otherEDGID == edx.ID)
                                sbGangs.Append(otherEDX.Extra.LogicalDeviceName.Property.ToString() + ", ");
                        }
                        if (sbGangs.Length > 2)
                            edx.GangsPairing = sbGangs.ToString(0, sbGangs.Length - 2);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private delegate void ListResubscribeCallBack();

        /// <summary>
        /// Refresh is queued only when called from a thread other than the UI thread; a call on the
        /// UI thread itself queues nothing.
        /// </summary>
        private void InvokeDispatcher()
        {
            try
            {
                if (dispatcherUIThread != null && (!dispatcherUIThread.CheckAccess()))
                {
                    dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new ListResubscribeCallBack(this.UpdateView));
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// A refresh is triggered only when the IP text actually changes, because the filter's
        /// clip-store rule depends on it.
        /// </summary>
        private void OnCSIPPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                Devices.IProperty ip = sender as Devices.IProperty;
                string ipDevice = ip.Property.ToString();
                if (ipDevice != clipStoreIP)
                {
                    clipStoreIP = ipDevice;
                    InvokeDispatcher();
                }
            }
            catch(Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Posts UpdateGangs to the UI thread when the change arrives on another thread, and
        /// otherwise runs it at once.
        /// </summary>
        private void OnPrimaryGangDevPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (dispatcherUIThread != null && (!dispatcherUIThread.CheckAccess()))
                {
                    dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new ListResubscribeCallBack(this.UpdateGangs));
                }
                else
                {
                    UpdateGangs();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// If ClipStoreIPAddress is not a DeviceProperty, the `as` cast gives null, and the
        /// exception from subscribing is logged.
        /// </summary>
        private void SubscribeClipStoreIP()
        {
            try
            {
                Devices.CplParameters.DeviceProperty dpClipStoreIP = SystemResources.Frame.SystemConfig.ClipStoreIPAddress as Devices.CplParameters.DeviceProperty;
                dpClipStoreIP.PropertyChanged += new PropertyChangedEventHandler(OnCSIPPropertyChanged);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Attaches one handler per device, but only where PrimaryGangDevice is a DeviceProperty.
        /// </summary>
        private void SubscribePrimaryGangDev()
        {
            try
            {
                foreach (ExternalDevice edex in SystemResources.Frame.ExternalDevices)
                {
                    Devices.CplParameters.DeviceProperty dpPriGangDev = edex.Extra.PrimaryGangDevice as Devices.CplParameters.DeviceProperty;
                    if (dpPriGangDev != null)
                    {
                        dpPriGangDev.PropertyChanged += new PropertyChangedEventHandler(OnPrimaryGangDevPropertyChanged);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Fills extDev with positions 28 to 31 first and then 0 to 27. A failure in the first loop
        /// is logged and filling continues. A failure in the second is logged and null is returned,
        /// leaving Source null.
        /// </summary>
        private ObservableCollection<ExternalDeviceEx> SortSourceList()
        {
            int i = -1;
            int j = -1;
            try
            {
                for (i = 28; i < 32; i++)
                {
                    extDev.Add(new ExternalDeviceEx(SystemResources.Frame.ExternalDevices[i]));
                }
            }
            catch (Exception e)
            {
                LogManager.LogException("i is " + i + ", DeviceConst.LastClipStoreChannel = " + 32, e);
            }

            try
            {
                for (j = 0; j < 28; j++)
                {
                    extDev.Add(new ExternalDeviceEx(SystemResources.Frame.ExternalDevices[j]));
                }

                return extDev;
            }
            catch (Exception e)
            {
                LogManager.LogException("j is " + j + ", DeviceConst.FirstClipStoreChannel = " + 29, e);
            }
            return null;
        }

        /// <summary>
        /// Devices outside IDs 29 to 32 always pass. Clip-store devices are hidden when the IP is
        /// empty or "0". With 2 enabled clip stores only 29 and 30 show, with 4 all show, and with
        /// any other count none show.
        /// </summary>
        private void OnFilterExtDev(object sender, FilterEventArgs e)
        {
            try
            {
                ExternalDeviceEx filterItem = e.Item as ExternalDeviceEx;
                int devID = Devices.CPLHelper.GetExtDevID(filterItem.DID);
                if (devID >= 29 && devID <= 32)//Clipstore 
                {
                    if (clipStoreIP == String.Empty || clipStoreIP == "0")
                    {
                        e.Accepted = false;
                    }
                    else
                    {
                        if (ClipStore.Instance.NumOfEnabledClipStore == 2)
                        {
                            if (devID == 31 || devID == 32)
                            {
                                e.Accepted = false;
                            }
                            else
                            {
                                e.Accepted = true;
                            }
                        }
                        else if(ClipStore.Instance.NumOfEnabledClipStore == 4)
                        {
                            e.Accepted = true;
                        }
                        else
                        {
                            e.Accepted = false;
                        }
                    }   
                }
                else
                {
                    e.Accepted = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion Private Methods

        #region PropertyChanged
        private PropertyChangedEventHandler propertyChangedHandler;
        /// <summary>
        /// Lock-free add and remove: each loop retries the Combine or Remove whenever another
        /// thread replaced the handler between the read and the CompareExchange.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler originalHandler = this.propertyChangedHandler;
                PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(originalHandler, value);
                while (originalHandler != Interlocked.CompareExchange(ref this.propertyChangedHandler, newHandler, originalHandler))
                {
                    originalHandler = this.propertyChangedHandler;
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(originalHandler, value);
                }
            }
            remove
            {
                PropertyChangedEventHandler originalHandler = this.propertyChangedHandler;
                PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(originalHandler, value);
                while (originalHandler != Interlocked.CompareExchange(ref this.propertyChangedHandler, newHandler, originalHandler))
                {
                    originalHandler = this.propertyChangedHandler;
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(originalHandler, value);
                }
            }
        }

        /// <summary>
        /// The handler is copied to a local first, so a concurrent remove cannot null it between
        /// the check and the call.
        /// </summary>
        private void OnPropertChanged(string name)
        {
            PropertyChangedEventHandler handler;
            if ((handler = this.propertyChangedHandler) != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion PropertyChanged
    }
}
