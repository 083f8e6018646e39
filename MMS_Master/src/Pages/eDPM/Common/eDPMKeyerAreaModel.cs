/*
 * Presents the channels of the first eDPM unit as a selectable list of keyers, followed by two
 * partition entries for primary and secondary global. Construction builds the items and subscribes
 * straight away. Keyer items are flagged for external send, and changes to the unit's enabled flag
 * and to five per-channel properties queue UI messages. The selection is then aligned with the
 * global delegation's master. Unsubscribe detaches the handlers, resets each channel's state and
 * writes the current master key back to the delegation, so the selection carries over to the next
 * subscription.
 */
using System;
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
    public class eDPMKeyerAreaModel : eDPMTabViewModel
    {
        private string name = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/ChannelDPM").InnerText;
        private List<eDPMBusCommonModel> itemList;

        private static eDPMKeyerAreaModel instance = null;

        public static eDPMKeyerAreaModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new eDPMKeyerAreaModel();
                }
                return instance;
            }
        }

        public override string Name
        {
            get { return this.name;  }
            set 
            {
                if (name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        public override List<eDPMBusCommonModel> ItemList
        {
            get { return this.itemList; }
        }

        public override DPMContent ContentType 
        {
            get 
            {
                return DPMContent.IDPMKeyer; 
            }
            set { }
        }




        public eDPMKeyerAreaModel()
        {
            this.uiUpdateMessageFactory = new UIUpdateMessageFactory(this);
            this.commonModel = eDPMCommonModel.Instance;
            this.selectionManager = new SelectionManager(this);
            this.Initialize();
            this.Subscribe();
        }



        /// <summary>
        /// Channel keyers occupy indices 0..Channel.Count-1 and the two partitions follow; with 8
        /// channels, primary is item 8 and secondary item 9, which is the layout
        /// SelectGlobalDelegation and SetPartitionVisibility index into.
        /// </summary>
        public void Initialize()
        {         
            this.isInitial = true;

            this.itemList = new List<eDPMBusCommonModel>();
            for (int i = 0; i < SystemResources.Frame.EDPM[0].Channel.Count; i++)
            {
                this.itemList.Add(new eDPMKeyerModel(i, (i + 1).ToString(), this));
            }

            this.itemList.Add(new eDPMPartitionModel(0, Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/PriGlb").InnerText, this));
            this.itemList.Add(new eDPMPartitionModel(1, Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/SecGlb").InnerText, this));
        }





        public override void Subscribe()
        {
            // External-send flags are set on the keyer items before any handler is attached.
            this.UpdateExternalSend();
            (SystemResources.Frame.EDPM[0].IsEnabled as INotifyPropertyChanged).PropertyChanged += OnEDPMEnabledPropertyChanged;
            // When the enabled flag already holds a value, the handler is called directly with
            // null arguments, which it does not use, to queue an initial enabled-state refresh
            // instead of waiting for the next change.
            if (SystemResources.Frame.EDPM[0].IsEnabled.Property != null)
            {
                this.OnEDPMEnabledPropertyChanged(null, null);
            }

            foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                (channel.DPM.EnableInternal as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                (channel.DPM.Crop.Enable as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                (channel.DPM.EnableEasyCube as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                (channel.DPM.EnableGlobalAssign as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                (channel.LevelAssign as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
            }

            // Runs after all handlers are attached; it takes the master item from Delegation_Model
            // or clears the selection.
            this.SelectGlobalDelegation();
        }

        public override void Unsubscribe()
        {
            (SystemResources.Frame.EDPM[0].IsEnabled as INotifyPropertyChanged).PropertyChanged -= OnEDPMEnabledPropertyChanged;

            foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                (channel.DPM.EnableInternal as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                (channel.DPM.Crop.Enable as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                (channel.DPM.EnableEasyCube as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                (channel.DPM.EnableGlobalAssign as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                (channel.LevelAssign as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                channel.State.ResetState();
            }

            // Publishes the locally selected master keyer or partition to Delegation_Model so the
            // next SelectGlobalDelegation can restore it; a null master leaves the delegation
            // unchanged.
            this.SetGlobalMasterKey();
        }

        /// <summary>
        /// Only items that are eDPMKeyerModel instances get the flag; the partition entries are
        /// skipped.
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
        /// After the base refresh, visibility is applied again because activation can change on
        /// every update.
        /// </summary>
        public override void UpdateItemProperty()
        {
            base.UpdateItemProperty();

            this.SetPartitionVisibility(IsPartitionShown ? Visibility.Visible : Visibility.Collapsed);
        }

        /// <summary>
        /// Unlike the base version, an entry that is not activated is collapsed even when Visible
        /// is requested. The partitions are addressed at NumberOfMEKeyer and NumberOfMEKeyer+1,
        /// which lines up with the list only when that count equals Channel.Count.
        /// </summary>
        public override void SetPartitionVisibility(Visibility visiblity)
        {
            ItemList[SystemResources.Frame.ResourceModel.NumberOfMEKeyer].IsVisible = ItemList[SystemResources.Frame.ResourceModel.NumberOfMEKeyer].IsActivated ? visiblity : Visibility.Collapsed;
            ItemList[SystemResources.Frame.ResourceModel.NumberOfMEKeyer + 1].IsVisible = ItemList[SystemResources.Frame.ResourceModel.NumberOfMEKeyer + 1].IsActivated ? visiblity : Visibility.Collapsed;
        }
    }
}
