/*
 * Tracks one delegation bus of the frame. It sorts the bus into one of four kinds, listens to the
 * device properties that report the bus's held state and front source, and turns their changes
 * into StateChanged events. The constructor calls Subscribe. Subscribe picks the property set by
 * kind and also listens to every CrossBar15 aux button assignment ID. Unsubscribe detaches all of
 * these, and Resubscribe runs both and then replays the current button assignments. SelectSource
 * and SetBusHold write to the same property families the subscriptions watch, and ButtonMappings
 * collects button assignments keyed by an index taken from each button's DID.
 */
using System;
using System.Collections.Generic;

namespace Devices.ksp
{
    public class AuxBusManager
    {
        #region Enumerations

        /// <summary>
        /// The kind decides which properties Subscribe, SelectSource and SetBusHold touch, and how
        /// OnUpdateBusHeld decodes a DID back to a bus.
        /// </summary>
        public enum BusType
        {
            AUX,
            ImageStore,
            eDPM,
            Pvw
        }

        #endregion Enumerations

        #region Delegates

        /// <summary>
        /// Raised with Aux for source or hold changes on this bus, and with Config for any button
        /// assignment change.
        /// </summary>
        public delegate void StateChangeEvent(object sender, CPLStateEventType type);

        #endregion Delegates

        #region Events

        public event StateChangeEvent StateChanged;

        #endregion Events

        #region Fields

        private KFrameDelegationBus kfBus;
        private AuxBusManager.BusType type;
        /// <summary>
        /// Starts at -1 and changes only in OnUpdateSourceFront. A failed parse there leaves it 0,
        /// because int.TryParse zeroes its out argument.
        /// </summary>
        private int selectedSource;
        /// <summary>
        /// Set only when a hold notification decodes to this same bus.
        /// </summary>
        private bool busHold;
        /// <summary>
        /// The key is the aux index held in bits 12 to 19 of a button's DID, and the value is the
        /// parsed assignment. It holds entries for all aux buttons, not just those of this bus.
        /// </summary>
        private Dictionary<int, int> buttonMappings;

        #endregion Fields

        #region Properties

        public KFrameDelegationBus KFBus { get { return kfBus; } }

        public AuxBusManager.BusType Type { get { return type; } }

        public int SelectedSource {get { return selectedSource; }}

        public bool BusHold { get { return busHold; } }

        public Dictionary<int, int> ButtonMappings
        {
            get { return buttonMappings; }
        }

        #endregion Properties

        #region Methods

        public AuxBusManager(KFrameDelegationBus bus)
        {
            this.kfBus = bus;
            // The range tests depend on the declared order of the KFrameDelegationBus values. Any
            // value from M_1 through PGM_FP1 counts as an aux bus.
            if (bus >= KFrameDelegationBus.M_1 && bus <= KFrameDelegationBus.PGM_FP1)
            {
                type = BusType.AUX;
            }
            else if ((bus == KFrameDelegationBus.IS1) || (bus == KFrameDelegationBus.IS2))
            {
                type = BusType.ImageStore;
            }
            else if ((bus >= KFrameDelegationBus.eDPM1 && bus <= KFrameDelegationBus.eDPM6) ||
                    (bus >= KFrameDelegationBus.eDPM7 && bus <= KFrameDelegationBus.eDPM8))
            {
                type = BusType.eDPM;
            }
            else if (bus == KFrameDelegationBus.PVW)
            {
                type = BusType.Pvw;
            }
            else
            {
                // An unrecognised bus is logged and still treated as AUX, so construction goes on
                // and subscribes through the aux property path.
                LogNut.LogManager.LogError("Invalid bus type detected " + bus.ToString());
                type = BusType.AUX;
            }

            selectedSource = -1;

            buttonMappings = new Dictionary<int, int>();

            // Handlers are attached during construction, so events can fire as soon as the object
            // exists.
            Subscribe();
        }

