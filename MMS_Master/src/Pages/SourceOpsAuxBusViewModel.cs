/*
 * Backs the aux bus page with two kinds of list items, one per aux bus source and one per logical
 * source, both tied to a shared parent view model. Each item subscribes to the parent's
 * PropertyChanged, so its IsChecked follows the parent's selected index or alias ID. Aux bus
 * source items also listen to the parent's AuxBusTrans: the checked item copies the transition
 * mode and lock, then rebuilds its correction text through SourceOpsAuxBusHelper from device state
 * in SystemResources.Frame. When IsTransInProcess turns false on a Mix or Wipe item, the item
 * sends its near-source state to the device and returns to Cut.
 */
using System.Diagnostics;
using System.Windows;
using Devices;
using UIShared.ViewModel;
using MMS_Master.Pages.SourceOps;
using System;

namespace MMS_Master.Pages
{
    /// <summary>
    /// One aux bus source row. AuxBusSrcIndex is compared with the parent's SelectedAuxBusSource
    /// and indexes SystemResources.Frame.AuxBus.Sources, while AuxBusID picks the entry in
    /// AuxBusVVKs.
    /// </summary>
    public class AuxBusSourceModel : ModelBase
    {
        private SourceOpsAuxBus_ViewModel parent;
        private Visibility auxBusSrcVisibility;
        private Visibility bBusIsKeyVisibility;
        private bool isVideoKey;
        private bool isAuxPair;
        private string auxBusSrcLabel;
        private bool auxBusSrcEnabled;
        private string auxBusSrcName;
        private string auxBusSrcNearName;
        private int auxBusSrcNearID;
        private string auxBusSrcCorrection;
        private Visibility upperBracketVisibility;
        private Visibility lowerBracketVisibility;
		/// <summary>
		/// Backing field for IsChecked; writing it directly skips the change notification.
		/// </summary>
		public bool isChecked;
        /// <summary>
        /// Starts as Cut, so the correction text carries no mode prefix until the transition panel
        /// reports another mode.
        /// </summary>
        private AuxTrans auxTransMode = AuxTrans.Cut;
        private bool isTransLockOn;
        private bool isTransInProcess;

        public AuxBusSourceModel(int index, int id, string type, SourceOpsAuxBus_ViewModel parent)
        {
            Debug.Assert(parent != null, "Invalid AuxBusSourceModel parent");
            AuxBusSrcIndex = index;       //  Zero-based Aux Bus source index.
            AuxBusType = type;
            AuxBusID = id;

            this.parent = parent;
            // Both subscriptions need parent and parent.AuxBusTrans to exist already, and the
            // handlers keep this item reachable from those objects.
            parent.PropertyChanged += OnParentPropertyChanged;

            this.parent.AuxBusTrans.PropertyChanged += OnAuxBusTransPropertyChanged;

            // Only the first source starts checked; later changes come from the parent's
            // SelectedAuxBusSource.
            IsChecked = (index == 0);
        }

        public int AuxBusSrcIndex { get; private set; }
        public int AuxBusID { get; private set; }

        public string AuxBusType { get; private set; }

        public Visibility AuxBusSrcVisibility
        {
            get
            {
                return auxBusSrcVisibility;
            }
            set
            {
                if (auxBusSrcVisibility != value)
                {
                    auxBusSrcVisibility = value;
                    OnPropertyChanged("AuxBusSrcVisibility");
                }
            }
        }

        public Visibility BBusIsKeyVisibility
        {
            get
            {
                return bBusIsKeyVisibility;
            }
            set
            {
                if (bBusIsKeyVisibility != value)
                {
                    bBusIsKeyVisibility = value;
                    OnPropertyChanged("BBusIsKeyVisibility");
                }
            }
        }
        
        public bool IsVideoKey
        {
            get
            {
                return isVideoKey;
            }
            set
            {
                if (isVideoKey != value)
                {
                    isVideoKey = value;
                    OnPropertyChanged("IsVideoKey");
                }
            }
        }

        public bool IsAuxPair
        {
            get
            {
                return isAuxPair;
            }
            set
            {
                if (isAuxPair != value)
                {
                    isAuxPair = value;
                    OnPropertyChanged("IsAuxPair");
                }
            }
        }

        public string AuxBusSrcLabel
        {
            get
            {
                return auxBusSrcLabel;
            }
            set
            {
                if (auxBusSrcLabel != value)
                {
                    auxBusSrcLabel = value;
                    OnPropertyChanged("AuxBusSrcLabel");
                }
            }
        }

        public bool AuxBusSrcEnabled
        {
            get
            {
                return auxBusSrcEnabled;
            }
            set
            {
                if (auxBusSrcEnabled != value)
                {
                    auxBusSrcEnabled = value;
                    OnPropertyChanged("AuxBusSrcEnabled");
                }
            }
        }

        public string AuxBusSrcName
        {
            get
            {
                return auxBusSrcName;
            }
            set
            {
                if (auxBusSrcName != value)
                {
                    auxBusSrcName = value;
                    OnPropertyChanged("AuxBusSrcName");
                }
            }
        }

