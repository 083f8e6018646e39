/*
 * Holds the bindable state of the 8x4 IP I/O setup panel and keeps the view model's cached frame
 * lists in step with the frame's list collection. Most properties wrap a private field and call
 * OnPropertyChanged with their own name. The IsChecked group notifies on every assignment; the
 * others notify only when the value changes. RefreshFrameLists fills a six-slot array of IP I/O
 * lists, plus a separate SFP list, from SystemResources.Frame.ListCollection, either one entry or
 * all of them. UpdateServerLists calls GetListNumber, refreshes the matching cached list by
 * ListNumber, and passes each live list with its cached copy to UpdateList. Number 6 drives a full
 * pass over all lists, the SFP board and SFP lists, and the NMOS mode check.
 */
using Devices;
using MMS_Master.Pages;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Markup;
namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Read-only property with no setter, so nothing in this file raises a change notification
        /// for it. A binding reads _octet4Label only when it first binds or when some other code
        /// notifies under the name Octet4Label.
        /// </summary>
        public string Octet4Label
        {
            // Returns the field as it stands and does not build or format the label on each read.
            get
            { return _octet4Label; }
        }
               
        /// <summary>
        /// The IsChecked flags below share one pattern. The field is written only when the value
        /// differs, but OnPropertyChanged runs on every assignment, so assigning the value a flag
        /// already holds still makes bound controls re-read it.
        /// </summary>
        public bool IsCheckedInputs
        {
            get { return _isCheckedInputs; }
            set
            {
                if (_isCheckedInputs != value)
                {
                    _isCheckedInputs = value;
                }
                // This call sits outside the equality check, so assigning true to a flag that is
                // already true still raises IsCheckedInputs.
                OnPropertyChanged("IsCheckedInputs");
            }
        }
        public bool IsCheckedOutputs
        {
            get { return _isCheckedOutputs; }
            set
            {
                if (_isCheckedOutputs != value)
                {
                    _isCheckedOutputs = value;
                }
                // Same always-notify placement as IsCheckedInputs: any assignment, changed or not,
                // raises IsCheckedOutputs.
                OnPropertyChanged("IsCheckedOutputs");
            }
        }
        public bool IsCheckedSFPs
        {
            get { return _isCheckedSFPs; }
            set
            {
                if (_isCheckedSFPs != value)
                {
                    _isCheckedSFPs = value;
                }
                // Notifies on every assignment as well, so a repeated write of the same SFP flag
                // still reaches listeners.
                OnPropertyChanged("IsCheckedSFPs");                
            }
        }

        public bool IsCheckedVideo
        {
            get { return _isCheckedVideo; }
            set
            {
                if (_isCheckedVideo != value)
                {
                    _isCheckedVideo = value;
                }
                // Like the other IsChecked setters, this raises the notification whether or not
                // _isCheckedVideo changed.
                OnPropertyChanged("IsCheckedVideo");
            }
        }
        public bool IsCheckedAudio
        {
            get { return _isCheckedAudio; }
            set
            {
                if (_isCheckedAudio != value)
                {
                    _isCheckedAudio = value;
                }
                OnPropertyChanged("IsCheckedAudio");
            }
        }
        public bool IsCheckedAncillary
        {
            get { return _isCheckedAncillary; }
            set
            {
                if (_isCheckedAncillary != value)
                {
                    _isCheckedAncillary = value;
                }
                OnPropertyChanged("IsCheckedAncillary");
            }
        }

        /// <summary>
        /// Follows the always-notify pattern of the flags above, unlike IsInputOrOutput below,
        /// which stays silent when assigned its current value.
        /// </summary>
        public bool IsCheckedVideoOrAudio
        {
            get { return _isCheckedVideoOrAudio; }
            set
            {
                if (_isCheckedVideoOrAudio != value)
                {
                    _isCheckedVideoOrAudio = value;
                }
                OnPropertyChanged("IsCheckedVideoOrAudio");
            }
        }

        /// <summary>
        /// The notification is inside the equality check here, so assigning the current value
        /// raises nothing; only a true-to-false or false-to-true change notifies.
        /// </summary>
        public bool IsInputOrOutput
        {
            get { return _isInputOrOutput; }
            set
            {
                if (_isInputOrOutput != value)
                {
                    _isInputOrOutput = value;
                    OnPropertyChanged("IsInputOrOutput");
                }
            }
        }



        /// <summary>
        /// The Visibility properties from here on compare enum values. A notification fires only
        /// when the state really switches, for example from Visible to Collapsed, and setting
        /// Visible twice notifies once.
        /// </summary>
        public Visibility BulkConfigButtonsVisibility
        {
            get { return _bulkConfigButtonsVisibility; }
            set
            {
                if (_bulkConfigButtonsVisibility != value)
                {
                    _bulkConfigButtonsVisibility = value;
                    OnPropertyChanged("BulkConfigButtonsVisibility");
                }
            }
        }


        public Visibility BoardButtonsVisibility
        {
            get { return _boardButtonsVisibility; }
            set
            {
                if (_boardButtonsVisibility != value)
                {
                    _boardButtonsVisibility = value;
                    OnPropertyChanged("BoardButtonsVisibility");
                }
            }
        }

        /// <summary>
        /// Width drives height: a change to the width always reassigns GridHeight through its
        /// setter before the width itself is announced.
        /// </summary>
        public int GridWidth
        {
            get { return _gridWidth; }
            set
            {
                if (_gridWidth != value)
                {
                    _gridWidth = value;
                    // A width of exactly 1095 sets the height to 502 and any other width sets it
                    // to 370; both go through the GridHeight setter, which notifies only if the
                    // height actually changes.
                    if (_gridWidth == 1095)
                    {
                        GridHeight = 502;
                    }
                    else
                    {
                        GridHeight = 370;
                    }
                    // This notification comes after any GridHeight notification. For example, with
                    // the height at 370, moving the width from 800 to 1095 raises GridHeight with
                    // 502 first and then GridWidth. Moving from 800 to 900 raises only GridWidth,
                    // because the height stays 370 and its setter stays silent.
                    OnPropertyChanged("GridWidth");
                }
            }
        }
        /// <summary>
        /// Can also be set on its own. The next real GridWidth change overwrites any such value
        /// with 502 or 370, while assigning the current width leaves it untouched.
        /// </summary>
        public int GridHeight
        {
            get { return _gridHeight; }
            set
            {
                if (_gridHeight != value)
                {
                    _gridHeight = value;
                    OnPropertyChanged("GridHeight");
                }
            }
        }
        /// <summary>
        /// Each bulk-config Visibility property below is independent. No setter here changes
        /// another, so callers must set every one they need.
        /// </summary>
        public Visibility BulkConfigVisibility
        {
            get { return _bulkConfigVisibility; }
            set
            {
                if (_bulkConfigVisibility != value)
                {
                    _bulkConfigVisibility = value;
                    OnPropertyChanged("BulkConfigVisibility");
                }
            }
        }

        public Visibility BulkConfigFileOpsVisibility
        {
            get { return _bulkConfigFileOpsVisibility; }
            set
            {
                if (_bulkConfigFileOpsVisibility != value)
                {
                    _bulkConfigFileOpsVisibility = value;
                    OnPropertyChanged("BulkConfigFileOpsVisibility");
                }
            }
        }
        
        public Visibility BulkConfigVisibilityOutput
        {
            get { return _bulkConfigVisibilityOutput; }
            set
            {
                if (_bulkConfigVisibilityOutput != value)
                {
                    _bulkConfigVisibilityOutput = value;
                    OnPropertyChanged("BulkConfigVisibilityOutput");
                }
            }
        }

        public Visibility BulkConfigVisibilityInputOutput
        {
            get { return _bulkConfigVisibilityInputOutput; }
            set
            {
                if (_bulkConfigVisibilityInputOutput != value)
                {
                    _bulkConfigVisibilityInputOutput = value;
                    OnPropertyChanged("BulkConfigVisibilityInputOutput");
                }
            }
        }

        public Visibility BulkConfigVisibilitySFP
        {
            get { return _bulkConfigVisibilitySFP; }
            set
            {
                if (_bulkConfigVisibilitySFP != value)
                {
                    _bulkConfigVisibilitySFP = value;
                    OnPropertyChanged("BulkConfigVisibilitySFP");
                }
            }
        }

        public Visibility BulkConfigVisibilityVideo
        {
            get { return _bulkConfigVisibilityVideo; }
            set
            {
                if (_bulkConfigVisibilityVideo != value)
                {
                    _bulkConfigVisibilityVideo = value;
                    OnPropertyChanged("BulkConfigVisibilityVideo");
                }
            }
        }

        public Visibility BulkConfigVisibilityAudio
        {
            get { return _bulkConfigVisibilityAudio; }
            set
            {
                if (_bulkConfigVisibilityAudio != value)
                {
                    _bulkConfigVisibilityAudio = value;
                    OnPropertyChanged("BulkConfigVisibilityAudio");
                }
            }
        }

        public Visibility IPConfigVisibility
        {
            get { return _ipConfigVisibility; }
            set
            {
                if (_ipConfigVisibility != value)
                {
                    _ipConfigVisibility = value;
                    OnPropertyChanged("IPConfigVisibility");
                }
            }
        }


        /// <summary>
        /// Strings compare by value with !=, so a new string object with the same text does not
        /// notify, and a change from null to an empty string does.
        /// </summary>
        public string BulkConfigLabel
        {
            get { return _bulkConfigLabel; }
            set
            {
                if (_bulkConfigLabel != value)
                {
                    _bulkConfigLabel = value;
                    OnPropertyChanged("BulkConfigLabel");
                }
            }
        }

        /// <summary>
        /// The string-array properties from here on compare array references. Assigning a different
        /// array notifies even when its contents are equal. Editing elements inside the array
        /// already held raises nothing, so a binding only sees such edits after a new array is
        /// assigned.
        /// </summary>
        public string[] DHCPMode
        {
            get
            {
                return _dhcpMode;
            }
            set
            {
                if (_dhcpMode != value)
                {
                    _dhcpMode = value;
                    OnPropertyChanged("DHCPMode");
                }
            }
        }
        public string[] SFPSpeed
        {
            get
            {
                return _sFPSpeed;
            }
            set
            {
                if (_sFPSpeed != value)
                {
                    _sFPSpeed = value;
                    OnPropertyChanged("SFPSpeed");
                }
            }
        }

        /// <summary>
        /// The buffer and saved arrays are separate fields. Setting one does not copy into or
        /// notify for its counterpart, and each keeps whatever array reference it was last given.
        /// </summary>
        public string[] SFPSpeedBuffer
        {
            get
            {
                return _sFPSpeedBuffer;
            }
            set
            {
                if (_sFPSpeedBuffer != value)
                {
                    _sFPSpeedBuffer = value;
                    OnPropertyChanged("SFPSpeedBuffer");
                }
            }
        }
        
        public string[] SFPSpeedSavedBuffer
        {
            get
            {
                return _sfpSpeedSavedBuffer;
            }
            set
            {
                if (_sfpSpeedSavedBuffer != value)
                {
                    _sfpSpeedSavedBuffer = value;
                    OnPropertyChanged("SFPSpeedSavedBuffer");
                }
            }
        }

        public string[] DHCPModeSaved
        {
            get
            {
                return _dhcpModeSaved;
            }
            set
            {
                if (_dhcpModeSaved != value)
                {
                    _dhcpModeSaved = value;
                    OnPropertyChanged("DHCPModeSaved");
                }
            }
        }

        public string[] SFPSpeedSaved
        {
            get
            {
                return _sfpSpeedSaved;
            }
            set
            {
                if (_sfpSpeedSaved != value)
                {
                    _sfpSpeedSaved = value;
                    OnPropertyChanged("SFPSpeedSaved");
                }
            }
        }

        /// <summary>
        /// A string rather than a bool, compared by text value. Assigning the same text again
        /// raises nothing.
        /// </summary>
        public string IsSavedSpeed
        {
            get { return _isSavedSpeed; }
            set
            {
                if (_isSavedSpeed != value)
                {
                    _isSavedSpeed = value;
                    OnPropertyChanged("IsSavedSpeed");
                }
            }
        }

        /// <summary>
        /// Another reference-compared array: replacing the whole array is the only way this setter
        /// raises SFPModeBuffer.
        /// </summary>
        public string[] SFPModeBuffer
        {
            get
            {
                return _sFPModeBuffer;
            }
            set
            {
                if (_sFPModeBuffer != value)
                {
                    _sFPModeBuffer = value;
                    OnPropertyChanged("SFPModeBuffer");
                }
            }
        }

        /// <summary>
        /// Like IsSavedSpeed, a string compared by value that notifies only when the text differs
        /// from what is held.
        /// </summary>
        public string IsSavedDHCPMode
        {
            get { return _isSavedDHCPMode; }
            set
            {
                if (_isSavedDHCPMode != value)
                {
                    _isSavedDHCPMode = value;
                    OnPropertyChanged("IsSavedDHCPMode");
                }
            }
        }

        public string[] SFPMode
        {
            get
            {
                return _sFPMode;
            }
            set
            {
                if (_sFPMode != value)
                {
                    _sFPMode = value;
                    OnPropertyChanged("SFPMode");
                }
            }
        }

        /// <summary>
        /// Held apart from SFPMode. Assigning either array neither reads nor updates the other.
        /// </summary>
        public string[] SFPModeAuto
        {
            get
            {
                return _sFPModeAuto;
            }
            set
            {
                if (_sFPModeAuto != value)
                {
                    _sFPModeAuto = value;
                    OnPropertyChanged("SFPModeAuto");
                }
            }
        }

        public string[] SFPModeSavedBuffer
        {
            get
            {
                return _sfpModeSavedBuffer;
            }
            set
            {
                if (_sfpModeSavedBuffer != value)
                {
                    _sfpModeSavedBuffer = value;
                    OnPropertyChanged("SFPModeSavedBuffer");
                }
            }
        }

        public string[] SFPModeSaved
        {
            get
            {
                return _sfpModeSaved;
            }
            set
            {
                if (_sfpModeSaved != value)
                {
                    _sfpModeSaved = value;
                    OnPropertyChanged("SFPModeSaved");
                }
            }
        }
        
        /// <summary>
        /// String flag for the mode, compared by text, and independent of the SFPModeSaved array
        /// above.
        /// </summary>
        public string IsSavedMode
        {
            get { return _isSavedMode; }
            set
            {
                if (_isSavedMode != value)
                {
                    _isSavedMode = value;
                    OnPropertyChanged("IsSavedMode");
                }
            }
        }

        /// <summary>
        /// The three Active properties hold single strings rather than arrays, so they compare by
        /// text and notify only when the text changes. Unlike the private fields above, their
        /// backing fields have no leading underscore.
        /// </summary>
        public string ActiveDHCPMode
        {
            get { return activeDHCPMode; }
            set
            {
                if (activeDHCPMode != value)
                {
                    activeDHCPMode = value;
                    OnPropertyChanged("ActiveDHCPMode");
                }
            }
        }

        public string ActiveSFPSpeed
        {
            get { return activeSFPSpeed; }
            set
            {
                if (activeSFPSpeed != value)
                {
                    activeSFPSpeed = value;
                    OnPropertyChanged("ActiveSFPSpeed");
                }
            }
        }

        public string ActiveSFPMode
        {
            get { return activeSFPMode; }
            set
            {
                if (activeSFPMode != value)
                {
                    activeSFPMode = value;
                    OnPropertyChanged("ActiveSFPMode");
                }
            }
        }

        public string AutoReceiveTransmitLabel
        {
            get { return _autoReceiveTransmitLabel; }
            set
            {
                if (_autoReceiveTransmitLabel != value)
                {
                    _autoReceiveTransmitLabel = value;
                    OnPropertyChanged("AutoReceiveTransmitLabel");
                }
            }
        }

        /// <summary>
        /// Reads and writes SystemIndex directly instead of a private field, and notifies only
        /// under the name SelectedSystemIndex. A write that goes straight to SystemIndex does not
        /// notify through this property.
        /// </summary>
        public int SelectedSystemIndex
        {
            get { return SystemIndex; }
            set
            {
                if (SystemIndex != value)
                {
                    SystemIndex = value;
                    OnPropertyChanged("SelectedSystemIndex");
                }
            }
        }

        /// <summary>
        /// Notifies only when the text differs, so resetting it to the text it already shows raises
        /// nothing.
        /// </summary>
        public string ApplySettingsText
        {
            get { return applySettingsText; }
            set
            {
                if (applySettingsText != value)
                {
                    applySettingsText = value;
                    OnPropertyChanged("ApplySettingsText");
                }
            }
        }

        /// <summary>
        /// Reloads one cached list by number. Numbers 0 to 5 select a slot of _frameIPLists,
        /// ordered as video, audio and ancillary, each as input then output. Number 6 reloads
        /// _frameIPListsSFP. Any other value, such as -1 or 7, falls to the parameterless overload
        /// and reloads all seven lists.
        /// </summary>
        public void RefreshFrameLists(int listNum)
        {
            // The array is created on first use with six slots. A slot stays null until its
            // number, or a full refresh, loads it.
            if (_frameIPLists == null)
            {
                _frameIPLists = new ListIPIOConfig[6];
            }

            switch (listNum)
            {
                // The as cast yields null instead of throwing when the collection entry is not a
                // ListIPIOConfig, so a slot can hold null after a refresh.
                case 0: _frameIPLists[0] = SystemResources.Frame.ListCollection.IPInputConfigVideo8x4 as ListIPIOConfig; 
                    break;
                case 1: _frameIPLists[1] = SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4 as ListIPIOConfig;
                    break;
                case 2: _frameIPLists[2] = SystemResources.Frame.ListCollection.IPInputConfigAudio8x4 as ListIPIOConfig;
                    break;
                case 3:	_frameIPLists[3] = SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4 as ListIPIOConfig;
                    break;
                case 4:	_frameIPLists[4] = SystemResources.Frame.ListCollection.IPInputConfigAnc8x4 as ListIPIOConfig;
                    break;
                case 5:	_frameIPLists[5] = SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4 as ListIPIOConfig;
                    break;
                // The SFP list is kept outside the array, so number 6 never touches any
                // _frameIPLists slot.
                case 6: _frameIPListsSFP = SystemResources.Frame.ListCollection.IPSFPConfig8x4 as ListIPSFPConfig;
                    break;
                default:
                    RefreshFrameLists();
                break;
            }
        }

        /// <summary>
        /// Reloads all six IP slots and the SFP list in one pass. It is the fallback for list
        /// numbers outside 0 to 6 and shares the lazy array creation of the overload above.
        /// </summary>
        private void RefreshFrameLists()
        {
            if (_frameIPLists == null)
            {
                _frameIPLists = new ListIPIOConfig[6];
            }

            // Slot order matches the case numbers above and the indices passed to UpdateList
            // below: even slots hold inputs and odd slots hold outputs.
            _frameIPLists[0] = SystemResources.Frame.ListCollection.IPInputConfigVideo8x4 as ListIPIOConfig;
            _frameIPLists[1] = SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4 as ListIPIOConfig;
            _frameIPLists[2] = SystemResources.Frame.ListCollection.IPInputConfigAudio8x4 as ListIPIOConfig;
            _frameIPLists[3] = SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4 as ListIPIOConfig;
            _frameIPLists[4] = SystemResources.Frame.ListCollection.IPInputConfigAnc8x4 as ListIPIOConfig;
            _frameIPLists[5] = SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4 as ListIPIOConfig;
            
            _frameIPListsSFP = SystemResources.Frame.ListCollection.IPSFPConfig8x4 as ListIPSFPConfig;
        }

        /// <summary>
        /// Compares the frame's current collections against the cached copies in _frameIPLists and
        /// _frameIPListsSFP, for one list or, with number 6, for every list.
        /// </summary>
        private void UpdateServerLists()
        {
            // Called before ListNumber is read, so the refresh and the switch below both act on
            // the same number.
            GetListNumber();
            // Reloads only the slot for ListNumber. For 6 that is the SFP list alone, so the six
            // IP slots used in case 6 hold whatever an earlier refresh stored, or null if the
            // array was only now created. A number outside 0 to 6 reloads everything but matches
            // no case below, so no list is updated.
            RefreshFrameLists(ListNumber);

            switch (ListNumber)
            {
                // Each UpdateList call passes the list being updated with its cached copy and
                // index, then the two sibling lists of the same direction, each with a cached copy
                // and an offset, then a channel count. Inputs always pass NumberOfVideoIOInput8x4
                // and outputs NumberOfVideoIOOutput8x4, even for audio and ancillary lists.
                case 0:
                    // update input video
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[0], ListNumber,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[2], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[4], OtherOffset2,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    break;
                // Cases 0 to 5 pass OtherOffset1 and OtherOffset2 for the two siblings, whereas
                // case 6 below passes the siblings' literal slot numbers.
                case 1:	// update output video
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[1], ListNumber,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[3], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[5], OtherOffset2,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    break;
                // Audio lists put video first among the siblings and ancillary second, so
                // OtherOffset1 here pairs with the video list.
                case 2:	// update input audio
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[2], ListNumber, 
                        SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[0], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[4], OtherOffset2,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    break;
                case 3:	//update output audio
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[3], ListNumber,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[1], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[5], OtherOffset2,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    break;
                // Ancillary lists pass video then audio as siblings, mirroring the audio cases.
                case 4: //update input anc
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[4], ListNumber,  
                        SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[0], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[2], OtherOffset2,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    break;
                case 5: //update output anc
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[5], ListNumber,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[1], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[3], OtherOffset2,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    break;
                // Updates all six IP lists in slot order, passing each sibling's own slot number
                // as its offset; for example, input audio (slot 2) passes input video at 0 and
                // input ancillary at 4. The board SFP list is cast with as, so a mismatched entry
                // reaches UpdateSFPBoardConfigList as null.
                case 6:	
                    // update input video
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[0], 0,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[2], 2,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[4], 4,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    // update output video
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[1], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[3], 3,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[5], 5,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    //update input audio
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[2], 2,
                        SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[0], 0,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[4], 4,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    // update output audio
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[3], 3,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[1], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[5], 5,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    //update input anc
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[4], 4,
                        SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[0], 0,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[2], 2,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    // update output anc
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[5], 5,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[1], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[3], 3,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    // update the Board SFP List here
                    UpdateSFPBoardConfigList(SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4 as ListIPSFPBoardConfig);
                    // update the SFP List here
                    UpdateSFPList(SystemResources.Frame.ListCollection.IPSFPConfig8x4, _frameIPListsSFP, ListNumber,
                         SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4);
                    // finally check if all of the NMOS flags are suitable for setting to auto mode
                    UpdateBoardNMOSMode();
                    // In this case UpdateBoardNMOSMode runs only after every IP, board and SFP
                    // list update has been issued, and the ListNumber passed to UpdateSFPList is
                    // always 6.
                    break;
                    }
        }

       
    }//class
}//namespace
