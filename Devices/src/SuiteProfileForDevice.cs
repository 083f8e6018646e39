using SharedEnums;
using Devices.CplParameters;

namespace Devices
{
    /// <summary>
    /// This class implements System Properties for the following
    /// tabs in System Settings dialog.  The status of 
    /// these properties is held by the system settings manager.
    /// 
    /// (1) Multiview
    /// (2) Safe Screen
    /// (3) Masks
    /// (4) Isolated Preview
    /// (5) Master Control
    /// 
    /// The general assumption here is that each device shows a profile
    /// of what is installed in CPL and what is user settable.
    /// </summary>
    public class SuiteProfileForDevice : DeviceBase
    {
        #region Construction

        /// <summary>
        /// Create a device object with all settings properties e.g. Multiview etc.
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="DID"></param>
        public SuiteProfileForDevice(string Name, E_DID DID) : base(Name, DID)
        {
        }
        #endregion Construction

        #region Public Properties - Multiview

        /// <summary>
        /// Read Only. Determines whether a user can enable / disable Safe Title.
        /// </summary>
        public IProperty SafeTitleOn
        {
            get
            {
                return State[E_PID.kSafeTitleOn];
            }
        }

        /// <summary>
        /// Read Only. Determines whether a user can enable / disable Preview Crosspoint button color. 
        /// This chooses between the two colors in Colors tab under Settings dialog.
        /// </summary>
        public IProperty PreviewCSelect
        {
            get
            {
                return State[E_PID.kPreviewCselect];
            }
        }

        /// <summary>
        /// Read-only. Determines whether preview multiview is enabled for this device.
        /// </summary>
        public IProperty MultiPvwMode
        {
            get
            {
                return State[E_PID.kMultiPvwMode];
            }
        }

        /// <summary>
        /// Read-only. Determines whether multiview is enabled for this device.
        /// </summary>
        public IProperty MultiViewerMode
        {
            get
            {
                return State[E_PID.kMultiViewerMode];
            }
        }

        /// <summary>
        /// Read-only. Determines whether multiview tallies are enabled for this device.
        /// </summary>
        public IProperty MultiViewerTallyEnable
        {
            get
            {
                return State[E_PID.kMultiViewerTallyEn];
            }
        }

        /// <summary>
        /// Read-only. Determines whether multiview can display external tallies for this device.
        /// </summary>
        public IProperty MultiViewerExternalTallyEnable
        {
            get
            {
                // The property name says external tallies, but it reads the user-lines entry.
                return State[E_PID.kMultiViewerUsrLinesOn];
            }
        }

        /// <summary>
        /// Read-only. Determines whether multiview source id names can be shown for this device.
        /// </summary>
        public IProperty MultiViewerIDEnable
        {
            get
            {
                return State[E_PID.kMultiViewerIDEn];
            }
        }

        /// <summary>
        /// Read-only. Number of multiviewer devices installed on this device.
        /// </summary>
        public IProperty MultiviewerCount
        {
            get
            {
                return State[E_PID.kMultiviewerCount];
            }
        }

        /// <summary>
        /// Read-only. Determines availability of multiviewers on this device.
        /// </summary>
        public IProperty MultiviewersAvailable
        {
            get
            {
                return State[E_PID.kMultiviewerAvailable];
            }
        }

        /// <summary>
        /// Read-only. Determines whether multiview option is enabled.
        /// </summary>
        public IProperty MultiViewerOptionAvailable
        {
            get
            {
                return State[E_PID.kMultiViewerOptAvailable];
            }
        }

        #endregion Public Properties - Multiview

        #region Public Properties - Safe

        /// <summary>
        /// Read-only. Determines whether Safe Area is on or off in the Safe tab for this device.
        /// </summary>
        public IProperty SafeActionOn
        {
            get
            {
                return State[E_PID.kSafeActionOn];
            }
        }

        /// <summary>
        /// Read-only. Determines whether Safe Grid is on or off in the Safe tab for this device.
        /// </summary>
        public IProperty SafeCenterOn
        {
            get
            {
                return State[E_PID.kSafeCenterOn];
            }
        }

        /// <summary>
        /// Read-only. Determines whether Safe Screen Unit Grid is on or off in the Safe tab for this device.
        /// </summary>
        public IProperty SafeScreenUnitGridOn
        {
            get
            {
                return State[E_PID.kSafeScreenUnitGridOn];
            }
        }

        /// <summary>
        /// Read-only. Determines whether Safe 4x3 Title is on or off in the Safe tab for this device.
        /// </summary>
        public IProperty Safe43TitleOn
        {
            get
            {
                return State[E_PID.kSafe43TitleOn];
            }
        }

        /// <summary>
        /// Read-only. Determine whether Safe 4x3 Area is on or off in the Safe tab for this device.
        /// </summary>
        public IProperty Safe43ActionOn
        {
            get
            {
                return State[E_PID.kSafe43ActionOn];
            }
        }

        /// <summary>
        /// Read-only. Determine whether Safe User Lines is on or off in the Safe tab for this device.
        /// </summary>
        public IProperty SafeUserLinesOn
        {
            get
            {
                return State[E_PID.kSafeUserLinesOn];
            }
        }

