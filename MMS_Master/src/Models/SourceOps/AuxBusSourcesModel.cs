/*
 * Holds the bindable state of one aux bus source button and keeps its transition mode, lock and
 * correction text in step with the owning SourceOpsAuxBusVM. The constructor subscribes to the
 * parent's PropertyChanged and to its AuxBusTrans model. When SelectedAuxBusSource names this row,
 * or AuxBusTrans changes mode or lock while this row is checked, the row copies those values and
 * rebuilds AuxBusSrcCorrection from the frame's source on-states. When IsTransInProcess drops to
 * false in Mix or Wipe mode with no lock, the row sends a transition command to the frame and
 * falls back to Cut. RemovePropertyChangedEventHandlers undoes both subscriptions.
 */
using System;
using System.ComponentModel;
using System.Windows;
using MMS_Master.Localization;
using MMS_Master.Pages.SourceOps;
using MMS_Master.ViewModels.SourceOps;
using UIShared.ViewModel;
using AuxSource = Devices.AuxBus.AuxSource;

namespace MMS_Master.Models.SourceOps
{
    public class AuxBusSourcesModel : ModelBase
    {
        #region Private Members

        /// <summary>
        /// Owning view model; the constructor reads parent.AuxBusTrans at once, so that object must
        /// already exist when a row is built.
        /// </summary>
        private SourceOpsAuxBusVM parent;
        /// <summary>
        /// The visibility fields start at Visibility.Visible, the enum's zero value, until a caller
        /// sets them.
        /// </summary>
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
        /// Backing field of IsChecked; it is true for the row whose AuxBusSrcIndex matches the
        /// parent's selected source.
        /// </summary>
        public bool isChecked;
        private bool isTransLockOn;
        private bool isTransInProcess;
        /// <summary>
        /// Starts at Cut. It is overwritten when this row becomes selected, when AuxBusTrans
        /// reports a change while the row is checked, or when UpdateTransitionType resets it.
        /// </summary>
        private AuxTrans auxTransMode = AuxTrans.Cut;

        #endregion Private Members

        /// <summary>
        /// index is this row's position in SystemResources.Frame.AuxBus.Sources and is used for
        /// every lookup there. The row starts checked when index equals selectedIndex.
        /// </summary>
        public AuxBusSourcesModel(int index, int id, string type, SourceOpsAuxBusVM parent, int selectedIndex)
        {
            AuxBusSrcIndex = index;
            AuxBusType = type;
            AuxBusID = id;
            this.parent = parent;
            // Through these two subscriptions the parent and its AuxBusTrans hold references to
            // this row until RemovePropertyChangedEventHandlers runs.
            this.parent.PropertyChanged += OnParentPropertyChanged;
            this.parent.AuxBusTrans.PropertyChanged += OnAuxBusTransPropertyChanged;

            // Mode and lock are not copied here. They follow the next change raised by
            // AuxBusTrans or the next selection change.
            IsChecked = index == selectedIndex;

        }

        #region Public Properties

        /// <summary>
        /// The Aux bus Src index
        /// </summary>
        public int AuxBusSrcIndex { get; private set; }
        /// <summary>
        /// Treated as one-based: UpdateTransitionType addresses AuxBusVVKs[AuxBusID - 1], so ID 1
        /// uses element 0.
        /// </summary>
        public int AuxBusID { get; private set; }
        public string AuxBusType { get; private set; }

