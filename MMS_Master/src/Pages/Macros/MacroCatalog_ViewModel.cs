/*
 * Holds the state shown on the macro catalog page and refreshes it from shared frame data.
 * UpdateMacroItems rebuilds MacroItems from the frame's macro name list while holding that list's
 * lock. It also copies the name, panel name and comment of the macro whose number matches
 * MacroMgr.Instance.MacroNum into MacroMgr.Instance. UpdateMacroCatalog reads the macro manager's
 * device properties and pushes them through change-notifying properties. Private helpers turn the
 * raw numbers into display text and record/append flags. UpdateMacroCatalogMessage and
 * UpdateMacroItemsMessage invoke the two refresh methods through the control's ViewModel.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Configuration;
using Devices;
using Devices.CplParameters;
using LogNut;
using static MMS_Master.CustomControls.Register;

#endregion

namespace MMS_Master.Pages.Macros
{
    public class MacroCatalog_ViewModel : PageModelBase
    {
        #region Public Properties

        /// <summary>
        /// The constructor puts a disabled "None" entry at index 0, and UpdateMacroItems fills
        /// positions from 1 upward, so an entry's position equals its RegisterNumber.
        /// </summary>
        public ObservableCollection<RegisterItem> MacroItems { get; private set; }

        public bool IsMacrobuilderEnabled
        {
            get
            {
                // The setting is read again on every get. Only "on", compared ignoring case (so
                // "ON" also counts), enables the feature; a missing, empty or different value
                // yields false.
                string enable = ConfigurationManager.AppSettings["Extra_MacroBuilder"];
                if (!string.IsNullOrEmpty(enable) && string.Compare(enable, "on", true) == 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Like the other settable properties here, this raises a change notification only when the
        /// value actually differs, so assigning the same value again during a refresh notifies
        /// nothing.
        /// </summary>
        public int MasterRegisterNumber 
        {  
            get
            {
                return masterRegisterNumber;
            }
            set
            {
                if(masterRegisterNumber != value)
                {
                    masterRegisterNumber = value;
                    OnPropertyChanged("MasterRegisterNumber");
                }
            }
        }

        public int MasterRegisterPopUpNumber
        {
            get
            {
                return masterRegisterPopUpNumber;
            }
            set
            {
                if (masterRegisterPopUpNumber != value)
                {
                    masterRegisterPopUpNumber = value;
                    OnPropertyChanged("MasterRegisterPopUpNumber");
                }
            }
        }

        public int CurrentAppendMacroNumber
        {
            get
            {
                return currentAppendMacroNumber;
            }
            set
            {
                if (currentAppendMacroNumber != value)
                {
                    currentAppendMacroNumber = value;
                    // The display text is recomputed and only CurrentAppendMacroNumberDisplay is
                    // announced; for example 3 becomes "3" when NumberOfMacro is at least 3, while
                    // 0 becomes "###".
                    CurrentAppendMacroNumberDisplay = GetMacroNumAppend(currentAppendMacroNumber);
                    OnPropertyChanged("CurrentAppendMacroNumberDisplay");
                }
            }
        }

        /// <summary>
        /// This is set only by the CurrentAppendMacroNumber setter, so it stays null until that
        /// number first changes away from its default of 0.
        /// </summary>
        public string CurrentAppendMacroNumberDisplay { get; private set; }

        public RegisterItem MasterRegisterItem
        {
            get { return masterRegisterItem; }
            set
            {
                if (masterRegisterItem != value)
                {
                    masterRegisterItem = value;
                    OnPropertyChanged("MasterRegisterItem");
                }
            }
        }

        public bool IsAppend
        {
            get { return isAppend; }
            set
            {
                if (isAppend != value)
                {
                    isAppend = value;
                    OnPropertyChanged("IsAppend");
                }
            }
        }

        public bool IsEmemEnable
        {
            get { return isEmemEnable; }
            set
            {
                if (isEmemEnable != value)
                {
                    isEmemEnable = value;
                    OnPropertyChanged("IsEmemEnable");
                }
            }
        }

        public string RestartResume
        {
            get { return restartResume; }
            set
            {
                if (restartResume != value)
                {
                    restartResume = value;
                    OnPropertyChanged("RestartResume");
                }
            }
        }

        public string MacroNumAppend
        {
            get { return macroNumAppend; }
            set
            {
                if (macroNumAppend != value)
                {
                    macroNumAppend = value;
                    OnPropertyChanged("MacroNumAppend");
                }
            }
        }

        public string MacroNumEmem
        {
            get { return macroNumEmem; }
            set
            {
                if (macroNumEmem != value)
                {
                    macroNumEmem = value;
                    OnPropertyChanged("MacroNumEmem");
                }
            }
        }

        public bool IsRecord
        {
            get { return isRecord; }
            set
            {
                if (isRecord != value)
                {
                    isRecord = value;
                    OnPropertyChanged("IsRecord");
                }
            }
        }

        public bool IsResume
        {
            get { return isResume; }
            set
            {
                if (isResume != value)
                {
                    isResume = value;
                    OnPropertyChanged("IsResume");
                }
            }
        }

        #endregion

        #region Private Fields

        private int masterRegisterNumber;
        private int masterRegisterPopUpNumber;
        private int currentAppendMacroNumber;
        private RegisterItem masterRegisterItem;
        private bool isAppend;
        private bool isEmemEnable;
        private string restartResume;
        private string macroNumAppend;
        private string macroNumEmem;
        private bool isRecord;
        private bool isResume;

        #endregion Private Fields

        public MacroCatalog_ViewModel()
        {
            // Seeds index 0 with the disabled "None" entry; UpdateMacroItems starts writing at 1
            // and trims down to a Count of at least 1, so this entry is never replaced or removed
            // there.
            MacroItems = new ObservableCollection<RegisterItem>() {new RegisterItem(){RegisterNumber = 0, RegisterName = "None", RegisterPanelName = "None", RegisterComment = "None", IsEnabled = false}};
            KnobControls = new CustomControls.MMS_Knob_Control[5];    
        }

        #region Public Methods
        /// <summary>
        /// Numbering starts at 1 because index 0 holds the placeholder; the nth macro in the
        /// frame's list becomes MacroItems[n] with RegisterNumber n.
        /// </summary>
        public void UpdateMacroItems()
        {
            try
            {
                ListMacroName macroList = SystemResources.Frame.ListCollection.MacroNameList;

                int item = 1;
                // The loop and the trimming both run inside the list's DataLock, and the using
                // block releases the lock even when an exception escapes.
                using (macroList.DataLock.AcquireLock())
                {
                    foreach (var macroItem in macroList.ItemList)
                    {
                        var registerItem = new RegisterItem()
                        {
                            RegisterNumber = item,
                            RegisterName = macroItem.MacroName,
                            RegisterPanelName = macroItem.MacroPanelName,
                            RegisterComment = macroItem.MacroComment,
                            
                            IsEnabled = true
                        };

                        // Existing entries are replaced in place and new ones appended. Entries
                        // beyond the current list are removed after the loop. For example, 3
                        // macros with Count 1 gives Count 4, and a later list of 2 gives Count 3.
                        if (item < MacroItems.Count)
                        {
                            MacroItems[item] = registerItem;
                        }
                        else
                        {
                            MacroItems.Add(registerItem);
                        }

                        // When MacroNum equals this entry's 1-based number, MacroMgr.Instance
                        // takes its name, panel name and comment; MacroNum "2" matches the second
                        // macro in the list. A non-numeric MacroNum makes Convert.ToInt32 throw,
                        // and the catch below logs and rethrows that.
                        if (!string.IsNullOrEmpty(MacroMgr.Instance.MacroNum) && Convert.ToInt32(MacroMgr.Instance.MacroNum) == item)
                        {
                            MacroMgr.Instance.MacroName = macroItem.MacroName;
                            MacroMgr.Instance.PanelName = macroItem.MacroPanelName;
                            MacroMgr.Instance.MacroComment = macroItem.MacroComment;
                        }

                        item++;
                    }

                    // After the loop, item is one past the last filled index, so this removes
                    // entries left over from an earlier, longer list; with an empty macro list
                    // item stays 1 and only the placeholder remains.
                    while (MacroItems.Count > item)
                    {
                        MacroItems.RemoveAt(MacroItems.Count - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown unchanged, so the caller still sees
                // the original failure and its stack.
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Each property is applied only when its Property value is non-null, so a missing reading
        /// leaves the previously shown value in place.
        /// </summary>
        public void UpdateMacroCatalog()
        {
            var eMemEnable = (DeviceProperty)SystemResources.Frame.MacroManager.EMemEnable;
           
            if(eMemEnable.Property != null)
            {
                IsEmemEnable = (bool)eMemEnable.Property;
            }

            var mEMemNumber = (DeviceProperty)SystemResources.Frame.MacroManager.EMemNumber;
            if (mEMemNumber.Property != null)
            {
                MacroNumEmem = GetMacroNumEmem(Convert.ToInt32(mEMemNumber.Property));
            }

            var status = (DeviceProperty)SystemResources.Frame.MacroManager.Status;
            if(status.Property != null)
            {
                // GetIsRecord also sets IsAppend as a side effect, so IsAppend changes only when a
                // status value is present.
                IsRecord = GetIsRecord(Convert.ToInt32(status.Property));
            }

            var resumeStrt = (DeviceProperty)SystemResources.Frame.MacroManager.ResumeRestart;
            if(resumeStrt.Property != null)
            {
                // A value of 0 shows "Select", and any other value, such as 1, shows "Resume".
                if(Convert.ToInt32(resumeStrt.Property) == 0)
                {
                    RestartResume = "Select";
                }
                else
                {
                    RestartResume = "Resume";
                }
            }
        }

        /// <summary>
        /// Converts a zero-based EMem number into one-based display text: 0 gives "1" and 4 gives
        /// "5"; negative numbers and numbers above NumberOfMacro give "###".
        /// </summary>
        private string GetMacroNumEmem(int number)
        {
            if (number >= 0 && number <= SystemResources.Frame.ResourceModel.NumberOfMacro)
            {
                return (number + 1).ToString();
            }
            else
            {
                return "###";
            }
        }

        /// <summary>
        /// Append numbers are shown unchanged within 1..NumberOfMacro; with NumberOfMacro 10, 10
        /// gives "10" while 0 or 11 give "###".
        /// </summary>
        private string GetMacroNumAppend(int number)
        {
            if (number >= 1 && number <= SystemResources.Frame.ResourceModel.NumberOfMacro)
            {
                return number.ToString();
            }
            else
            {
                return "###";
            }

        }

        /// <summary>
        /// Status 2 returns true with IsAppend false, status 8 returns true with IsAppend true, and
        /// any other value returns false and clears IsAppend.
        /// </summary>
        private bool GetIsRecord(int status)
        {
            if (status == 2)
            {
                IsAppend = false;
                return true;
            }
            else if (status == 8)
            {
                IsAppend = true;
                return true;
            }

            IsAppend = false;
            return false;
           
        }
        #endregion
    }
}