        #endregion Public Properties - Safe

        #region Public Properties - Preview

        /// <summary>
        /// Read-only. Determines whether a user can enable / disable M/E preview.
        /// </summary>
        public IProperty MePreviewMode
        {
            get
            {
                return State[E_PID.kMePreviewMode];
            }
        }

        #endregion Public Properties - Preview

        #region Public Properties - Masks

        /// <summary>
        /// Read-only. Determines whether a user can enable / disable mask inhibit.
        /// </summary>
        public IProperty MaskInhibit
        {
            get
            {
                return State[E_PID.kMaskInhibit];
            }
        }

        /// <summary>
        /// Read-only. Determines whether a user can enable / disable mask force.
        /// </summary>
        public IProperty MaskForce
        {
            get
            {
                return State[E_PID.kMaskForce];
            }
        }

        /// <summary>
        /// Read-only. Determines whether a user can enable / disable dim all keys option.
        /// </summary>
        public IProperty MaskDimAllKeysOn
        {
            get
            {
                return State[E_PID.kDimAllKeysOn];
            }
        }

        #endregion Public Properties - Masks

        #region Public Properties - Isolated Preview

        /// <summary>
        /// Read-only. Determines whether isolated hold to preview is on or off in the Isolated Preview tab for this device.
        /// </summary>
        public IProperty IsolatedHoldToPvwOn
        {
            get
            {
                // The property ID spells preview as "Pview", which differs from the property name.
                return State[E_PID.kIsolatedHoldToPviewOn];
            }
        }
        #endregion Public Properties - Isolated Preview

        #region Public Properties - Master Control

        /// <summary>
        /// Read-only. Determines whether Safe Title Area left locations are discrete on or off in the Master Control tab for this device.
        /// </summary>
        public IProperty SafeAreaLeft
        {
            get
            {
                return State[E_PID.kSafeAreaLeft];
            }
        }

        /// <summary>
        /// Read-only. Determines whether Safe Area right locations are discrete on or off in the Master Control tab for this device.
        /// </summary>
        public IProperty SafeAreaRight
        {
            get
            {
                return State[E_PID.kSafeAreaRight];
            }
        }

        /// <summary>
        /// Read-only. Determines whether Safe Area top locations are discrete on or off in the Master Control tab for this device.
        /// </summary>
        public IProperty SafeAreaTop
        {
            get
            {
                return State[E_PID.kSafeAreaTop];
            }
        }

        /// <summary>
        /// Read-only. Determines whether Safe Area bottom locations are discrete on or off in the Master Control tab for this device.
        /// </summary>
        public IProperty SafeAreaBottom
        {
            get
            {
                return State[E_PID.kSafeAreaBottom];
            }
        }

        /// <summary>
        /// Read-only. Determines whether user can change horizontal user line.
        /// </summary>
        public IProperty SafeUserLineHorizontal
        {
            get
            {
                return State[E_PID.kSafeUserLineHorizontal];
            }
        }

        /// <summary>
        /// Read-only. Determines whether user can change vertical user line.
        /// </summary>
        public IProperty SafeUserLineVertical
        {
            get
            {
                return State[E_PID.kSafeUserLineVertical];
            }
        }
        #endregion Public Properties - Master Control

        #region Public Properties - Menus

        /// <summary>
        /// Read-only. Represents the available E-Mem levels for this device.
        /// </summary>
        public IProperty EMemLevel
        {
            get
            {
                // These describe what is installed on the device and what the user can change, and
                // the device supplies the values.
                return State[E_PID.kEmemLevel];
            }
        }

        /// <summary>
        /// Read-only. User defined device name.
        /// </summary>
        public IProperty DeviceName
        {
            get
            {
                return State[E_PID.kDeviceName_gen];
            }
        }
        #endregion Public Properties - Menus
        #region Public Functions

        /// <summary>
        /// This method resets the safe area left, right, top and bottom
        /// positions to 0.
        /// </summary>
        public void SafeTitleSetToDefault()
        {
            // Each edge is sent as its own direct set, so the device gets four separate writes and
            // may show in-between states.
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.kSafeAreaLeft, DID, E_Cpl2SetType.kSet1direct, 0f);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.kSafeAreaRight, DID, E_Cpl2SetType.kSet1direct, 0f);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.kSafeAreaTop, DID, E_Cpl2SetType.kSet1direct, 0f);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.kSafeAreaBottom, DID, E_Cpl2SetType.kSet1direct, 0f);
        }

        /// <summary>
        /// This method resets user lines to center.  Position is set to 0 for both
        /// Horizontal and Vertical.  The user can subsequently change these values
        /// via the control surface after performing the reset.
        /// </summary>
        public void CrosshairSetToDefault()
        {
            // Zero sets both crosshair lines to the centre position.
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.kSafeUserLineHorizontal, DID, E_Cpl2SetType.kSet1direct, 0f);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.kSafeUserLineVertical, DID, E_Cpl2SetType.kSet1direct, 0f);
        }
        #endregion Public Functions
    }
}