        /// <summary>
        /// Exceptions are logged, not rethrown. The IS and FileIO subscriptions have no try of
        /// their own, so if one of them throws, the button assignment subscription after it is
        /// skipped.
        /// </summary>
        public void Subscribe()
        {
            try
            {
                switch (type)
                {
                    case BusType.AUX:
                        {
                            SubscribeToAuxBusSrcProperties();
                            break;
                        }
                    case BusType.ImageStore:
                        {
                            SubscribeToISBusSrcProperties();
                            break;
                        }
                    case BusType.eDPM:
                        {
                            SubscribeToEDPMProperties();
                            break;
                        }
                    case BusType.Pvw:
                        {
                            SubscribeToFileIOProperties();
                            break;
                        }
                }
                SubscribeToBtnAssignIDPropChanged();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// The bus enum's integer value is used directly as the index into AuxBusVVKs. IsBusHeld
        /// feeds OnUpdateBusHeld and Near feeds OnUpdateSourceFront.
        /// </summary>
        private void SubscribeToAuxBusSrcProperties()
        {
            try
            {
                ((CplParameters.DeviceProperty)Frame.Instance.AuxBusVVKs[(int)kfBus].IsBusHeld).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBusHeld);
                ((CplParameters.DeviceProperty)Frame.Instance.AuxBusVVKs[(int)kfBus].Near).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSourceFront);
            }
            catch (Exception e)
            {
                // The inner exception message is appended on a new line so that wrapped failures
                // keep their cause in the log.
                string msg = "SubscribeToAuxBusSrcProperties FAILED: " + e.Message;
                if (e.InnerException != null)
                    msg += Environment.NewLine + e.InnerException.Message;
                LogNut.LogManager.LogException(msg, e);
            }
        }

