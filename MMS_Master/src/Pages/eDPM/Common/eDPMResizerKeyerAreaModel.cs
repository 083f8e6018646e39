/*
 * Presents the resizer side of the first eDPM unit's channels: one resizer entry per channel,
 * followed by two resizer partition entries for primary and secondary global. The constructor
 * fills the list but does not subscribe. Only after Subscribe do changes to the unit's enabled
 * flag, or to each channel's resizer on, crop on and global enable flags, queue UI messages that
 * re-run the items' Update. Unsubscribe detaches the same handlers and resets each channel's state
 * but, unlike the keyer area, writes no master key back to the delegation.
 */
using MMS_Master.Pages.iDPM.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Devices;
using LogNut;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using SwitcherMenuShared;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.Common
{
    public class eDPMResizerKeyerAreaModel : eDPMTabViewModel
    {
        private string name = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/ChannelResizer").InnerText;
        private List<eDPMBusCommonModel> itemList;

        private static eDPMResizerKeyerAreaModel instance = null;

        public static eDPMResizerKeyerAreaModel Instance
        {
            get
            {
                // Built on first read; later reads return the same object.
                if (instance == null)
                {
                    instance = new eDPMResizerKeyerAreaModel();
                }
                return instance;
            }
        }

        public override List<eDPMBusCommonModel> ItemList
        {
            get { return this.itemList; }
        }

        public override string Name
        {
            get { return this.name; }
            set
            {
                if (name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Fixed content type; assignments are ignored.
        /// </summary>
        public override DPMContent ContentType 
        {
            get 
            {
                return DPMContent.ResizerKeyer; 
            }
            set { }
        }




        public eDPMResizerKeyerAreaModel()
        {
            this.uiUpdateMessageFactory = new UIUpdateMessageFactory(this);
            this.commonModel = eDPMCommonModel.Instance;
            this.selectionManager = new SelectionManager(this);
            this.Initialize();
        }

        public void Initialize()
        {
            // Lets the first UpdateItemProperty select item 0 if its resizer is on.
            this.isInitial = true;

            this.itemList = new List<eDPMBusCommonModel>();
            // Resizer entries take indices 0..Channel.Count-1 and the partitions take the next
            // two; with 4 channels the partitions sit at 4 and 5.
            for (int i = 0; i < SystemResources.Frame.EDPM[0].Channel.Count; i++)
            {
                this.itemList.Add(new eDPMResizerKeyerModel(i, (i + 1).ToString(), this));
            }

            this.itemList.Add(new eDPMResizerPartitionModel(0, Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/PriGlb").InnerText, this));
            this.itemList.Add(new eDPMResizerPartitionModel(1, Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/SecGlb").InnerText, this));
        }


        public override void Subscribe()
        {
            this.UpdateExternalSend();
            (SystemResources.Frame.EDPM[0].IsEnabled as INotifyPropertyChanged).PropertyChanged += OnEDPMEnabledPropertyChanged;
            // If the enabled flag already has a value, the handler is called directly so an
            // enabled-state refresh is queued now instead of on the next change.
            if (SystemResources.Frame.EDPM[0].IsEnabled.Property != null)
            {
                this.OnEDPMEnabledPropertyChanged(null, null);
            }

            foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                (channel.Resizer.Crop.ResizerCropOn as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                (channel.Resizer.GlobalEnable as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                (channel.Resizer.ResizerOn as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
            }
        }

        public override void Unsubscribe()
        {
            (SystemResources.Frame.EDPM[0].IsEnabled as INotifyPropertyChanged).PropertyChanged -= OnEDPMEnabledPropertyChanged;
            foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                (channel.Resizer.Crop.ResizerCropOn as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                (channel.Resizer.GlobalEnable as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                (channel.Resizer.ResizerOn as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                channel.State.ResetState();
            }
        }

        /// <summary>
        /// Sets IsExternalSend only on items that are eDPMKeyerModel instances; entries of other
        /// types are left untouched.
        /// </summary>
        public override void UpdateExternalSend()
        {
            foreach (eDPMBusCommonModel model in this.itemList)
            {
                if (model is eDPMKeyerModel)
                {
                    (model as eDPMKeyerModel).IsExternalSend = true;
                }
            }
        }

        /// <summary>
        /// Chooses the master from a caller-supplied address. For Bkgd or Keyer types, the item at
        /// meIndex becomes master when it is both enabled and activated; any other type, or an item
        /// failing either check, clears the selection. Example: meIndex 2, Keyer, with item 2
        /// enabled and on, makes item 2 the master.
        /// </summary>
        public void SelectGlobalDelegation(int meIndex, int busIndex, METype meType)
        {
                if(meType == METype.Bkgd || meType == METype.Keyer)
                {
                    if(this.itemList[meIndex].IsEnabled && this.itemList[meIndex].IsActivated)
                    {
                        selectionManager.SetMasterKey(this.itemList[meIndex]);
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
