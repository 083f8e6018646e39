/*
 * Row model for one image store output channel, exposing its name, audio-enable flag, output group
 * and checked state to bindings through change notifications. Each instance listens to its parent
 * view model and marks itself checked when the parent's selected model has the same channel index.
 * The two public methods write to the frame's image store settings, not to the model's own fields:
 * index 999 targets the all-channel audio group, and any other index targets that entry in the
 * output list.
 */
using System;
using System.ComponentModel;
using System.Windows;
using UIShared.ViewModel;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public class ChannelOutputModel : ModelBase
    {
        private UserSetups_SPImageStore_ViewModel parent;
        private int channelIndex;
        /// <summary>
        /// OutputGroupName is rebuilt from isAudioEnable as it stands at this set, so a later
        /// IsAudioEnable change does not refresh it. For example, enabled with ID 3 gives "3",
        /// while disabled or ID 0 gives "--".
        /// </summary>
        public int OutputGroupID { get { return outputGroupID; } set { outputGroupID = value; OnPropertyChanged("OutputGroupID"); OutputGroupName = (isAudioEnable && outputGroupID != 0) ? outputGroupID.ToString() : "--"; } }
        public int ChannelIndex { get { return channelIndex; } set { if (channelIndex != value) { channelIndex = value; OnPropertyChanged("ChannelIndex"); } } }
        private bool isEnabled;
        public bool IsEnabled { get { return isEnabled; } set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } } }
        public Visibility IsSlapshot { get; set; }
        /// <summary>
        /// The Slapshot layout shifts this margin, and the left offset below, by 50.
        /// </summary>
        public int GetImageStoreChannelMargin { get { return (Devices.Frame.Instance.IsSlapshot) ? 104 : 54; } }
        public int GetOutputAudioGroupLeft { get { return (Devices.Frame.Instance.IsSlapshot) ? 154 : 104; } }
        private bool isChecked;
        public bool IsChecked { get { return isChecked; } set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } } }
        private bool isAudioEnable;
        public bool IsAudioEnable { get { return isAudioEnable; } set { if (isAudioEnable != value) { isAudioEnable = value; OnPropertyChanged("IsAudioEnable"); } } }
        
        private int outputGroupID;
        private string outputGroupName;
        private string channelName;        
        public string OutputGroupName { get { return outputGroupName; } set { if (outputGroupName != value) { outputGroupName = value; OnPropertyChanged("OutputGroupName"); } } }
        public string ChannelName { get { return channelName; } set { if (channelName != value) { channelName = value; OnPropertyChanged("ChannelName"); } } }
        
        public ChannelOutputModel(int channelIndex, int outpurGroupID, bool audioEnable, UserSetups_SPImageStore_ViewModel parent)
        {
            // IsAudioEnable must be set before OutputGroupID, because the OutputGroupID setter
            // reads isAudioEnable to build OutputGroupName.
            IsAudioEnable = audioEnable;
            ChannelIndex = channelIndex;
            // The name is one-based, so index 0 becomes "IS 1".
            ChannelName = "IS " + (channelIndex + 1);
            OutputGroupID = outpurGroupID;

            this.parent = parent;
            // The parent's event keeps a reference to this instance while the handler stays
            // attached.
            this.parent.PropertyChanged += OnParentPropertyChanged;
            bool isSlapshot = false;
            // isSlapshot starts false and is passed by ref so GetConfig can overwrite it.
            Utility.Commons.GetConfig("DisplayAESOutput", ref isSlapshot);
            this.IsSlapshot = isSlapshot ? Visibility.Visible : Visibility.Hidden;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedChannelOutputModel"))
            {
                // The parent's SelectedChannelOutputModel must be non-null when this notification
                // fires.
                IsChecked = (this.ChannelIndex == parent.SelectedChannelOutputModel.ChannelIndex);
            }
        }

        public void ToggleAudioEnable()
        {
            if (ChannelIndex == 999)
            {
                // The write stores the negation of the current flag; IsAudioEnable on this model
                // is not changed here, and a null setting skips the write.
                if(SystemResources.Frame.ImageStore.AudioGroupAllChannel.AudioEnable != null)
                    SystemResources.Frame.ImageStore.AudioGroupAllChannel.AudioEnable.Property = !IsAudioEnable;
            }
            else
            {
                // ChannelIndex must be a valid index into ImageStoreOutputList.
                if (SystemResources.Frame.ImageStore.ImageStoreOutputList[ChannelIndex].AudioGroup.AudioEnable != null)
                    SystemResources.Frame.ImageStore.ImageStoreOutputList[ChannelIndex].AudioGroup.AudioEnable.Property = !IsAudioEnable;
            }
        }

        /// <summary>
        /// nIndex is stored as given, and OutputGroupID on this model is not updated here.
        /// </summary>
        public void SetOutputAudioGroup(int nIndex)
        {
            if (ChannelIndex == 999)
            {
                if (SystemResources.Frame.ImageStore.AudioGroupAllChannel.OutputAudioGroup != null)
                {
                    SystemResources.Frame.ImageStore.AudioGroupAllChannel.OutputAudioGroup.Property = nIndex;
                }
            }
            else
            {
                if (SystemResources.Frame.ImageStore.ImageStoreOutputList[ChannelIndex].AudioGroup.OutputAudioGroup != null)
                {
                    SystemResources.Frame.ImageStore.ImageStoreOutputList[ChannelIndex].AudioGroup.OutputAudioGroup.Property = nIndex;
                }
            }
        }
    }
}
