/*
 * Shows and edits per-output audio settings of the image store (audio enable, output audio group
 * and AES output selection), plus an aggregate "All" row. The view model builds one
 * ChannelOutputModel and one ChannelOutputAESModel row per listed output from the device
 * properties, and the page subscribes to those properties and to the all-channel group. A property
 * change is not applied in the handler: the handler queues a UI update message carrying the
 * sender's DID, and the message's UpdateUI calls UpdateOutputChannel, which decodes the DID,
 * refreshes the matching rows and recomputes the All row. User commands write the other way, from
 * the selected row to the device. CleanUpResources detaches the handlers and Resubscribe attaches
 * them again, so the two calls must alternate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using System.Collections.ObjectModel;
using Devices.CplParameters;
using Devices.ImageStore;
using MMS_Master.Utility;
using Devices;
using System.ComponentModel;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public partial class UserSetups_SPImageStore : PageBase
    {
        /// <summary>
        /// Backs both PageModel and ViewModel; the setter of PageModel replaces it, so both getters
        /// always return the same instance.
        /// </summary>
        UserSetups_SPImageStore_ViewModel viewModel;
        /// <summary>
        /// One factory per page; every message it builds targets this page, so queued updates are
        /// applied to this page's view model.
        /// </summary>
        UserSetups_SPImageStoreUpdateUIMessageFactory _uiUpdateMessageFactory = new UserSetups_SPImageStoreUpdateUIMessageFactory();

        public UserSetups_SPImageStore()
        {
            try
            {
                // The view model is built before InitializeComponent, so anything the markup reads
                // through ViewModel during load sees the filled lists. If anything here throws,
                // the error is only logged and the page is still constructed, possibly without a
                // view model or subscriptions.
                viewModel = new UserSetups_SPImageStore_ViewModel();
                InitializeComponent();

                SubscribeToImageStoreOuput();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #region Subscribe and unsubscribe to state changes

        /// <summary>
        /// Attaches the change handlers to the all-channel group and to each non-null output. The
        /// audio enable, output group and output IsEnabled properties go to the audio handler; AES
        /// output enable goes to the AES handler. Only ImageStore and its output list are
        /// null-checked; if a later step throws, handlers already attached stay attached and the
        /// rest are skipped, with the error logged.
        /// </summary>
        private void SubscribeToImageStoreOuput()
        {
            try
            {
                if (SystemResources.Frame.ImageStore != null && SystemResources.Frame.ImageStore.ImageStoreOutputList != null)
                {
                    // The all-channel properties are cast to DeviceProperty, while the per-output
                    // ones are cast to INotifyPropertyChanged; either cast yields null when the
                    // object is not of that type.
                    DeviceProperty allAudioEnable = SystemResources.Frame.ImageStore.AudioGroupAllChannel.AudioEnable as DeviceProperty;
                    allAudioEnable.PropertyChanged += OnImageStoreOutputPropertyChanged;
                    DeviceProperty allOutputAudioGroup = SystemResources.Frame.ImageStore.AudioGroupAllChannel.OutputAudioGroup as DeviceProperty;
                    allOutputAudioGroup.PropertyChanged += OnImageStoreOutputPropertyChanged;
                    DeviceProperty allAESEnable = SystemResources.Frame.ImageStore.AudioGroupAllChannel.AESOutputEnable as DeviceProperty;
                    allAESEnable.PropertyChanged += OnImageStoreOutputAESPropertyChanged;
                    // Each output gets four subscriptions; a second call without
                    // UnSubscribeToImageStoreOutput in between attaches every handler twice, so
                    // each change would queue two messages.
                    foreach (ImageStoreOutput o in SystemResources.Frame.ImageStore.ImageStoreOutputList)
                    {
                        if (o != null)
                        {
                            (o.AudioGroup.AudioEnable as INotifyPropertyChanged).PropertyChanged += OnImageStoreOutputPropertyChanged;
                            (o.AudioGroup.OutputAudioGroup as INotifyPropertyChanged).PropertyChanged += OnImageStoreOutputPropertyChanged;
                            (o.IsEnabled as INotifyPropertyChanged).PropertyChanged += OnImageStoreOutputPropertyChanged;
                            (o.AudioGroup.AESOutputEnable as INotifyPropertyChanged).PropertyChanged += OnImageStoreOutputAESPropertyChanged;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Mirror of SubscribeToImageStoreOuput: removes the same handlers from the same
        /// properties, so device changes stop queuing messages for this page and the properties no
        /// longer hold a reference to it.
        /// </summary>
        private void UnSubscribeToImageStoreOutput()
        {
            try
            {
                if (SystemResources.Frame.ImageStore != null && SystemResources.Frame.ImageStore.ImageStoreOutputList != null)
                {
                    DeviceProperty allAudioEnable = SystemResources.Frame.ImageStore.AudioGroupAllChannel.AudioEnable as DeviceProperty;
                    allAudioEnable.PropertyChanged -= OnImageStoreOutputPropertyChanged;
                    DeviceProperty allOutputAudioGroup = SystemResources.Frame.ImageStore.AudioGroupAllChannel.OutputAudioGroup as DeviceProperty;
                    allOutputAudioGroup.PropertyChanged -= OnImageStoreOutputPropertyChanged;
                    DeviceProperty allAESEnable = SystemResources.Frame.ImageStore.AudioGroupAllChannel.AESOutputEnable as DeviceProperty;
                    allAESEnable.PropertyChanged -= OnImageStoreOutputAESPropertyChanged;
                    foreach (ImageStoreOutput o in SystemResources.Frame.ImageStore.ImageStoreOutputList)
                    {
                        if (o != null)
                        {
                            (o.AudioGroup.AudioEnable as INotifyPropertyChanged).PropertyChanged -= OnImageStoreOutputPropertyChanged;
                            (o.AudioGroup.OutputAudioGroup as INotifyPropertyChanged).PropertyChanged -= OnImageStoreOutputPropertyChanged;
                            (o.IsEnabled as INotifyPropertyChanged).PropertyChanged -= OnImageStoreOutputPropertyChanged;
                            (o.AudioGroup.AESOutputEnable as INotifyPropertyChanged).PropertyChanged -= OnImageStoreOutputAESPropertyChanged;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Asks the all-channel state and each non-null output state for fresh
        /// AUDIO_GROUP_MEMBERSHIP and AUDIO_GROUP_ENABLE values; AES output enable is not requested
        /// here.
        /// </summary>
        private void RequestLatestImageStoreOuput()
        {
            try
            {
                if (SystemResources.Frame.ImageStore != null && SystemResources.Frame.ImageStore.ImageStoreOutputList != null)
                {
                    SystemResources.Frame.ImageStore.AudioGroupAllChannel.State.RequestLatestPIDValue(SharedEnums.E_PID.AUDIO_GROUP_MEMBERSHIP);
                    SystemResources.Frame.ImageStore.AudioGroupAllChannel.State.RequestLatestPIDValue(SharedEnums.E_PID.AUDIO_GROUP_ENABLE);
                    foreach (ImageStoreOutput o in SystemResources.Frame.ImageStore.ImageStoreOutputList)
                    {
                        if (o != null)
                        {
                            o.State.RequestLatestPIDValue(SharedEnums.E_PID.AUDIO_GROUP_MEMBERSHIP);
                            o.State.RequestLatestPIDValue(SharedEnums.E_PID.AUDIO_GROUP_ENABLE);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Runs from the device property's PropertyChanged event; it does not touch the view model,
        /// it queues an UpdateOutputChannelListMessage keyed by the sender's DID for UIUpdater to
        /// run later.
        /// </summary>
        void OnImageStoreOutputPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A sender that is not a DeviceProperty has no DID to decode, so the change is
            // ignored.
            DeviceProperty dp = sender as DeviceProperty;
            if (dp != null)
            {
                UIUpdateMessage update = _uiUpdateMessageFactory.CreateUpdateOutputChannelListMessage(this, (int)dp.DID);
                UIUpdater.Instance.MessageQueue.Add(update);
            }
        }

        /// <summary>
        /// Same as the audio handler, but the queued message type is the AES one, whose UpdateUI
        /// does not refresh audio availability.
        /// </summary>
        void OnImageStoreOutputAESPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty dp = sender as DeviceProperty;
            if (dp != null)
            {
                UIUpdateMessage update = _uiUpdateMessageFactory.CreateUpdateOutputChannelAESListMessage(this, (int)dp.DID);
                UIUpdater.Instance.MessageQueue.Add(update);
            }
        }

        /// <summary>
        /// Makes the clicked row the selected one. The "All" row is recognised by the index 999
        /// given to AllChannelModel in the view model constructor, e.g. clicking it sets
        /// AllIsSelected true, clicking "IS 3" sets it false.
        /// </summary>
        public void OnSelectChannelCommandExecuted(Object sender, ExecutedRoutedEventArgs e)
        {
            ChannelOutputModel channelOutputModel = e.Parameter as ChannelOutputModel;

            ViewModel.SelectedChannelOutputModel = channelOutputModel;
            ViewModel.AllIsSelected = channelOutputModel.ChannelIndex == 999;
        }

        /// <summary>
        /// Selecting an AES row does two things: the selection change makes every
        /// ChannelOutputAESModel recompute IsChecked, and SetAESOutput writes true to that output's
        /// AESOutputEnable on the device.
        /// </summary>
        public void OnSelectChannelAESCommandExecuted(Object sender, ExecutedRoutedEventArgs e)
        {
            ChannelOutputAESModel channelOutputModelAES = e.Parameter as ChannelOutputAESModel;
            ViewModel.SelectedChannelOutputAESModel = channelOutputModelAES;
            ViewModel.SelectedChannelOutputAESModel.SetAESOutput();
        }

        /// <summary>
        /// Toggles audio enable on whichever row is selected, which may be the All row; failures
        /// are logged, not shown.
        /// </summary>
        private void OnEnable_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.SelectedChannelOutputModel.ToggleAudioEnable();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Sets the output audio group of the selected row from the command parameter, which must
        /// convert to a group number from 1 to 4.
        /// </summary>
        private void ExecuteChooseAudioGroup(object sender, ExecutedRoutedEventArgs args)
        {
            // Convert.ToInt16 throws for a parameter that is not numeric or is outside the Int16
            // range; that happens before the try, so it is not logged here.
            int groupId = System.Convert.ToInt16(args.Parameter);
            // A value outside 1..4, e.g. 0 or 5, throws InvalidOperationException to the command's
            // caller instead of being logged.
            if (1 > groupId || groupId > 4)
                throw new InvalidOperationException("ExecuteChooseAudioGroup: Wrong Index: " + groupId); 
            try
            {
                ViewModel.SelectedChannelOutputModel.SetOutputAudioGroup(groupId);

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Handlers are detached first, so no new messages are queued while the all-channel states
        /// are reset and the base class cleans up.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                UnSubscribeToImageStoreOutput();
                ResetAudioGroupAllChannelStates();
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reattaches the handlers detached in CleanUpResources; calling it while still subscribed
        /// doubles every subscription.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                SubscribeToImageStoreOuput();
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #region fields

        /// <summary>
        /// Exposes the view model to PageBase; the setter casts, so assigning a model of another
        /// type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return viewModel;
            }
            protected set
            {
                viewModel = (UserSetups_SPImageStore_ViewModel)value;
            }
        }

        public UserSetups_SPImageStore_ViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
        }

        #endregion
    }

    #region ViewModel

    /// <summary>
    /// Holds the row collections, the current selections and the "All" summary row for the page.
    /// Rows are built once from the image store outputs; later device changes reach it only through
    /// UpdateOutputChannel.
    /// </summary>
    public class UserSetups_SPImageStore_ViewModel : PageModelBase
    {
        public UserSetups_SPImageStore_ViewModel()
        {
            try
            {
                // The All row uses channel index 999 so it cannot match any output in
                // FindListPosition, and starts with group 0 and audio disabled until
                // UpdatAllChannelDisplay sets it.
                AllChannelModel = new ChannelOutputModel(999, 0, false, this);
                AllChannelModel.ChannelName = "All";

                // The lists must exist before the selections below read them; InitializeListModel
                // always creates them, even when the image store is missing, so Count is 0 and
                // nothing is selected.
                InitializeListModel();

                if (ChannelListModel.Count > 0)
                    SelectedChannelOutputModel = ChannelListModel[0];
                if (ChannelListModelAES.Count > 0)
                    SelectedChannelOutputAESModel = ChannelListModelAES[0];
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Refreshes IsAudioSupported from ShareManager; it runs after each audio change message,
        /// and the setter raises PropertyChanged only when the value actually changes.
        /// </summary>
        public void UpdateAudioAvailability()
        {
            IsAudioSupported = ShareManager.IsAudioSupported();
        }

        #region fields

        private ChannelOutputModel selectedChannelOutputModel;
        private ChannelOutputAESModel selectedChannelOutputAESModel;
        bool allIsSelected = false;
        private bool isAudioSupported = true;

        #region Setters and getters for Commands and State Fields
        public bool IsAudioSupported
        {
            get { return isAudioSupported; }
            set
            {
                if (isAudioSupported != value)
                {
                    isAudioSupported = value;
                    OnPropertyChanged("IsAudioSupported");
                }
            }
        }
        #endregion

        /// <summary>
        /// Raises PropertyChanged on every set, even with the same value, so bound controls refresh
        /// on every selection.
        /// </summary>
        public ChannelOutputModel SelectedChannelOutputModel
        {
            get
            {
                return selectedChannelOutputModel;
            }
            set
            {
                selectedChannelOutputModel = value;
                OnPropertyChanged("SelectedChannelOutputModel");
            }
        }

        /// <summary>
        /// Each ChannelOutputAESModel listens for this property's change and sets its IsChecked
        /// from it, so assigning null would break that recomputation.
        /// </summary>
        public ChannelOutputAESModel SelectedChannelOutputAESModel
        {
            get
            {
                return selectedChannelOutputAESModel;
            }
            set
            {
                selectedChannelOutputAESModel = value;
                OnPropertyChanged("SelectedChannelOutputAESModel");
            }
        }


        public bool AllIsSelected
        {
            get { return allIsSelected; }
            set
            {
                if (allIsSelected != value)
                {
                    allIsSelected = value;
                    OnPropertyChanged("AllIsSelected");
                }
            }
        }
        /// <summary>
        /// Both lists are filled in the same loop, so a row's position is the same in each;
        /// UpdateOutputChannel relies on this when it uses one position for both.
        /// </summary>
        public ObservableCollection<ChannelOutputModel> ChannelListModel { get; private set; }
        public ObservableCollection<ChannelOutputAESModel> ChannelListModelAES { get; private set; }
        public ChannelOutputModel AllChannelModel { get; private set; }
        #endregion

        #region ViewModel Methods

        /// <summary>
        /// Builds one audio row and one AES row per non-null output, reading the current group,
        /// audio enable and AES enable values from the device properties.
        /// </summary>
        private void InitializeListModel()
        {
            ChannelListModel = new ObservableCollection<ChannelOutputModel>();
            ChannelListModelAES = new ObservableCollection<ChannelOutputAESModel>();
            if (SystemResources.Frame.ImageStore != null && SystemResources.Frame.ImageStore.ImageStoreOutputList != null)
            {
                foreach (ImageStoreOutput o in SystemResources.Frame.ImageStore.ImageStoreOutputList)
                {
                    if (o != null)
                    {
                        // When IsSlapshot is true, outputs with Index 8 and 9 get no rows; changes
                        // for them later find no position and are ignored.
                        if (IsSlapshot == false || (o.Index != 8 && o.Index != 9))
                        {
                            // Convert.ToInt32 and Convert.ToBoolean throw if a property value
                            // cannot convert, which aborts the loop and leaves the lists partly
                            // filled; the constructor logs the error.
                            ChannelListModel.Add(new ChannelOutputModel(o.Index, Convert.ToInt32(o.AudioGroup.OutputAudioGroup.Property), Convert.ToBoolean(o.AudioGroup.AudioEnable.Property), this));
                            ChannelListModelAES.Add(new ChannelOutputAESModel(o.Index, Convert.ToBoolean(o.AudioGroup.AESOutputEnable.Property), this));
                        }
                    }
                }
            }
        }

        public void UpdateOutputChannel(int did)
        {
            int index = 0;
            int type = 0;
            // The DID encodes a type and a one-based output index. Only an index above zero is
            // applied. Output n is ImageStoreOutputList position n-1; its row is found by ChannelIndex.
            CPLHelper.DecodeDIDMachineSuitePrefforImagStoreAudioGroup(did, ref type, ref index);
            // Computed before the index check; for index 0, FindListPosition(-1) finds no row and
            // returns -1, so the guard below skips the update either way.
            int pos = FindListPosition(index - 1);
            
            // Example: a DID decoding to index 3 finds the row with ChannelIndex 2 and reads
            // ImageStoreOutputList[2]. Afterwards the All row is recomputed and the AES checkmark
            // for that row is refreshed from the new AES value.
            if (index > 0 && pos >= 0)
            {
                // ChannelListModel and ChannelListModelAES are assumed to keep the same position
                // for each output.
                ChannelListModel[pos].IsAudioEnable = Convert.ToBoolean(SystemResources.Frame.ImageStore.ImageStoreOutputList[index - 1].AudioGroup.AudioEnable.Property);
                ChannelListModel[pos].OutputGroupID = Convert.ToInt32(SystemResources.Frame.ImageStore.ImageStoreOutputList[index - 1].AudioGroup.OutputAudioGroup.Property);
                ChannelListModelAES[pos].IsAESEnable = Convert.ToBoolean(SystemResources.Frame.ImageStore.ImageStoreOutputList[index - 1].AudioGroup.AESOutputEnable.Property);
                UpdatAllChannelDisplay();
                UpdateOutputAESChannel(did);
            }         
        }
        /// <summary>
        /// Decodes the DID the same way as UpdateOutputChannel and copies the row's IsAESEnable
        /// into its IsChecked, so the checkmark follows the device value rather than the last
        /// click.
        /// </summary>
        public void UpdateOutputAESChannel(int did)
        {
            int index = 0;
            int type = 0;
            CPLHelper.DecodeDIDMachineSuitePrefforImagStoreAudioGroup(did, ref type, ref index);
            int pos = FindListPosition(index - 1);
            if (index > 0 && pos >= 0)
            {
                if (ChannelListModelAES[pos].IsAESEnable)
                {
                    ChannelListModelAES[pos].IsChecked = true;    //there should be only one True at a time
                }
                else
                {
                    ChannelListModelAES[pos].IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Linear scan by ChannelIndex, returning the first match or -1; positions differ from
        /// output indexes once rows for 8 and 9 are skipped.
        /// </summary>
        private int FindListPosition(int outputIndex)
        {
            for (int i = 0; i < ChannelListModel.Count; i++)
            {
                if (ChannelListModel[i].ChannelIndex == outputIndex)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Sets the All row to show a value only when every row agrees. Audio enable ends true only
        /// if all rows are true; the group keeps the first row's value only if all rows share it,
        /// e.g. groups 2, 2, 3 give 0. An empty list leaves the All row unchanged.
        /// </summary>
        public void UpdatAllChannelDisplay()
        {
            if (ChannelListModel.Count == 0)
                return;

            bool audioEnable = ChannelListModel[0].IsAudioEnable;
            int outputAudioGroup = ChannelListModel[0].OutputGroupID;

            foreach (ChannelOutputModel c in ChannelListModel)
            {
                // each are not equal, set as none
                if (audioEnable != c.IsAudioEnable)
                    audioEnable = false;

                if (outputAudioGroup != c.OutputGroupID)
                    outputAudioGroup = 0;
            }

            AllChannelModel.IsAudioEnable = audioEnable;
            AllChannelModel.OutputGroupID = outputAudioGroup;
        }
        #endregion
    }

    /// <summary>
    /// One AES selection row per output. IsChecked is driven by the parent's
    /// SelectedChannelOutputAESModel and by the device's AES enable value through
    /// UpdateOutputAESChannel.
    /// </summary>
    public class ChannelOutputAESModel : ModelBase
    {
        private UserSetups_SPImageStore_ViewModel parent;
        private int channelIndex;
        private bool isChecked;
        private bool isAESEnable;
        private String channelName;
        
        public int ChannelIndex
        {
            get { return channelIndex; }
            set
            {
                if (channelIndex != value)
                {
                    channelIndex = value;
                    OnPropertyChanged("ChannelIndex");
                }
            }
        }
        /// <summary>
        /// Visible or Hidden by the "DisplayAESOutput" config value read in the constructor; Hidden
        /// keeps the element's layout space, unlike Collapsed.
        /// </summary>
        public Visibility IsSlapshot
        {
            set;
            get;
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
        public String ChannelName
        {
            get
            {
                return this.channelName;
            }
            set
            {
                if (channelName != value)
                {
                    channelName = value;
                    OnPropertyChanged("ChannelName");
                }
            }
        }
        public bool IsAESEnable
        {
            get { return isAESEnable; }
            set
            {
                if (isAESEnable != value)
                {
                    isAESEnable = value;
                    OnPropertyChanged("IsAESEnable");
                }
            }
        }
        /// <summary>
        /// Uses ChannelIndex directly as a position in ImageStoreOutputList, the same zero-based
        /// value taken from the output's Index. It only writes true; IsAESEnable on this row is not
        /// changed here but by the next queued update for that output.
        /// </summary>
        public void SetAESOutput()
        {
            if (SystemResources.Frame.ImageStore.ImageStoreOutputList[ChannelIndex].AudioGroup.AESOutputEnable != null)
                SystemResources.Frame.ImageStore.ImageStoreOutputList[ChannelIndex].AudioGroup.AESOutputEnable.Property = true;        

        }
        /// <summary>
        /// Starts unchecked; IsChecked is set only later, by a selection change or an AES update.
        /// </summary>
        public ChannelOutputAESModel(int channelIndex, bool aesEnable, UserSetups_SPImageStore_ViewModel parent)
        {
            this.IsAESEnable = aesEnable;
            this.ChannelIndex = channelIndex;
            // The display name is one-based, e.g. ChannelIndex 0 gives "IS 1".
            this.ChannelName = "IS " + (channelIndex + 1);
            this.parent = parent;
            // Listens to the parent for its lifetime, so each row recomputes IsChecked whenever
            // the parent raises a SelectedChannelOutputAESModel change.
            this.parent.PropertyChanged += OnParentPropertyChanged;
            bool functionEnable = false;
            // The config value starts false, so when GetConfig leaves it unchanged the row is
            // Hidden.
            Commons.GetConfig("DisplayAESOutput", ref functionEnable);
            IsSlapshot = functionEnable ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Only the row whose index matches the new selection ends up checked; every other row is
        /// unchecked, giving radio-button behaviour.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedChannelOutputAESModel"))
            {
                IsChecked = ChannelIndex == parent.SelectedChannelOutputAESModel.ChannelIndex;
            }
        }
    }

    #endregion

    #region Update UI messages
    /// <summary>
    /// Builds the two message types the page queues; each carries the target page and the DID of
    /// the property that changed.
    /// </summary>
    public class UserSetups_SPImageStoreUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateOutputChannelListMessage(UserSetups_SPImageStore control, int did)
        {
            UpdateOutputChannelListMessage updateOutputChannelListMessage = new UpdateOutputChannelListMessage() { TargetControl = control, DID = did };
            return updateOutputChannelListMessage;
        }

        public UIUpdateMessage CreateUpdateOutputChannelAESListMessage(UserSetups_SPImageStore control, int did)
        {
            UpdateOutputChannelAESListMessage updateOutputChannelAESListMessage = new UpdateOutputChannelAESListMessage() { TargetControl = control, DID = did };
            return updateOutputChannelAESListMessage;
        }  
    }

    /// <summary>
    /// Applies an audio change: refreshes the matching rows, the All row and the AES checkmark,
    /// then re-reads audio support.
    /// </summary>
    public class UpdateOutputChannelListMessage : UIUpdateMessage<UserSetups_SPImageStore>
    {
        public int DID { get; set; }
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateOutputChannel(DID);            
            TargetControl.ViewModel.UpdateAudioAvailability();
        }
        /// <summary>
        /// Folds DID into the base hash, e.g. messages for the same page with DIDs 5 and 6 hash
        /// differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ DID.GetHashCode();
        }
    }

    /// <summary>
    /// Queued for AES enable changes; UpdateUI calls UpdateOutputChannel, which also refreshes the
    /// AES row and checkmark but does not re-read audio support.
    /// </summary>
    public class UpdateOutputChannelAESListMessage : UIUpdateMessage<UserSetups_SPImageStore>
    {
        public int DID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateOutputChannel(DID);            
        }
    }
    #endregion
    /// <summary>
    /// Plain settable values for a canvas element: left and top position, width, height, a show
    /// flag and a source string.
    /// </summary>
    public class MULayoutData
    {
        public int CanvasLeft { get; set; }
        public int CanvasTop { get; set; }
        public bool Show { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Source { get; set; }
    }   
   
}
