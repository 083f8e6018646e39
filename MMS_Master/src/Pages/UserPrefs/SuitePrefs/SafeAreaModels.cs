/*
 * Bindable state for the safe area page: one MEModel per ME row and one SafeAreaModel per
 * partition, both owned by UserSetups_SPSafeArea_ViewModel, plus a float comparison helper. Every
 * setter compares the new value with the stored one through object.Equals and calls
 * OnPropertyChanged only when they differ, so assigning the same value again raises nothing. The
 * index and parent given to a constructor are fixed after construction. Each margin is held twice,
 * as a string and as a float, and this code sets the two independently.
 */
using System.Windows;
using UIShared.ViewModel;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// One ME row of the safe area page (the last row is the switched preview): the safe area
    /// chosen for each partition and the ME's multi-preview mode. A new row starts on the action
    /// safe area.
    /// </summary>
    public class MEModel : ModelBase
    {
        /// <summary>
        /// The page sets the view model's SelectedME to this MEIndex on a row click. Its
        /// GetPartition maps any SelectedME at or past the switcher's ME count to the switched
        /// preview, so that row's index is at least that count.
        /// </summary>
        public MEModel(int index, UserSetups_SPSafeArea_ViewModel parent)
        {
            MEIndex = index;
            Parent = parent;
        }

        public int MEIndex { get; private set; }
        public UserSetups_SPSafeArea_ViewModel Parent { get; private set; }

        private E_SelectedSafeArea selectedSafeAreaPri = E_SelectedSafeArea.Action;
        public E_SelectedSafeArea SelectedSafeAreaPri
        {
            get { return selectedSafeAreaPri; }
            // The page's safe area click writes here when the clicked SafeAreaModel has Index 0,
            // and writes SelectedSafeAreaSec for any other index, always on the row at SelectedME.
            set { if (!Equals(selectedSafeAreaPri, value)) { selectedSafeAreaPri = value; OnPropertyChanged("SelectedSafeAreaPri"); } }
        }

        private E_SelectedSafeArea selectedSafeAreaSec = E_SelectedSafeArea.Action;
        public E_SelectedSafeArea SelectedSafeAreaSec
        {
            get { return selectedSafeAreaSec; }
            set { if (!Equals(selectedSafeAreaSec, value)) { selectedSafeAreaSec = value; OnPropertyChanged("SelectedSafeAreaSec"); } }
        }

        /// <summary>
        /// Holds default(E_MultiPvwMode), the enum's value 0, until it is set.
        /// </summary>
        private E_MultiPvwMode multiPvwMode;
        public E_MultiPvwMode MultiPvwMode
        {
            get { return multiPvwMode; }
            set { if (!Equals(multiPvwMode, value)) { multiPvwMode = value; OnPropertyChanged("MultiPvwMode"); } }
        }

        /// <summary>
        /// False until set. The page queues the view model's UpdateMultiPvw when the system's
        /// multi-preview option changes or when any primary partition's MultiPvwMode changes.
        /// </summary>
        private bool multiPvwOptionAvailable;
        public bool MultiPvwOptionAvailable
        {
            get { return multiPvwOptionAvailable; }
            set { if (!Equals(multiPvwOptionAvailable, value)) { multiPvwOptionAvailable = value; OnPropertyChanged("MultiPvwOptionAvailable"); } }
        }
    }

    /// <summary>
    /// The values shown for one partition (0 primary, 1 secondary) of the selected ME: the safe
    /// area and crosshair settings and which of their parameter groups is picked.
    /// </summary>
    public class SafeAreaModel : ModelBase
    {
        /// <summary>
        /// The page treats Index 0 as the primary partition and any other Index as the secondary,
        /// both when picking the device and when picking the parameter group.
        /// </summary>
        public SafeAreaModel(int index, UserSetups_SPSafeArea_ViewModel parent)
        {
            Index = index;
            Parent = parent;
        }

        public int Index { get; private set; }
        public UserSetups_SPSafeArea_ViewModel Parent { get; private set; }

        private E_SelectedSafeArea type = E_SelectedSafeArea.Action;
        public E_SelectedSafeArea Type
        {
            get { return type; }
            set { if (!Equals(type, value)) { type = value; OnPropertyChanged("Type"); } }
        }

        /// <summary>
        /// Starts true. The page refreshes it when it loads, on Resubscribe and whenever the system
        /// video aspect changes.
        /// </summary>
        private bool isEBUTitleEnabled = true;
        public bool IsEBUTitleEnabled
        {
            get { return isEBUTitleEnabled; }
            set { if (!Equals(isEBUTitleEnabled, value)) { isEBUTitleEnabled = value; OnPropertyChanged("IsEBUTitleEnabled"); } }
        }

        private bool safeAreaParamChecked;
        public bool SafeAreaParamChecked
        {
            get { return safeAreaParamChecked; }
            set { if (!Equals(safeAreaParamChecked, value)) { safeAreaParamChecked = value; OnPropertyChanged("SafeAreaParamChecked"); } }
        }

        private bool crosshairParamChecked;
        public bool CrosshairParamChecked
        {
            get { return crosshairParamChecked; }
            set { if (!Equals(crosshairParamChecked, value)) { crosshairParamChecked = value; OnPropertyChanged("CrosshairParamChecked"); } }
        }

        /// <summary>
        /// The string margins start null and have no initial value, unlike IsVisible.
        /// </summary>
        private string safeAreaTop;
        public string SafeAreaTop
        {
            get { return safeAreaTop; }
            set { if (!Equals(safeAreaTop, value)) { safeAreaTop = value; OnPropertyChanged("SafeAreaTop"); } }
        }

        private string safeAreaBottom;
        public string SafeAreaBottom
        {
            get { return safeAreaBottom; }
            set { if (!Equals(safeAreaBottom, value)) { safeAreaBottom = value; OnPropertyChanged("SafeAreaBottom"); } }
        }

        private string safeAreaLeft;
        public string SafeAreaLeft
        {
            get { return safeAreaLeft; }
            set { if (!Equals(safeAreaLeft, value)) { safeAreaLeft = value; OnPropertyChanged("SafeAreaLeft"); } }
        }

        private string safeAreaRight;
        public string SafeAreaRight
        {
            get { return safeAreaRight; }
            set { if (!Equals(safeAreaRight, value)) { safeAreaRight = value; OnPropertyChanged("SafeAreaRight"); } }
        }

        /// <summary>
        /// Compared with exact float equality, so 3.72 replaced by 3.7199998 still raises a change;
        /// AlmostEquals below is a separate helper. A NaN assigned twice raises only once, because
        /// float.Equals treats NaN as equal to NaN.
        /// </summary>
        private float safeAreaTopValue;
        public float SafeAreaTopValue
        {
            get { return safeAreaTopValue; }
            set { if (!Equals(safeAreaTopValue, value)) { safeAreaTopValue = value; OnPropertyChanged("SafeAreaTopValue"); } }
        }

        private float safeAreaBottomValue;
        public float SafeAreaBottomValue
        {
            get { return safeAreaBottomValue; }
            set { if (!Equals(safeAreaBottomValue, value)) { safeAreaBottomValue = value; OnPropertyChanged("SafeAreaBottomValue"); } }
        }

        private float safeAreaLeftValue;
        public float SafeAreaLeftValue
        {
            get { return safeAreaLeftValue; }
            set { if (!Equals(safeAreaLeftValue, value)) { safeAreaLeftValue = value; OnPropertyChanged("SafeAreaLeftValue"); } }
        }

        private float safeAreaRightValue;
        public float SafeAreaRightValue
        {
            get { return safeAreaRightValue; }
            set { if (!Equals(safeAreaRightValue, value)) { safeAreaRightValue = value; OnPropertyChanged("SafeAreaRightValue"); } }
        }

        private string crosshairHorz;
        public string CrosshairHorz
        {
            get { return crosshairHorz; }
            set { if (!Equals(crosshairHorz, value)) { crosshairHorz = value; OnPropertyChanged("CrosshairHorz"); } }
        }

        private string crosshairVer;
        public string CrosshairVer
        {
            get { return crosshairVer; }
            set { if (!Equals(crosshairVer, value)) { crosshairVer = value; OnPropertyChanged("CrosshairVer"); } }
        }

        /// <summary>
        /// The page's on/off click writes the negation of this value to the device's SafeTitleOn
        /// property and does not set this property itself, so the shown state only changes when the
        /// view model is refreshed from the device.
        /// </summary>
        private bool safeAreaOn;
        public bool SafeAreaOn
        {
            get { return safeAreaOn; }
            set { if (!Equals(safeAreaOn, value)) { safeAreaOn = value; OnPropertyChanged("SafeAreaOn"); } }
        }

        /// <summary>
        /// Toggled the same way as SafeAreaOn, through the device's SafeUserLinesOn property.
        /// </summary>
        private bool crosshairOn;
        public bool CrosshairOn
        {
            get { return crosshairOn; }
            set { if (!Equals(crosshairOn, value)) { crosshairOn = value; OnPropertyChanged("CrosshairOn"); } }
        }

        private int partitionIndex;
        public int PartitionIndex
        {
            get { return partitionIndex; }
            set { if (!Equals(partitionIndex, value)) { partitionIndex = value; OnPropertyChanged("PartitionIndex"); } }
        }

        private string title;
        public string Title
        {
            get { return title; }
            set { if (!Equals(title, value)) { title = value; OnPropertyChanged("Title"); } }
        }

        private Visibility isVisible = Visibility.Visible;
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { if (!Equals(isVisible, value)) { isVisible = value; OnPropertyChanged("IsVisible"); } }
        }

        private E_PreviewCSelect previewCSelectValue;
        public E_PreviewCSelect PreviewCSelectValue
        {
            get { return previewCSelectValue; }
            set { if (!Equals(previewCSelectValue, value)) { previewCSelectValue = value; OnPropertyChanged("PreviewCSelectValue"); } }
        }
    }

    /// <summary>
    /// Float comparison for safe area margins read back from the switcher: values within a
    /// thousandth count as equal (3.72 read back as 3.7199998 equals 3.72).
    /// </summary>
    internal static class SafeAreaFloatExtensions
    {
        /// <summary>
        /// Example: 3.72 against 3.7199998 differs by about 0.0000002, under 0.001, so they count
        /// as equal; 3.72 against 3.73 differs by 0.01 and they do not.
        /// </summary>
        private const float Tolerance = 0.001f;

        public static bool AlmostEquals(this float value, float other)
        {
            // The comparison is strict, so a difference of Tolerance or more counts as unequal. A
            // NaN on either side makes the difference NaN, and NaN < Tolerance is false, so NaN
            // never equals anything, not even NaN.
            return System.Math.Abs(value - other) < Tolerance;
        }
    }
}