        public string AuxBusSrcNearName
        {
            get
            {
                return auxBusSrcNearName;
            }
            set
            {
                if (auxBusSrcNearName != value)
                {
                    auxBusSrcNearName = value;
                    OnPropertyChanged("AuxBusSrcNearName");
                }
            }
        }

        public int AuxBusSrcNearID
        {
            get
            {
                return auxBusSrcNearID;
            }
            set
            {
                if (auxBusSrcNearID != value)
                {
                    auxBusSrcNearID = value;
                    OnPropertyChanged("AuxBusSrcNearID");
                }
            }
        }
        public string AuxBusSrcCorrection
        {
            get
            {
                return auxBusSrcCorrection;
            }
            set
            {
                if (auxBusSrcCorrection != value)
                {
                    auxBusSrcCorrection = value;
                    OnPropertyChanged("AuxBusSrcCorrection");
                }
            }
        }

        public Visibility UpperBracketVisibility
        {
            get
            {
                return upperBracketVisibility;
            }
            set
            {
                if (upperBracketVisibility != value)
                {
                    upperBracketVisibility = value;
                    OnPropertyChanged("UpperBracketVisibility");
                }
            }
        }

        public Visibility LowerBracketVisibility
        {
            get
            {
                return lowerBracketVisibility;
            }
            set
            {
                if (lowerBracketVisibility != value)
                {
                    lowerBracketVisibility = value;
                    OnPropertyChanged("LowerBracketVisibility");
                }
            }
        }

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedAuxBusSource", StringComparison.Ordinal))
            {
                // Each item compares its own index, so setting the parent's selection to 2 checks
                // the item with index 2 and unchecks the one that was checked before.
                IsChecked = (AuxBusSrcIndex == parent.SelectedAuxBusSource);
            }
        }

