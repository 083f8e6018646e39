/*
 * Presents one camera source entry for binding. AssignFrom copies ID, head type, name, connection
 * state and suite ID from a list item, and each setter raises a notification only when the value
 * differs. The suite flags combine AssignedSuite with CurrentSuite and are re-raised from both
 * suite-change hooks, so bindings follow either side changing. The selection properties are plain
 * notifying fields for the ISelectable contract.
 */
using System;
using SharedEnums;
using Devices;
using UIShared.ViewModel;
using MMS_Master.CustomControls;
using UIShared.Utility;
using MMS_Master.Localization;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class CameraResourceViewModel : ResourceViewModel, ISelectable
    {
        public string CcuName
        {
            // The localized label comes first, then the ID padded to two digits; ID 7 gives the
            // label followed by " 07", and IDs of 100 or more print all their digits.
            get { return string.Format("{1} {0:00}", CameraID, LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/EngSetup/Acquire/CCU")); }
        }

        public string DisplayIndex
        {
            get { return String.Format("{0:00}", CameraID); }
        }

        #region CameraID
        private int cameraID;
        public int CameraID
        {
            get { return cameraID; }
            // Also notifies CcuName and DisplayIndex, because both are computed from the ID.
            private set
            {
                if (cameraID != value)
                {
                    cameraID = value;
                    OnPropertyChanged("CcuName");
                    OnPropertyChanged("DisplayIndex");
                }
            }
        }
        #endregion

        #region CameraType
        private string cameraType;
        public string CameraType
        {
            get { return cameraType; }
            private set
            {
                if (cameraType != value)
                {
                    cameraType = value;
                    OnPropertyChanged("CameraType");
                }
            }
        }
        #endregion

        #region ChannelName
        private string channelName;
        public string ChannelName
        {
            get { return channelName; }
            private set
            {
                if (channelName != value)
                {
                    channelName = value;
                    OnPropertyChanged("ChannelName");
                }
            }
        }
        #endregion

        #region IsConnected
        private bool isConnected;
        public bool IsConnected
        {
            get { return isConnected; }
            private set
            {
                if (isConnected != value)
                {
                    isConnected = value;
                    OnPropertyChanged("IsConnected");
                }
            }
        }
        #endregion

        public string SuiteName
        {
            get
            {
                // Returns fixed English text for each numbered suite and for SUITE_NA; any other
                // value, including SUITE_OFF, falls through to "No Suite".
                switch (AssignedSuite)
                {
                    case SuiteIDType.SUITE_ONE:
                        return "Suite 1";
                    case SuiteIDType.SUITE_TWO:
                        return "Suite 2";
                    case SuiteIDType.SUITE_THREE:
                        return "Suite 3";
                    case SuiteIDType.SUITE_FOUR:
                        return "Suite 4";
                    case SuiteIDType.SUITE_NA:
                        return "N/A";
                };
                return "No Suite";
            }
        }

        /// <summary>
        /// The flags split cameras three ways: assigned to the current suite (acquired here,
        /// acquirable), SUITE_OFF (not acquired, acquirable) or any other suite (in another suite,
        /// not acquirable).
        /// </summary>
        public bool IsAcquiredInCurrentSuite
        {
            get { return AssignedSuite == CurrentSuite; }
        }

        public bool IsAcquiredInNextSuite
        {
            get { return AssignedSuite != CurrentSuite && AssignedSuite != SuiteIDType.SUITE_OFF; }
        }

        public bool IsAcquirable
        {
            get { return IsAcquiredInCurrentSuite || AssignedSuite == SuiteIDType.SUITE_OFF; }
        }

        public bool IsNotAcquired
        {
            get { return AssignedSuite == SuiteIDType.SUITE_OFF; }
        }

        public void AssignFrom(ListCameraSource.CamSrcItem item)
        {
            CameraID = item.CameraID;
            CameraType = item.HeadType;
            ChannelName = item.CamName;
            // Converted with Convert.ToBoolean rather than assigned directly.
            IsConnected = Convert.ToBoolean(item.IsConnected);
            // The raw suite number is cast to the enum unchecked; a value matching no named member
            // gives "No Suite" and is not acquirable.
            AssignedSuite = (SuiteIDType)item.SuiteID;
        }

        protected override void OnCurrentSuiteChanged()
        {
            OnPropertyChanged("IsAcquiredInCurrentSuite");
            OnPropertyChanged("IsAcquiredInNextSuite");
            OnPropertyChanged("IsNotAcquired");
            OnPropertyChanged("IsAcquirable");
        }

        /// <summary>
        /// Notifies the same flags as OnCurrentSuiteChanged, plus SuiteName, which depends only on
        /// the assigned suite.
        /// </summary>
        protected override void OnAssignedSuiteChanged()
        {
            OnPropertyChanged("IsAcquiredInCurrentSuite");
            OnPropertyChanged("IsAcquiredInNextSuite");
            OnPropertyChanged("IsNotAcquired");
            OnPropertyChanged("IsAcquirable");
            OnPropertyChanged("SuiteName");
        }

        #region ISelectable interface

        #region IsFirstSelectedItem
        private bool isFirstSelectedItem;
        /// <summary>
        /// Public setters let the selection collection mark items; each raises a notification only
        /// on a real change.
        /// </summary>
        public bool IsFirstSelectedItem
        {
            get { return isFirstSelectedItem; }
            set
            {
                if (isFirstSelectedItem != value)
                {
                    isFirstSelectedItem = value;
                    OnPropertyChanged("IsFirstSelectedItem");
                }
            }
        }
        #endregion

        #region IsSelected
        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
        #endregion

        #region IsTogglePending
        private bool isTogglePending;

        public bool IsTogglePending
        {
            get { return isTogglePending; }
            set
            {
                if (isTogglePending != value)
                {
                    isTogglePending = value;
                    OnPropertyChanged("IsTogglePending");
                }
            }
        }
        #endregion

        #endregion ISelectable interface
    }
}