        private void SubscribeToISBusSrcProperties()
        {
            // IS2 listens to every object in the fill bus list and IS1 to every object in the cut
            // bus list. One manager therefore gets notifications from several bus objects.
            if (kfBus == KFrameDelegationBus.IS2)
            {
                foreach (Devices.ImageStore.ImageStoreInputBus busObject in Frame.Instance.ImageStore.ImageStoreInputBusList.FillBusList)
                {
                    ((System.ComponentModel.INotifyPropertyChanged)busObject.BusSourceFront).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSourceFront);
                    ((System.ComponentModel.INotifyPropertyChanged)busObject.IsBusHeld).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBusHeld);
                }
            }
            else if (kfBus == KFrameDelegationBus.IS1)
            {
                foreach (Devices.ImageStore.ImageStoreInputBus busObject in Frame.Instance.ImageStore.ImageStoreInputBusList.CutBusList)
                {
                    ((System.ComponentModel.INotifyPropertyChanged)busObject.BusSourceFront).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSourceFront);
                    ((System.ComponentModel.INotifyPropertyChanged)busObject.IsBusHeld).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBusHeld);
                }
            }
            else
                LogNut.LogManager.LogError("K-Frame subscribe to IS bus source - Unknown IS number supplied: " + kfBus.ToString());
        }

        private void SubscribeToEDPMProperties()
        {
            int index = 0;
            try
            {
                // The channel index is the offset from eDPM1, reduced by one from eDPM7 on. For
                // example, eDPM3 gives channel 2.
                index = (int)kfBus - (int)KFrameDelegationBus.eDPM1;
                if (kfBus >= KFrameDelegationBus.eDPM7)
                    index--;

                // The hold subscription is made only when the EDPM list, the channel list and the
                // hold property exist and the index is inside the channel list. Otherwise it is
                // skipped without logging.
                if (Frame.Instance.EDPM != null && Frame.Instance.EDPM[0].Channel != null &&
                    index < Frame.Instance.EDPM[0].Channel.Count && Frame.Instance.EDPM[0].Channel[index].IsBusHeld != null)
                {
                    ((CplParameters.DeviceProperty)Frame.Instance.EDPM[0].Channel[index].IsBusHeld).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBusHeld);
                }

                // The source subscription needs every link of Sources.Near.Fill.ID to be non-null.
                // The near fill ID is the value reported as this bus's front source.
                if (index < Frame.Instance.EDPM[0].Channel.Count && Frame.Instance.EDPM[0].Channel[index].Sources != null &&
                    Frame.Instance.EDPM[0].Channel[index].Sources.Near != null && Frame.Instance.EDPM[0].Channel[index].Sources.Near.Fill != null &&
                    Frame.Instance.EDPM[0].Channel[index].Sources.Near.Fill.ID != null)
                {
                    ((CplParameters.DeviceProperty)Frame.Instance.EDPM[0].Channel[index].Sources.Near.Fill.ID).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSourceFront);
                }
            }
            catch (Exception e)
            {
                string msg = "SubscribeToEDPMProperties FAILED: " + e.Message;
                if (e.InnerException != null)
                    msg += Environment.NewLine + e.InnerException.Message;
                LogNut.LogManager.LogException(msg, e);
            }

            return;
        }

        /// <summary>
        /// Used for the Pvw bus. There is no local try, so a failure here goes to the catch in
        /// Subscribe.
        /// </summary>
        private void SubscribeToFileIOProperties()
        {
            ((CplParameters.DeviceProperty)Frame.Instance.FileIO.IsBusHeld).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBusHeld);
            ((CplParameters.DeviceProperty)Frame.Instance.FileIO.PreviewPrimary).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSourceFront);
        }

        /// <summary>
        /// Every manager listens to all CrossBar15 aux buttons. ProcessButtonMapping does not
        /// filter by bus.
        /// </summary>
        private void SubscribeToBtnAssignIDPropChanged()
        {
            try
            {
                foreach (SurfacePanelMappingButton b in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListAux)
                    ((CplParameters.DeviceProperty)b.ButtonAssignmentID).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnAssigmentPropertyChange);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Removal uses a new delegate instance. It matches the one that was added because
        /// delegates compare equal when they have the same target and method.
        /// </summary>
        private void UnSubscribeToBtnAssignIDProperties()
        {
            try
            {
                foreach (SurfacePanelMappingButton b in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListAux)
                    ((CplParameters.DeviceProperty)b.ButtonAssignmentID).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnAssigmentPropertyChange);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Unsubscribe calls this for every bus kind, and it has no guard of its own.
        /// </summary>
        private void UnSubscribeToFileIOProperties()
        {
            ((CplParameters.DeviceProperty)Frame.Instance.FileIO.IsBusHeld).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBusHeld);
            ((CplParameters.DeviceProperty)Frame.Instance.FileIO.PreviewPrimary).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSourceFront);
        }

        /// <summary>
        /// Unsubscribe calls this for every bus kind, so it first returns for buses outside the
        /// eDPM range of the current frame model. That range ends at eDPM4 on Schooner or Slapshot,
        /// at eDPM8 (PVW excluded) on Salsa with eight keyers, and at eDPM6 otherwise. The tests
        /// rely on IS2 coming before the eDPM values in the enum.
        /// </summary>
        private void UnSubscribeToEDPMProperties()
        {
            if (Frame.Instance.IsSchooner || Frame.Instance.IsSlapshot)
            {
                if (kfBus <= KFrameDelegationBus.IS2 || kfBus > KFrameDelegationBus.eDPM4)
                    return;
            }
            else if (Frame.Instance.IsSalsa && Frame.Instance.Display8Keyers)
            {
                if (kfBus <= KFrameDelegationBus.IS2 || kfBus > KFrameDelegationBus.eDPM8 || kfBus == KFrameDelegationBus.PVW)
                    return;
            }
            else
            {
                if (kfBus <= KFrameDelegationBus.IS2 || kfBus > KFrameDelegationBus.eDPM6)
                    return;
            }

            // Same channel index derivation as SubscribeToEDPMProperties, but with no null or
            // range checks. A failure throws to Unsubscribe.
            int index = (int)kfBus - (int)KFrameDelegationBus.eDPM1;
            if (kfBus >= KFrameDelegationBus.eDPM7)
                index--;

            ((CplParameters.DeviceProperty)Frame.Instance.EDPM[0].Channel[index].IsBusHeld).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBusHeld);
            ((CplParameters.DeviceProperty)Frame.Instance.EDPM[0].Channel[index].Sources.Near.Fill.ID).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSourceFront);
        }

        /// <summary>
        /// Does nothing, and logs nothing, for any bus other than IS1 or IS2.
        /// </summary>
        private void UnSubscribeToISBusSrcProperties()
        {
            // Remove from front
            if (kfBus == KFrameDelegationBus.IS2)
            {
                foreach (Devices.ImageStore.ImageStoreInputBus busObject in Frame.Instance.ImageStore.ImageStoreInputBusList.FillBusList)
                {
                    ((System.ComponentModel.INotifyPropertyChanged)busObject.BusSourceFront).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSourceFront);
                    ((System.ComponentModel.INotifyPropertyChanged)busObject.IsBusHeld).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBusHeld);
                }
            }
            else if (kfBus == KFrameDelegationBus.IS1)
            {
                foreach (Devices.ImageStore.ImageStoreInputBus busObject in Frame.Instance.ImageStore.ImageStoreInputBusList.CutBusList)
                {
                    ((System.ComponentModel.INotifyPropertyChanged)busObject.BusSourceFront).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSourceFront);
                    ((System.ComponentModel.INotifyPropertyChanged)busObject.IsBusHeld).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBusHeld);
                }
            }
        }

        private void UnSubscribeToAuxBusSrcProperties()
        {
            // Aux buses are taken to be the enum values below IS1, so every other kind returns
            // here.
            if (kfBus >= KFrameDelegationBus.IS1)
                return;

            int m = (int)kfBus;

            ((CplParameters.DeviceProperty)Frame.Instance.AuxBusVVKs[m].IsBusHeld).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBusHeld);
            ((CplParameters.DeviceProperty)Frame.Instance.AuxBusVVKs[m].Near).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSourceFront);
        }

        /// <summary>
        /// Ignores senders that are not DeviceProperty. The new value comes from the property's
        /// string form.
        /// </summary>
        private void OnUpdateSourceFront(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            CplParameters.DeviceProperty d = sender as CplParameters.DeviceProperty;

            if (d != null)
            {
                // A value that does not parse is logged, and no event is raised.
                if (!int.TryParse(d.Property.ToString(), out selectedSource))
                {
                    LogNut.LogManager.LogError(string.Format("Invalid source value [{0}] encountered", d.Property));
                    return;
                }

                if (StateChanged != null)
                    StateChanged(this, CPLStateEventType.Aux);
            }
        }

        private void OnAssigmentPropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            CplParameters.DeviceProperty d = sender as CplParameters.DeviceProperty;
            if (d != null)
            {
                ProcessButtonMapping(d.DID, d.Property);
            }
        }

        /// <summary>
        /// The bus is decoded from the sender's DID and compared with this manager's bus, so only
        /// notifications for this bus update busHold. bool.Parse throws on text other than true or
        /// false, and nothing here catches it.
        /// </summary>
        private void OnUpdateBusHeld(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            CplParameters.DeviceProperty d = sender as CplParameters.DeviceProperty;
            if (d != null)
            {
                bool boolValue = bool.Parse(d.Property.ToString());
                int DidVal = (int)d.DID;

                KFrameDelegationBus bus;

                switch (type)
                {
                    case BusType.eDPM:
                        if (Frame.Instance.Display8Keyers)
                        {
                            // Bits 4 to 7 of the DID give the eDPM channel. For example, a DID
                            // ending in 0x25 yields channel 2, which gives eDPM1 + 2.
                            bus = (KFrameDelegationBus)(((DidVal & 0xF0) >> 4) + (int)KFrameDelegationBus.eDPM1);
                            // With eight keyers, channels 6 and 7 map to eDPM7 and eDPM8. This
                            // matches the one-step index shift used when subscribing.
                            if (((DidVal & 0xF0) >> 4) == 6)
                            {
                                bus = KFrameDelegationBus.eDPM7;
                            }
                            else if (((DidVal & 0xF0) >> 4) == 7)
                            {
                                bus = KFrameDelegationBus.eDPM8;
                            }
                        }
                        else
                            bus = (KFrameDelegationBus)(((DidVal & 0xF0) >> 4) + (int)KFrameDelegationBus.eDPM1);
                        break;

                    case BusType.ImageStore:
                        // Bits 12 to 15 of the DID are added to IS1. For example, a DID with
                        // 0x1000 set in that field gives IS1 + 1.
                        bus = (KFrameDelegationBus)(((DidVal & 0xF000) >> 12) + (int)KFrameDelegationBus.IS1);
                        break;

                    case BusType.Pvw:
                        bus = KFrameDelegationBus.PVW;
                        break;

                    case BusType.AUX:
                    default:
                        // The low seven bits of the DID are the bus value itself. For example, DID
                        // 0x83 gives bus value 3.
                        bus = (KFrameDelegationBus)(DidVal & 0x7F);
                        break;
                }

                if (bus == kfBus)
                {
                    busHold = boolValue;

                    if (StateChanged != null)
                        StateChanged(this, CPLStateEventType.Aux);
                }
                else
                {
                    // The DID is logged in hex so the mismatched bus field can be read from it.
                    LogNut.LogManager.LogError(string.Format("KF Unexpected aux bus in OnUpdateBusHeld. Got {0} [{1:X}], expected: {2}", bus.ToString(), (int)d.DID, kfBus.ToString()));
                }
            }
        }

        /// <summary>
        /// All five teardown steps run whatever the kind, and each relies on its own guards. An
        /// exception in one step skips the steps after it, and it is logged once here.
        /// </summary>
        public void Unsubscribe()
        {
            try
            {
                UnSubscribeToISBusSrcProperties();
                UnSubscribeToAuxBusSrcProperties();
                UnSubscribeToEDPMProperties();
                UnSubscribeToFileIOProperties();
                UnSubscribeToBtnAssignIDProperties();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Tore down all of the event subscrition and resubscribe to them again
        /// </summary>
        public void Resubscribe()
        {
            // Unsubscribe runs first so that Subscribe starts from detached handlers.
            Unsubscribe();

            Subscribe();

            // Current assignment values are replayed so ButtonMappings is rebuilt without waiting
            // for the next change.
            RefreshButtonMapping();
        }

        /// <summary>
        /// Feeds each aux button's present value through ProcessButtonMapping, skipping null
        /// values. This raises one Config event per processed button.
        /// </summary>
        public void RefreshButtonMapping()
        {
            foreach (SurfacePanelMappingButton b in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListAux)
            {
                CplParameters.DeviceProperty d = b.ButtonAssignmentID as CplParameters.DeviceProperty;
                {
                    // process the message as if they had just changed
                    if (d.Property != null)
                    {
                        ProcessButtonMapping(d.DID, d.Property);
                    }
                }
            }
        }

        public void SelectSource(int source)
        {
            int m = (int)kfBus;
            try
            {
                switch (type)
                {
                    case BusType.AUX:
                        {
                            // The source is split big-endian into two bytes, followed by an index
                            // of 0 and a rate of 1. For example, 0x0123 gives {0x01, 0x23, 0, 1}.
                            // Bits above 16 are lost, so 0x12345 gives a high byte of 0x23.
                            byte mSourceHigh = (byte)(source >> 8);
	                        byte mSourceLow = (byte)(source & 0xff);
	                        byte index = System.Convert.ToByte(0);
	                        byte rate = System.Convert.ToByte(1);
	                        byte[] asByte = new byte[]{mSourceHigh, mSourceLow, index, rate};
                            Frame.Instance.AuxBusVVKs[m].SetAuxTransition(asByte);
                            break;
                        }

                    case BusType.ImageStore:
                        setISBusSrcProperties(source);
                        break;

                    case BusType.eDPM:
                        {
                            // Same channel index derivation as the subscription, without range
                            // checks. An out-of-range index throws and is logged below.
                            int channel = m - (int)KFrameDelegationBus.eDPM1;
                            if (kfBus >= KFrameDelegationBus.eDPM7)
                                channel--;
                            // Both the near and far fill IDs get the same source.
                            Frame.Instance.EDPM[0].Channel[channel].Sources.Near.Fill.ID.Property = source;
                            Frame.Instance.EDPM[0].Channel[channel].Sources.Far.Fill.ID.Property = source;
                            break;
                        }

                    case BusType.Pvw:
                        Frame.Instance.FileIO.PreviewPrimary.Property = source;
                        break;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        private void setISBusSrcProperties(int source)
        {
            // IS1 writes to the cut bus list and IS2 to the fill bus list, matching subscription.
            if (kfBus == KFrameDelegationBus.IS1)
            {
                foreach (Devices.ImageStore.ImageStoreInputBus busObject in Frame.Instance.ImageStore.ImageStoreInputBusList.CutBusList)
                {
                    busObject.BusSourceFront.Property = source;
                }
            }
            else if (kfBus == KFrameDelegationBus.IS2)
            {
                foreach (Devices.ImageStore.ImageStoreInputBus busObject in Frame.Instance.ImageStore.ImageStoreInputBusList.FillBusList)
                {
                    busObject.BusSourceFront.Property = source;
                }
            }
            else
                LogNut.LogManager.LogError("K-Frame set IS bus source - Unknown IS number supplied: " + kfBus.ToString());
        }

        public void SetBusHold(bool value)
        {
            int m = (int)kfBus;
            try
            {
                // Hold is written to the hold property of this bus kind; a failure throws and is
                // logged.
                switch (type)
                {
                    case BusType.AUX:
                        Frame.Instance.AuxBusVVKs[m].IsBusHeld.Property = value;
                        break;

                    case BusType.ImageStore:
                        // For IS kinds other than IS1 or IS2 nothing is written and nothing is
                        // logged.
                        if (kfBus == KFrameDelegationBus.IS1)
                        {
                            foreach (Devices.ImageStore.ImageStoreInputBus busObject in Frame.Instance.ImageStore.ImageStoreInputBusList.CutBusList)
                                busObject.IsBusHeld.Property = value;
                        }
                        else if (kfBus == KFrameDelegationBus.IS2)
                        {
                            foreach (Devices.ImageStore.ImageStoreInputBus busObject in Frame.Instance.ImageStore.ImageStoreInputBusList.FillBusList)
                                busObject.IsBusHeld.Property = value;
                        }
                        break;

                    case BusType.eDPM:
                        {
                            // The channel index is derived as in SelectSource. For example, eDPM2
                            // gives channel 1.
                            int channel = m - (int)KFrameDelegationBus.eDPM1;
                            if (kfBus >= KFrameDelegationBus.eDPM7)
                                channel--;
                            Frame.Instance.EDPM[0].Channel[channel].IsBusHeld.Property = value;
                            break;
                        }

                    case BusType.Pvw:
                        Frame.Instance.FileIO.IsBusHeld.Property = value;
                        break;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Turns one button assignment change into a ButtonMappings entry and a Config event. Text
        /// that is not an integer is logged, and the map and listeners are left unchanged.
        /// </summary>
        private void ProcessButtonMapping(SharedEnums.E_DID DID, object value)
        {
            try
            {
                int newBusdata = int.Parse(value.ToString());
                // Bits 12 to 19 of the DID give the aux index. For example, a DID with 0x03000 in
                // that field gives index 3.
                int auxindex = ((int)DID & 0xFF000)>>12;
                // A new index is added and an existing one is overwritten, so each index keeps
                // only its latest value.
                if (!buttonMappings.ContainsKey(auxindex))
                {
                    buttonMappings.Add(auxindex, newBusdata);
                }
                else
                {
                    buttonMappings[auxindex] = newBusdata;
                }

                // Raised even when the value is the same as the one already stored.
                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.Config);
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion Methods
    }
}
