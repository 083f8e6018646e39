/*
 * Builds one row model per PBus for the enables page and refreshes each row's checked, enabled and
 * description values from the frame's shared SystemResources properties. The page's
 * property-change handlers queue one of three UIUpdateMessage types made by the factory. Each
 * message's UpdateUI calls the matching Update...Prop method on the view model, which loops over
 * every row so the row re-reads its own source properties. Row setters raise notifications only
 * when a value really differs. A row's SetValue writes back to its profile, so the checked state
 * returns through that same notification and queue path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SharedEnums;
using UIShared.UIUpdate;
using UIShared.ViewModel;

namespace MMS_Master.Pages.DevicePages
{
    #region Classes

    #region ViewModel

    /// <summary>
    /// Holds the row list and the cached theme flag; a static instance is kept alongside public
    /// construction.
    /// </summary>
    public class PbusEnablesViewModel : PageModelBase
    {
        private static readonly object syncLock = new object();
        /// <summary>
        /// Overwritten by every constructor call, so Instance returns the most recently constructed
        /// view model.
        /// </summary>
        private static PbusEnablesViewModel _instance;
        private bool isDarkTheme;

        /// <summary>
        /// Rows run from 0 to NumberOfPBus-1, and each row's Index equals its list position.
        /// </summary>
        public List<PBusEnableModel> PbusEnablesModelList { get; private set; }

        public PbusEnablesViewModel()
        {
            // Set before Init, so a caller that constructs a view model and then reads Instance
            // gets this same object, as the page constructor does.
            _instance = this;
            Init();
        }

        public static PbusEnablesViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    // A new view model is created here only when none has been constructed yet.
                    return _instance ?? (_instance = new PbusEnablesViewModel());
                }
            }
        }

        private void Init()
        {
            // Cached so UpdateTheme can tell whether the window theme has changed since the rows
            // were last set.
            isDarkTheme = MMS_Window_Model.GetInstance().IsDarkTheme;

            PbusEnablesModelList = new List<PBusEnableModel>();
            // The count is read from the frame's resource model at construction. Rows keep default
            // checked, enabled and description values until the first Update...Prop call.
            for (int r = 0; r < SystemResources.Frame.ResourceModel.NumberOfPBus; r++)
            {
                var pbusEnableModel = new PBusEnableModel(r, this);
                pbusEnableModel.IsDarkTheme = isDarkTheme;
                PbusEnablesModelList.Add(pbusEnableModel);
            }
        }

        public void UpdateTheme()
        {
            // Returns without work when the window theme matches the cached flag, so repeated
            // Resubscribe calls push no notifications.
            if (!isDarkTheme.Equals(MMS_Window_Model.GetInstance().IsDarkTheme))
            {
                isDarkTheme = MMS_Window_Model.GetInstance().IsDarkTheme;

                // Indexes the list by the current PBus count, which assumes it still equals the
                // number of rows built in Init.
                for (int r = 0; r < SystemResources.Frame.ResourceModel.NumberOfPBus; r++)
                    PbusEnablesModelList[r].IsDarkTheme = isDarkTheme;
            }
        }

        /// <summary>
        /// Runs from the queued checked message; each row re-reads its profile's Enable value.
        /// </summary>
        public void UpdatePBusIsCheckedProp()
        {
            foreach (var pbusModel in PbusEnablesModelList)
            {
                pbusModel.UpdateIsCheckedProperty();
            }
        }

        /// <summary>
        /// Runs from the queued enabled message; each row recomputes IsEnable from device state and
        /// serial port.
        /// </summary>
        public void UpdatePBusEnabledProp()
        {
            foreach (var pbusModel in PbusEnablesModelList)
            {
                pbusModel.UpdateIsEnabledProperty();
            }
        }

        /// <summary>
        /// Runs from the queued description message; each row rebuilds its caption and device name
        /// text.
        /// </summary>
        public void UpdatePBusDescriptionProp()
        {
            foreach (var pbusModel in PbusEnablesModelList)
            {
                pbusModel.UpdateDescriptionProperty();
            }
        }
    }

    #endregion

    #region Model

    /// <summary>
    /// Row for one PBus. Index selects the entries in PBus2DeviceProfiles, PBus2Devices,
    /// PBus2DeviceConfigs and EmemPrefs.PBus that feed it.
    /// </summary>
    public class PBusEnableModel : ModelBase
    {
        private PbusEnablesViewModel parent;
        private bool isEnable;
        private bool isChecked;
        private bool isDarkTheme = false;
        private string description;

        public int Index { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Like the other setters, this raises PropertyChanged only on an actual change, so
        /// re-reading an unchanged source value causes no UI work.
        /// </summary>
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

        public bool IsDarkTheme
        {
            get { return isDarkTheme; }
            set
            {
                if (isDarkTheme != value)
                {
                    isDarkTheme = value;
                    OnPropertyChanged("IsDarkTheme");
                }
            }
        }

        public bool IsEnable
        {
            get { return isEnable; }
            set
            {
                if (isEnable != value)
                {
                    isEnable = value;
                    OnPropertyChanged("IsEnable");
                }
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public PBusEnableModel(int index, PbusEnablesViewModel parent)
        {
            Index = index;
            this.parent = parent;
            // The label is the localized PBus text with the one-based number on a second line;
            // index 0 gives the text, a line break, then 1.
            Name = string.Format("{0}\r\n{1}", Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/PBus").InnerText, (index+1));
        }

        public void UpdateIsCheckedProperty()
        {
            var pBus2Property = SystemResources.Frame.PBus2DeviceProfiles[Index].Enable;
            // A null source value leaves IsChecked as it was rather than forcing false.
            if (pBus2Property.Property != null)
            {
                IsChecked = Convert.ToBoolean(pBus2Property.Property);
            }
        }

        public void UpdateIsEnabledProperty()
        {
            var isEnableProperty = SystemResources.Frame.PBus2Devices[Index].IsEnabled;
            var serialPortProperty = SystemResources.Frame.PBus2DeviceConfigs[Index].SerialPortNum;

            // Both values must be present; if either is null, the previous IsEnable stays.
            if (isEnableProperty.Property != null && serialPortProperty.Property != null)
            {
                var isOn = Convert.ToBoolean(isEnableProperty.Property);
                var SerialPortNum = Convert.ToInt32(serialPortProperty.Property);

                // Enabled only when the device is on and its serial port number exceeds 1. On with
                // port 2 gives true; on with port 1, or off with any port, gives false.
                IsEnable = isOn && (SerialPortNum > 1);
            }
        }

        public void UpdateDescriptionProperty()
        {
            // Stays empty when no device id is set, and GetDescText then shows --- in its place.
            string PBus2DeviceInfo = string.Empty;

            var PBus2ConfigInfoDIDProperty = SystemResources.Frame.PBus2Devices[Index].PBus2ConfigInfoDID;
            if (PBus2ConfigInfoDIDProperty.Property != null)
            {
                var devNum = Convert.ToInt32(PBus2ConfigInfoDIDProperty.Property);

                // Device id 0 means no configured device, so no name lookup happens.
                if (devNum != 0)
                {
                    // The helper's result is used one-based: a returned 3 reads the name from
                    // PBus2DeviceConfigs[2].
                    int pbusIndex = PageHelper.GetPbusIndexFromPbusDeviceConfig(devNum);
                    var name = SystemResources.Frame.PBus2DeviceConfigs[pbusIndex - 1].DeviceName;
                    if (name.Property != null)
                        PBus2DeviceInfo = name.Property as string;
                }
            }

            var emPBusPref = SystemResources.Frame.EmemPrefs.PBus[Index].EMemLevel;
            // Description changes only when the EMem level is present; otherwise the old text
            // remains.
            if (emPBusPref.Property != null)
            {
                Description = GetDescText(Convert.ToInt32(emPBusPref.Property), PBus2DeviceInfo);
            }
        }

        /// <summary>
        /// Turns an EMem level number into a two-line caption: the level caption, a line break,
        /// then the device name or ---. The branch is chosen by substrings of the enum member name.
        /// A number with no defined member formats as its digits, matches no branch and gives an
        /// empty caption.
        /// </summary>
        private string GetDescText(int state, string deviceName)
        {
            string sCaption = "";
            string deviceText = "";

            if (!string.IsNullOrEmpty(deviceName))
                deviceText = deviceName;
            else
                deviceText = "---";

            var memLevel = (eEMemLevels)Enum.ToObject(typeof(eEMemLevels), state);

            string steering = memLevel.ToString();
            string SourcePath = "";

            // ME levels remove the prefix and map the remaining level to localized text. The Sec
            // and Pri variants differ only in which suffix is stripped and which text is appended.
            if (memLevel.ToString().Contains("kEMemME"))
            {
                steering = memLevel.ToString().Replace("kEMemME", "");

                if (memLevel.ToString().Contains("Sec"))
                {
                    // The Sec text is required; if its node is missing, sCaption stays empty.
                    SourcePath = "//MMS_Master/UserSetups/SuitePrefs/Sec";
                    if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null))
                    {
                        string SecText = (Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath).InnerText);

                        SourcePath = "//MMS_Master/UserSetups/SuitePrefs/ME";
                        if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null))
                        {
                            // After stripping, a remaining 4 becomes PGM plus the Sec text. A 5
                            // becomes the ME text, 4, then the Sec text. Any other value n becomes
                            // the ME text, n, then the Sec text.
                            steering = steering.Replace("SecLevel", "");

                            if (steering == "4")
                            {
                                steering = ("PGM");
                                sCaption = (steering + " " + SecText);
                            }
                            else if (steering == "5")
                            {
                                steering = ("4");
                                sCaption = string.Format("{0} {1} {2}", Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath).InnerText, steering, SecText);
                            }
                        }

                        // Handles the remaining digits. After the 5 case, steering is already 4,
                        // so this writes the same caption again.
                        if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null) && (steering != "PGM" && steering != "5"))
                        {
                            if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null))
                            {
                                sCaption = string.Format("{0} {1} {2}", Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath).InnerText, steering, SecText);
                            }
                        }
                    }
                }
                else
                {

                    SourcePath = "//MMS_Master/UserSetups/SuitePrefs/Pri";
                    if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null))
                    {
                        string PriText = (Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath).InnerText);

                        SourcePath = "//MMS_Master/UserSetups/SuitePrefs/ME";
                        if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null))
                        {
                            // Pri names have Level stripped rather than SecLevel; the same mapping
                            // of 4, 5 and other digits then applies with the Pri text.
                            steering = steering.Replace("Level", "");

                            if (steering == "4")
                            {
                                steering = ("PGM");
                                sCaption = (steering + " " + PriText);
                            }
                            else if (steering == "5")
                            {
                                steering = ("4");
                                sCaption = string.Format("{0} {1} {2}", Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath).InnerText, steering, PriText);
                            }
                        }

                        if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null) && (steering != "PGM" && steering != "5"))
                        {
                            if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null))
                            {
                                sCaption = string.Format("{0} {1} {2}", Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath).InnerText, steering, PriText);
                            }
                        }
                    }

                }

                // If the ME node is missing, control falls to the final return, which builds the
                // same two-line string.
                if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null))
                {
                    return string.Format("{0}\r\n{1}", sCaption, deviceText);
                }
            }
            else if (memLevel.ToString().Contains("kEMemMisc"))
            {
                // The enum's numeric value is also the index into EMemLevels, whose MemLevelName
                // supplies the caption.
                int emMiscIdx = (int)memLevel;

                string emMiscName = Convert.ToString(SystemResources.Frame.EMemLevels[emMiscIdx].MemLevelName.Property);
                sCaption = emMiscName;
            }
            else if (memLevel.ToString().Contains("kEMemEDPM"))
            {
                // Sec names use the eDPMSec text; all others use the eDPMPri text.
                if (memLevel.ToString().Contains("Sec"))
                {
                    SourcePath = "//MMS_Master/UserSetups/SuitePrefs/eDPMSec";
                }
                else
                {
                    SourcePath = "//MMS_Master/UserSetups/SuitePrefs/eDPMPri";
                }
                if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null))
                {
                    sCaption = (Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath).InnerText);
                }
            }
            else if (memLevel.ToString().Contains("kEMemLevelUnassignable"))
            {
                SourcePath = "//MMS_Master/UserSetups/SuitePrefs/UnAssign";
                if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null))
                {
                    sCaption = (Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath).InnerText);
                }
            }
            else if (memLevel.ToString().Contains("kEMemLevelNone") ||
                     memLevel.ToString().Contains("kEMemLevelCount"))
            {
                // The None and Count levels both show the Definable text.
                SourcePath = "//MMS_Master/UserSetups/SuitePrefs/Definable";
                if ((Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath) != null))
                {
                    sCaption = (Localization.LocalizationMgr.Instance.SelectSingleNode(SourcePath).InnerText);
                }
            }

            // Reached for every non-ME case, and for ME when the last looked-up node is missing.
            return string.Format("{0}\r\n{1}", sCaption, deviceText);
        }

        public void SetValue()
        {
            // Writes the inverse of the current check to the profile. IsChecked itself changes
            // only after the Enable notification queues a checked refresh and
            // UpdateIsCheckedProperty reads the new value back.
            SystemResources.Frame.PBus2DeviceProfiles[Index].Enable.Property = (!IsChecked);
        }
    }

    #endregion

    #endregion

    public class PBUSEnableUIUpdateMessageFactory
    {
        /// <summary>
        /// Each Create method binds a new message to the page. The message's UpdateUI later reaches
        /// the view model through the page's ViewModel property.
        /// </summary>
        public UIUpdateMessage CreatePBusEnableUIMessage(Devices_PBUS_Enables control)
        {
            var message = new UpdatePBusEnabledMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreatePBusIsCheckedUIMessage(Devices_PBUS_Enables control)
        {
            var message = new UpdatePBusIsCheckedMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreatePBusDescriptionMessage(Devices_PBUS_Enables control)
        {
            var message = new UpdatePBusDescriptionMessage();
            message.TargetControl = control;
            return message;
        }
    }

    #region UI Updater Messages

    /// <summary>
    /// Refreshes IsEnable on every row when the queue processes it.
    /// </summary>
    public class UpdatePBusEnabledMessage : UIUpdateMessage<Devices_PBUS_Enables>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdatePBusEnabledProp();
        }
    }

    /// <summary>
    /// Refreshes IsChecked on every row when the queue processes it.
    /// </summary>
    public class UpdatePBusIsCheckedMessage : UIUpdateMessage<Devices_PBUS_Enables>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdatePBusIsCheckedProp();
        }
    }

    /// <summary>
    /// Refreshes Description on every row when the queue processes it.
    /// </summary>
    public class UpdatePBusDescriptionMessage : UIUpdateMessage<Devices_PBUS_Enables>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdatePBusDescriptionProp();
        }
    }

    #endregion
}