        public Visibility AuxBusSrcVisibility
        {
            get { return auxBusSrcVisibility; }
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
            get { return bBusIsKeyVisibility; }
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
            get { return isVideoKey; }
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
            get { return isAuxPair; }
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
            get { return auxBusSrcLabel; }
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
            get { return auxBusSrcEnabled; }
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
            get { return auxBusSrcNearName; }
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
            get { return auxBusSrcCorrection; }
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
            get { return upperBracketVisibility; }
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
            get { return lowerBracketVisibility; }
            set
            {
                if (lowerBracketVisibility != value)
                {
                    lowerBracketVisibility = value;
                    OnPropertyChanged("LowerBracketVisibility");
                }
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The second removal goes through the current parent.AuxBusTrans value, so it only
        /// detaches if that is still the object this row subscribed to.
        /// </summary>
        public void RemovePropertyChangedEventHandlers()
        {
            parent.PropertyChanged -= OnParentPropertyChanged;
            parent.AuxBusTrans.PropertyChanged -= OnAuxBusTransPropertyChanged;
        }

        #endregion Public Methods

        #region Private Methods

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every row of the parent receives this event and compares its own index. Only the
            // newly checked row copies mode and lock; rows that become unchecked keep their last
            // values.
            if (e.PropertyName.Equals("SelectedAuxBusSource", System.StringComparison.Ordinal))
            {
                IsChecked = (AuxBusSrcIndex == parent.SelectedAuxBusSource);
                if (IsChecked)
                {
                    AuxTransMode = parent.AuxBusTrans.AuxTransMode;
                    IsTransLockOn = parent.AuxBusTrans.IsTransLockOn;
                    // Runs after both copies, so the correction text uses the new mode and lock
                    // together.
                    UpdateAuxBusSrcCorrection();
                }
            }
        }

        /// <summary>
        /// Changes are ignored while this row is unchecked, so only the selected row tracks
        /// AuxBusTrans. When AuxBusTrans turns its lock off and its mode was not already Cut, it
        /// raises AuxTransMode before IsTransLockOn. This handler then rebuilds the correction
        /// twice, the second time with the lock cleared.
        /// </summary>
        private void OnAuxBusTransPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("AuxTransMode"))
            {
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
            get { return isChecked; }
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
            get { return auxTransMode; }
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
            get { return isTransLockOn; }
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
        /// Only a change to false can start the automatic transition in UpdateTransitionType; a
        /// change to true just records the state.
        /// </summary>
        public bool IsTransInProcess
        {
            get { return isTransInProcess; }
            set
            {
                if (isTransInProcess != value)
                {
                    isTransInProcess = value;
                    // Runs after the field is stored and before the event is raised, so
                    // UpdateTransitionType sees the new value and any reset to Cut happens before
                    // listeners hear of IsTransInProcess.
                    UpdateTransitionType();
                    OnPropertyChanged("IsTransInProcess");
                }
            }
        }
        /// <summary>
        /// Indices at or past the frame's source count leave the previous text unchanged. The four
        /// colour on-states are converted to bool and passed, with this row's lock and mode and the
        /// source's type, to SourceOpsAuxBusHelper, which builds the text.
        /// </summary>
        private void UpdateAuxBusSrcCorrection()
        {
            if (AuxBusSrcIndex < SystemResources.Frame.AuxBus.Sources.Count)
            {
                AuxSource source = SystemResources.Frame.AuxBus.Sources[AuxBusSrcIndex];
                bool áuxYUVOnState = Convert.ToBoolean(source.AuxYUVOnState.Property);
                bool auxRedOnState = Convert.ToBoolean(source.AuxRedOnState.Property);
                bool auxBlueOnState = Convert.ToBoolean(source.AuxBlueOnState.Property);
                bool auxGreenOnState = Convert.ToBoolean(source.AuxGreenOnState.Property);
                AuxBusSrcCorrection = SourceOpsAuxBusHelper.GetAuxBusCorrectionStatus(IsTransLockOn, AuxTransMode, áuxYUVOnState, auxRedOnState, auxBlueOnState,auxGreenOnState,source.AuxBusType);
            }
        }
        /// <summary>
        /// Sends only when the frame has this source, the mode is Mix or Wipe, the lock is off, no
        /// transition is running and the source's Near property is set.
        /// </summary>
        private void UpdateTransitionType()
        {
            if (AuxBusSrcIndex < SystemResources.Frame.AuxBus.Sources.Count)
            {
                if (AuxTransMode == AuxTrans.Mix || AuxTransMode == AuxTrans.Wipe)
                {
                    if (!IsTransLockOn && !IsTransInProcess && SystemResources.Frame.AuxBus.Sources[AuxBusSrcIndex].Near.Property != null)
                    {
                        // Convert.ToInt16 throws OverflowException outside -32768 to 32767. The
                        // value is split into high and low bytes: 258 (0x0102) gives nearHi 0x01
                        // and nearLo 0x02, and -1 gives 0xFF and 0xFF.
                        short property = Convert.ToInt16(SystemResources.Frame.AuxBus.Sources[AuxBusSrcIndex].Near.Property);
                        byte nearHi = (byte)(property >> 8);
                        byte nearLo = (byte)(property & 0xff);
                        const byte wipeHi = 0x00;
                        const byte wipeLo = 0x01;

                        byte[] data = new byte[] { nearHi, nearLo, wipeHi, wipeLo };
                        SystemResources.Frame.AuxBusVVKs[AuxBusID - 1].SetAuxTransition(data);
                        // Switching to Cut keeps this method from sending again until the mode is
                        // set back to Mix or Wipe.
                        AuxTransMode = AuxTrans.Cut;
                        if (IsChecked)
                        {
                            // Writing Cut into AuxBusTrans raises its AuxTransMode change, and
                            // this checked row handles that change by recomputing its correction
                            // text.
                            parent.AuxBusTrans.AuxTransMode = AuxTrans.Cut;
                        }
                    }
                }
            }
        }
        #endregion//Private Methods
    }
}
