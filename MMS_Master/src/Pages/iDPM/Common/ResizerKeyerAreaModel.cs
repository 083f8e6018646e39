/*
 * View model for one iDPM tab that lists, for a range of ME buses, each bus's keyer/resizer items
 * followed by two partition resizer items, and keeps each bus's enabled state in step with frame
 * device properties. The constructor sets up the shared common model and a SelectionManager, then
 * Initialize builds MEBusList and Subscribe attaches change handlers to each ME's enable, mode and
 * avatar properties and to its keyers' resizer properties. Unsubscribe mirrors Subscribe and also
 * resets keyer and ME state. A bus is enabled only when is2DPMLicensed is true, which
 * UpdateSoftwareOption reads from the software options list, and when UpdateMEProperty finds a
 * qualifying avatar incarnation. SelectGlobalDelegation passes a keyer or resizer choice to the
 * selection manager or clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Devices;
using SoftwareOptItem = Devices.ListSoftwareOpt.SoftwareOptItem;
using Devices.CplParameters;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages.Shared;
using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.Common
{
    public class ResizerKeyerAreaModel : iDPMTabViewModel
    {
        /// <summary>
        /// Stays false until UpdateSoftwareOption finds the ninth software option's
        /// IsResizerEnabled equal to "Yes"; while it is false UpdateMEProperty disables every bus.
        /// </summary>
        private bool is2DPMLicensed = false;

        public override ObservableCollection<MEBusModel> MEBusList
        {
            get { return this.meBusList; }
        }

        private ObservableCollection<MEBusModel> meBusList;

        /// <summary>
        /// Localized default; the constructor always overwrites it with its name argument.
        /// </summary>
        private string name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/KeyerResizer").InnerText;

        public override string Name
        {
            get { return this.name; }
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Default only; the constructor overwrites it with its contentType argument.
        /// </summary>
        private DPMContent _contentType = DPMContent.ResizerKeyer;

        /// <summary>
        /// Initialize treats MEListCount as an exclusive end index, not a count. For example, a
        /// start of 2 and a MEListCount of 4 build buses for frame MEs 2 and 3.
        /// </summary>
        protected int MEStartIndex;
        protected int MEListCount;

        public override DPMContent ContentType
        {
            get { return this._contentType; }
            set
            {
                if (this._contentType != value)
                {
                    this._contentType = value;
                    OnPropertyChanged("ContentType");
                }
            }
        }

        /// <summary>
        /// The order matters here. SelectionManager reads commonModel, so commonModel is set first.
        /// Subscribe uses uiUpdateMessageFactory, so the factory is created before it.
        /// </summary>
        public ResizerKeyerAreaModel(int meStartIndex, int meListCount, DPMContent contentType, string name)
        {
            MEStartIndex = meStartIndex;
            MEListCount = meListCount;

            this.ContentType = contentType;
            this.Name = name;
            this.uiUpdateMessageFactory = new iDPMTabViewModel.UIUpdateMessageFactory(this);
            this.commonModel = iDPMCommonModel.Instance;
            this.selectionManager = new SelectionManager(this);
            Initialize();
            Subscribe();
        }


        public void Initialize()
        {
            // isInitial is a base-class field; it is set before the bus list is rebuilt.
            isInitial = true;

            meBusList = new ObservableCollection<MEBusModel>();

            int meid = 0;
            int keyerIndex = 0;
            // i indexes MEBusList from 0, while meIndex indexes the frame's ME list from
            // MEStartIndex.
            for (int i = 0, meIndex = MEStartIndex; meIndex < MEListCount; i++, meIndex++)
            {
                // The ME id derived from the device's DID becomes the bus's id and is passed to
                // every item on that bus.
                CPLHelper.GetMEID(SystemResources.Frame.ME[meIndex].DID, out meid, true);
                meBusList.Add(new MEBusModel(meid, this));
                meBusList[i].Items = new ObservableCollection<iDPMMECommonModel>();
                for (int j = 0; j < SystemResources.Frame.ME[meIndex].Keyers.Count; j++)
                {
                    keyerIndex = j;
                    meBusList[i].Items.Add(new iDPMKeyerResizerModel(meid, keyerIndex, (keyerIndex + 1).ToString(), this));
                }
                // Pads each bus with dummy items up to the frame's keyer count, so all buses have
                // the same number of keyer slots. For example, an ME with 4 keyers and
                // NumberOfMEKeyer 6 gets 2 dummies.
                while (meBusList[i].Items.Count < Devices.Frame.Instance.ResourceModel.NumberOfMEKeyer)
                {
                    meBusList[i].Items.Add(new iDPMKeyerDummyModel(this));
                }
                // Every bus ends with exactly two partition items, partitions 0 and 1, so it holds
                // the keyer slots plus two entries.
                meBusList[i].Items.Add(new iDPMPartitionResizerModel(meid, 0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/PriGlb").InnerText, this));
                if (SystemResources.Frame.ME[meIndex].Partitions.Count > 1)
                {
                    meBusList[i].Items.Add(new iDPMPartitionResizerModel(meid, 1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/SecGlb").InnerText, this));
                }
                else
                {
                    // With a single partition the second item is still added, with an empty label,
                    // which keeps the slot layout the same on every bus.
                    meBusList[i].Items.Add(new iDPMPartitionResizerModel(meid, 1, string.Empty, this));
                }
            }

        }

        public override void Subscribe()
        {
            // A tab starting at frame ME 5 or later subscribes to nothing; Unsubscribe has the
            // same guard, so the two calls stay paired.
            if (this.MEStartIndex >= 5)
                return;

            
            // Walks every ME in the frame, not only this tab's range.
            for (int n = 0; n < SystemResources.Frame.ME.Count; n++)
            {
                // With EnableBMESub off, the loop stops at the first ME whose DID, as an int,
                // exceeds 33554436; that ME and every later one are skipped because this is a
                // break, not a continue.
                if (MMS_Window_Model.GetInstance().EnableBMESub == false && (int)SystemResources.Frame.ME[n].DID > 33554436)
                {
                    break;
                }

                DeviceProperty isEnabled = SystemResources.Frame.ME[n].IsEnabled as DeviceProperty;
                // Handlers are added on each call, so calling Subscribe twice without Unsubscribe
                // attaches them twice.
                isEnabled.PropertyChanged += new PropertyChangedEventHandler(OnMEEnabledPropertyChanged);
                if (isEnabled.Property != null)
                {
                    // An ME whose enabled property already has a value gets an update queued
                    // straight away, instead of waiting for a change.
                    UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateMEMessage(this, n);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }

                (SystemResources.Frame.ME[n].Mode as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnMEModePropertyChanged);
                // Called once with null sender and arguments so the current mode is applied
                // immediately.
                OnMEModePropertyChanged(null, null);

                for (int i = 0; i < SystemResources.Frame.ME[n].Keyers.Count; i++)
                {
                    // With Enable8KeyerSub off, only keyers 0 to 5 get handlers.
                    if (MMS_Window_Model.GetInstance().Enable8KeyerSub == false && i > 5)
                    {
                        break;
                    }

                    // The null-conditional chain skips keyers that have no resizer or no crop.
                    DeviceProperty resizerCropOn = SystemResources.Frame.ME[n].Keyers[i].Resizer?.Crop?.ResizerCropOn as DeviceProperty;
                    if (resizerCropOn != null)
                    {
                        resizerCropOn.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
                    }

                    DeviceProperty resizerOn = SystemResources.Frame.ME[n].Keyers[i].Resizer?.ResizerOn as DeviceProperty;
                    if (resizerOn != null)
                    {
                        resizerOn.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
                    }

                    DeviceProperty globalEnable = SystemResources.Frame.ME[n].Keyers[i].Resizer?.GlobalEnable as DeviceProperty;
                    if (globalEnable != null)
                    {
                        globalEnable.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
                    }

                    DeviceProperty keyAvatar = SystemResources.Frame.ME[n].Keyers[i].KeyerAvatar as DeviceProperty;
                    if (keyAvatar != null)
                    {
                        keyAvatar.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
                    }

                }


                DeviceProperty meAvatar = SystemResources.Frame.ME[n].MEAvatar as DeviceProperty;
                // The avatar feeds the enabled-state handler because UpdateMEProperty derives the
                // enabled state from the avatar incarnation.
                meAvatar.PropertyChanged += new PropertyChangedEventHandler(OnMEEnabledPropertyChanged);
                DeviceProperty mode = SystemResources.Frame.ME[n].Mode as DeviceProperty;
                // Mode now has two handlers: OnMEModePropertyChanged through the
                // INotifyPropertyChanged cast and OnItemPropertyChanged through DeviceProperty.
                mode.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
            }

            SubscribeToSoftwareOptionsList();
        }

        public override void Unsubscribe()
        {
            if (this.MEStartIndex >= 5)
                return;

            
            for (int n = 0; n < SystemResources.Frame.ME.Count; n++)
            {
                if (MMS_Window_Model.GetInstance().EnableBMESub == false && (int)SystemResources.Frame.ME[n].DID > 33554436)
                {
                    break;
                }

                DeviceProperty isEnabled = SystemResources.Frame.ME[n].IsEnabled as DeviceProperty;
                // Removing a new delegate built from the same method and target detaches the one
                // added in Subscribe, because delegates compare by method and target.
                isEnabled.PropertyChanged -= new PropertyChangedEventHandler(OnMEEnabledPropertyChanged);
                if (isEnabled.Property != null)
                {
                    UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateMEMessage(this, n);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }

                (SystemResources.Frame.ME[n].Mode as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnMEModePropertyChanged);

                for (int i = 0; i < SystemResources.Frame.ME[n].Keyers.Count; i++)
                {
                    if (MMS_Window_Model.GetInstance().Enable8KeyerSub == false && i > 5)
                    {
                        break;
                    }

                    DeviceProperty resizerCropOn = SystemResources.Frame.ME[n].Keyers[i].Resizer?.Crop?.ResizerCropOn as DeviceProperty;
                    if (resizerCropOn != null)
                    {
                        resizerCropOn.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
                    }

                    DeviceProperty resizerOn = SystemResources.Frame.ME[n].Keyers[i].Resizer?.ResizerOn as DeviceProperty;
                    if (resizerOn != null)
                    {
                        resizerOn.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
                    }

                    DeviceProperty globalEnable = SystemResources.Frame.ME[n].Keyers[i].Resizer?.GlobalEnable as DeviceProperty;
                    if (globalEnable != null)
                    {
                        globalEnable.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
                    }

                    DeviceProperty keyAvatar = SystemResources.Frame.ME[n].Keyers[i].KeyerAvatar as DeviceProperty;
                    if (keyAvatar != null)
                    {
                        keyAvatar.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
                    }

                    // Keyer state is reset only for keyers the loop reaches, so with
                    // Enable8KeyerSub off keyers above index 5 keep their state.
                    SystemResources.Frame.ME[n].Keyers[i].State.ResetState();
                }

                DeviceProperty meAvatar = SystemResources.Frame.ME[n].MEAvatar as DeviceProperty;
                meAvatar.PropertyChanged -= new PropertyChangedEventHandler(OnMEEnabledPropertyChanged);
                DeviceProperty mode = SystemResources.Frame.ME[n].Mode as DeviceProperty;
                mode.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);

                // ME state is reset after its handlers are removed; MEs past the EnableBMESub
                // break are left untouched.
                SystemResources.Frame.ME[n].State.ResetState();
            }

            UnsubscribeToSoftwareOptionsList();
        }

        /// <summary>
        /// index is used both for the frame's ME list and for MEBusList. UpdateSoftwareOption
        /// passes each bus's MEID as this index.
        /// </summary>
        public override void UpdateMEProperty(int index)
        {
            DeviceProperty isEnabled = SystemResources.Frame.ME[index].IsEnabled as DeviceProperty;

            // A bus is enabled only when three things hold: the licence flag is set, the ME's
            // enabled property is true, and its avatar is ME1kTripleMix or ME1kLayered. For
            // example, a licensed ME that is enabled but has a null avatar ends up disabled.
            if (is2DPMLicensed && isEnabled.Property != null && Convert.ToBoolean(isEnabled.Property))
            {
                bool isStaticPatternFrozen = false;
                if (SystemResources.Frame.ME[index].MEAvatar.Property != null)
                {
                    // The avatar value is converted to Int16 and then mapped onto eMEincarnation.
                    int s = Convert.ToInt16(SystemResources.Frame.ME[index].MEAvatar.Property);
                    SharedEnums.eMEincarnation Incarnation = (SharedEnums.eMEincarnation)Enum.ToObject(typeof(SharedEnums.eMEincarnation), s);
                    if ((Incarnation == SharedEnums.eMEincarnation.ME1kTripleMix) || (Incarnation == SharedEnums.eMEincarnation.ME1kLayered))
                        isStaticPatternFrozen = true;
                    else
                        isStaticPatternFrozen = false;
                }
                MEBusList[index].IsEnabled = isStaticPatternFrozen;
            }
            else
            {
                MEBusList[index].IsEnabled = false;
            }
        }

        public override void UpdateSoftwareOption()
        {
            // If ItemList is not a List<SoftwareOptItem>, or has 8 or fewer entries, the licence
            // flag keeps its old value, but the buses are still refreshed below.
            List<SoftwareOptItem> item = SystemResources.Frame.ListCollection.SoftwareOptions.ItemList as List<SoftwareOptItem>;
             
            if (item != null && item.Count > 8)
            {
                // An exact, case-sensitive string comparison, so only "Yes" sets the flag.
                if (item[8].IsResizerEnabled.Equals("Yes"))
                {
                    is2DPMLicensed = true;
                }
                else
                {
                    is2DPMLicensed = false;
                }
            }

            // Re-evaluates every bus against the flag that was just computed.
            MEBusList.ToList().ForEach(m => UpdateMEProperty(m.MEID));
        }

        /// <summary>
        /// A keyer becomes master key only if its bus is enabled and the item is activated; a
        /// resizer needs only an enabled bus. Any other METype, or a failed check, clears the whole
        /// selection.
        /// </summary>
        public override void SelectGlobalDelegation(int meIndex, int busIndex, METype meType = default(METype))
        {
            if (meType == METype.kKeyer || meType == METype.kResizer)
            {
                if ((meType == METype.kKeyer && MEBusList[meIndex].IsEnabled && MEBusList[meIndex].Items[busIndex].IsActivated )
                    || (meType == METype.kResizer && MEBusList[meIndex].IsEnabled ))
                {
                    selectionManager.SetMasterKey(MEBusList[meIndex].Items[busIndex]);
                }
                else
                {
                    selectionManager.ClearAll();
                }
            }
            else
            {
                selectionManager.ClearAll();
            }
        }
    }
}