        private void OnAuxBusTransPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("AuxTransMode"))
            {
                // Only the checked source follows the transition panel; unchecked sources keep the
                // mode and lock they last had.
                if (IsChecked)
                {
                    AuxTransMode = parent.AuxBusTrans.AuxTransMode;
                    UpdateAuxBusSrcCorrection();
                }
            }
            else if (e.PropertyName.Equals("IsTransLockOn"))
            {
                if (IsChecked)
                {
                    IsTransLockOn = parent.AuxBusTrans.IsTransLockOn;
                    UpdateAuxBusSrcCorrection();
                }
            }
        }


		public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public AuxTrans AuxTransMode
        {
            get
            {
                return auxTransMode;
            }
            set
            {
                if (auxTransMode != value)
                {
                    auxTransMode = value;
                    OnPropertyChanged("AuxTransMode");
                }
            }
        }

        public bool IsTransLockOn
        {
            get
            {
                return isTransLockOn;
            }
            set
            {
                if (isTransLockOn != value)
                {
                    isTransLockOn = value;
                    OnPropertyChanged("IsTransLockOn");
                }
            }
        }

        /// <summary>
        /// Changing this property is what drives the device-side transition send in
        /// UpdateTransitionType.
        /// </summary>
        public bool IsTransInProcess
        {
            get
            {
                return isTransInProcess;
            }
            set
            {
                if (isTransInProcess != value)
                {
                    isTransInProcess = value;
                    // Runs after the field changes and before the notification, so
                    // UpdateTransitionType sees the new value. Because that method acts only when
                    // IsTransInProcess is false, a send can happen only on a change from true to
                    // false.
                    UpdateTransitionType();
                    OnPropertyChanged("IsTransInProcess");
                }
            }
        }

        private void UpdateAuxBusSrcCorrection()
        {
            // An index past the device's source list is skipped, and the previous text stays in
            // place.
            if (AuxBusSrcIndex < SystemResources.Frame.AuxBus.Sources.Count)
            {
                Devices.AuxBus.AuxSource auxBusSource = SystemResources.Frame.AuxBus.Sources[AuxBusSrcIndex];

                bool YUVstatus = Convert.ToBoolean(auxBusSource.AuxYUVOnState.Property);
                bool Redstatus = Convert.ToBoolean(auxBusSource.AuxRedOnState.Property);
                bool Bluestatus = Convert.ToBoolean(auxBusSource.AuxBlueOnState.Property);
                bool Greenstatus = Convert.ToBoolean(auxBusSource.AuxGreenOnState.Property);


                // IsTransLockOn is passed as the helper's isTranOn, so the M or W prefix shows
                // only while the lock is on. The bus type comes from the device source, not from
                // AuxBusType.
                AuxBusSrcCorrection = SourceOpsAuxBusHelper.GetAuxBusCorrectionStatus(IsTransLockOn, AuxTransMode, YUVstatus, Redstatus, Bluestatus, Greenstatus, auxBusSource.AuxBusType);
            }
        }

        private void UpdateTransitionType()
        {
            if (AuxBusSrcIndex < SystemResources.Frame.AuxBus.Sources.Count)
            {
                // The near-source state is sent only for Mix or Wipe, with the lock off, no
                // transition running and a non-null Near value.
                if (AuxTransMode == AuxTrans.Mix || AuxTransMode == AuxTrans.Wipe)
                {
                    if (!IsTransLockOn)
                    {
                        if(!IsTransInProcess)
                        {
                            if(SystemResources.Frame.AuxBus.Sources[AuxBusSrcIndex].Near.Property != null)
                            {
                                // Convert.ToInt16 limits the near state to the signed 16-bit range
                                // before the byte split.
                                int nearstate = Convert.ToInt16(SystemResources.Frame.AuxBus.Sources[AuxBusSrcIndex].Near.Property);

                                // The near state is split high byte first. For example, 0x0105
                                // gives {0x01, 0x05, 0x00, 0x01} once the reserved and page-update
                                // bytes are appended.
                                byte high8 = (byte)(nearstate >> 8);
                                byte low8 = (byte)(nearstate & 0b11111111);
                                byte RESERVED = Convert.ToByte(0x00);
                                byte PAGE_UPDATE = Convert.ToByte(0x01);
                                byte[] data = { high8, low8, RESERVED, PAGE_UPDATE };

                                // AuxBusVVKs is indexed by AuxBusID - 1, so IDs start at 1 and ID
                                // 1 uses the first entry.
                                SystemResources.Frame.AuxBusVVKs[AuxBusID - 1].SetAuxTransition(data);

                                // After the reset to Cut, a later IsTransInProcess change sends
                                // nothing until the mode is Mix or Wipe again. This setter does
                                // not call UpdateTransitionType, so there is no recursion.
                                AuxTransMode = AuxTrans.Cut;

                                // Only the checked item resets the shared transition panel.
                                if (IsChecked)
                                    parent.AuxBusTrans.AuxTransMode = AuxTrans.Cut;
                            }
                        }
                    }
                }
            }
        }

   

    }

    /// <summary>
    /// One logical source entry. Its checked state follows the parent's SelectedLogicalSource,
    /// matched by SourceAliasID rather than by LogicalSourceIndex.
    /// </summary>
    public class SrcOpsAuxBusLogicalSrcModel : ModelBase
    {
        private SourceOpsAuxBus_ViewModel parent;
        private string name;
        private int sourceAliasID;
		public bool isChecked;

        public SrcOpsAuxBusLogicalSrcModel(int index, SourceOpsAuxBus_ViewModel parent)
        {
            Debug.Assert(parent != null, "Invalid SrcOpsAuxBusLogicalSrcModel parent");
            LogicalSourceIndex = index;       //  Zero-based Aux Bus Logical source index.

            this.parent = parent;
            parent.PropertyChanged += OnParentPropertyChanged;
        }

        public int LogicalSourceIndex { get; private set; }

        public string Name
        {
            get 
            { 
                return name; 
            }
            set
            {
                if(name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        
        public int SourceAliasID
        {
            get
            {
                return sourceAliasID;
            }
            set
            {
                if (sourceAliasID != value)
                {
                    sourceAliasID = value;
                    OnPropertyChanged("SourceAliasID");
                }
            }
        }

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedLogicalSource", StringComparison.Ordinal))
            {
                // Any selection other than the preview-primary ID simply checks the item whose
                // SourceAliasID equals it.
                if(parent.SelectedLogicalSource != SourceOpsAuxBus_ViewModel.Instance.PreviewPrimaryID)
                {
                    IsChecked = (SourceAliasID == parent.SelectedLogicalSource);
                }
                else
                {
                    // Selecting the preview-primary ID consults the device's preview-primary
                    // active flag. The ID is read from the Instance singleton, not from parent.
                    bool previewPrimaryStatus = Convert.ToBoolean(SystemResources.Frame.FileIO.IsPreviewPrimaryActive.Property);

                    if(previewPrimaryStatus == false)
                    {
                        // With preview primary inactive, no item ends up checked.
                        // SelectedLogicalSource equals the preview-primary ID here, so an item
                        // with another alias never matches, and the preview-primary item itself is
                        // set false.
                        if(SourceAliasID != SourceOpsAuxBus_ViewModel.Instance.PreviewPrimaryID)
                        {
                            IsChecked = (SourceAliasID == parent.SelectedLogicalSource);
                        }
                        else
                        {
                            IsChecked = false;
                        }
                    }
                    else
                    {
                        // With it active, only the preview-primary item is checked. For example,
                        // if the preview-primary ID is 50 and it is selected and active, alias 50
                        // is checked and every other item is cleared.
                        if(SourceAliasID != SourceOpsAuxBus_ViewModel.Instance.PreviewPrimaryID)
                        {
                            IsChecked = false;
                        }
                        else
                        {
                            IsChecked = previewPrimaryStatus;
                        }
                    }
                }
            }
        }

        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }

            }
        }
    }

}
