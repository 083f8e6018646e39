/*
 * Nested item models for a device-enables screen, each built on ModelBase and raising a property
 * notification only when a setter receives a different value. ExtDeviceModel and
 * LogicalSourceModel hook their parent Devices_EnablesVM's PropertyChanged in their constructors
 * and recompute their own IsChecked, whose setter is private, whenever the parent reports a new
 * SelectedDevice or SelectedSwitcherSource. TimeCodeTypeModel and EditorSourceModel only fix their
 * initial checked state and leave IsChecked publicly settable. Each class starts with its first
 * entry checked: index 0, or DID 1 for devices. Setting TimeCodeMode also derives a localized
 * TimeCodeModeField label.
 */
using System;
using System.Windows.Media;
using System.Windows;

using UIShared.ViewModel;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using MMS_Master.ViewModels.Device;
using MMS_Master.Localization;


namespace MMS_Master.Models.Device
{
    /// <summary>
    /// Has no members of its own and only groups the nested model classes.
    /// </summary>
    public class Devices_EnablesModels
    {
        public class ExtDeviceModel : ModelBase
        {
            /// <summary>
            /// The constructor subscribes to this parent's PropertyChanged and later reads
            /// SelectedDevice from it, so a null parent fails at construction.
            /// </summary>
            private Devices_EnablesVM parent;
            private string menuName = "";
            private string devNumberDisplay;
            private string devName;
            private string devTypeName;
            private string timeCodeMode;
            private string timeCodeModeField;
            /// <summary>
            /// Default brush, which the constructor always replaces with its color argument.
            /// </summary>
            private SolidColorBrush color = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF5A5A5A"));
            private SolidColorBrush devStatusColor;
            private ImageSource deviceImage = new BitmapImage();
            private bool isEnabled = true;
            private Visibility isVisible;
            private bool isChecked;

            /// <summary>
            /// DID 1 starts checked whatever the parent currently has selected, because the initial
            /// state compares only against did and not against parent.SelectedDevice.
            /// </summary>
            public ExtDeviceModel(int index, int did, Devices_EnablesVM parent, SolidColorBrush color, int id, ImageSource image)
            {
                DevIndex = index;
                DevDID = did;
                this.parent = parent;
                Color = color;
                ID = id;
                DeviceImage = image;
                parent.PropertyChanged += OnParentPropertyChanged;
                IsChecked = (did - 1) == 0;
            }

            public int DevIndex { get; private set; }
            public int DevDID { get; private set; }
            public int ID { get; private set; }
            public string DevNumberDisplay
            {
                get { return devNumberDisplay; }
                set
                {
                    if (devNumberDisplay != value)
                    {
                        devNumberDisplay = value;
                        OnPropertyChanged("DevNumberDisplay");
                    }
                }
            }
            public string DevName
            {
                get { return devName; }
                set
                {
                    if (devName != value)
                    {
                        devName = value;
                        OnPropertyChanged("DevName");
                    }
                }
            }
            public string DevTypeName
            {
                get { return devTypeName; }
                set
                {
                    if (devTypeName != value)
                    {
                        devTypeName = value;
                        OnPropertyChanged("DevTypeName");
                    }
                }
            }

            public string MenuName
            {
                get { return menuName; }
                set
                {
                    if (menuName != value)
                    {
                        menuName = value;
                        OnPropertyChanged("MenuName");
                    }
                }
            }

            public string TimeCodeMode
            {
                get { return timeCodeMode; }
                set
                {
                    if (timeCodeMode != value)
                    {
                        timeCodeMode = value;
                        OnPropertyChanged("TimeCodeMode");
                        // Only an exact empty string clears the label. Any other value, null
                        // included, loads the localized DevItemField3 text, and that lookup runs
                        // on every change to a non-empty mode.
                        if (value == string.Empty)
                            TimeCodeModeField = string.Empty;
                        else
                            TimeCodeModeField = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/DeviceEnables/DevItemField3").InnerText;
                    }
                }
            }

            public string TimeCodeModeField
            {
                get { return timeCodeModeField; }
                set
                {
                    if (timeCodeModeField != value)
                    {
                        timeCodeModeField = value;
                        OnPropertyChanged("TimeCodeModeField");
                    }
                }
            }

            public SolidColorBrush DevStatusColor
            {
                get { return devStatusColor; }
                set
                {

                    // SolidColorBrush has no value equality here, so assigning a new brush of the
                    // same color still raises DevStatusColor.
                    if (devStatusColor != value)
                    {
                        devStatusColor = value;
                        OnPropertyChanged("DevStatusColor");
                    }
                }
            }

            public SolidColorBrush Color
            {
                get { return color; }
                set
                {

                    if (color != value)
                    {
                        color = value;
                        OnPropertyChanged("Color");
                    }
                }
            }

            public ImageSource DeviceImage
            {
                get { return deviceImage; }
                set
                {

                    if (deviceImage != value)
                    {
                        deviceImage = value;
                        OnPropertyChanged("DeviceImage");
                    }
                }
            }

            public bool IsEnabled
            {
                get { return isEnabled; }
                set
                {
                    if (isEnabled != value)
                    {
                        isEnabled = value;
                        OnPropertyChanged("IsEnabled");
                    }
                }
            }

            /// <summary>
            /// Left unset, this holds Visibility.Visible, the enum's zero value.
            /// </summary>
            public Visibility IsVisible
            {
                get { return isVisible; }
                set
                {
                    if (isVisible != value)
                    {
                        isVisible = value;
                        OnPropertyChanged("IsVisible");
                    }
                }
            }

            /// <summary>
            /// Reacts only to an ordinal match on "SelectedDevice" and ignores every other parent
            /// property. DIDs 43 to 46 are shifted down by 10 before the zero-based compare. For
            /// example DID 44 becomes 34 and is checked when SelectedDevice is 33, while DID 5 is
            /// checked when SelectedDevice is 4. A remapped DID can therefore end up checked
            /// together with an unshifted one that has the same value.
            /// </summary>
            private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName.Equals("SelectedDevice", StringComparison.Ordinal))
                {
                    int devDid = DevDID;
                    if (devDid >= 43 && devDid <= 46)
                        devDid = devDid - 10;
                    IsChecked = devDid - 1 == parent.SelectedDevice;
                }
            }

            /// <summary>
            /// Only the constructor and the parent handler can change this, so selection always
            /// follows the parent's SelectedDevice.
            /// </summary>
            public bool IsChecked
            {
                get { return isChecked; }
                private set
                {
                    if (isChecked != value)
                    {
                        isChecked = value;
                        OnPropertyChanged("IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Index 0 starts checked. Nothing in this class unchecks the other entries, so whoever
        /// sets IsChecked keeps the group consistent.
        /// </summary>
        public class TimeCodeTypeModel : ModelBase
        {
            private Devices_EnablesVM parent;

            public TimeCodeTypeModel(int index, Devices_EnablesVM parent)
            {
                TimeCodeModeIndex = index;
                this.parent = parent;
                IsChecked = index == 0;
            }

            public int TimeCodeModeIndex { get; private set; }

            private bool isChecked;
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
        }

        /// <summary>
        /// One editor source entry; its checked state is set once at construction and afterwards
        /// only through the public setter.
        /// </summary>
        public class EditorSourceModel : ModelBase
        {
            private Devices_EnablesVM parent;
            private int sourceID;
            public int EditorIndex { get; private set; }
            /// <summary>
            /// One-based label index: EditorIndex 0 is shown as 1.
            /// </summary>
            public int DisplayedIndex { get; private set; }
            /// <summary>
            /// Unlike SourceName, a change here raises no PropertyChanged, so a bound view picks up
            /// the new value only when it reads the property again.
            /// </summary>
            public int SourceID
            {
                get { return sourceID; }
                set
                {
                    if (sourceID != value)
                    {
                        sourceID = value;
                    }
                }
            }

            private string sourceName;
            public string SourceName
            {
                get { return sourceName; }
                set
                {
                    if (sourceName != value)
                    {
                        sourceName = value;
                        OnPropertyChanged("SourceName");
                    }
                }
            }

            public EditorSourceModel(int index, Devices_EnablesVM parent)
            {
                EditorIndex = index;
                DisplayedIndex = index + 1;
                this.parent = parent;
                IsChecked = (index == 0);
            }
            private bool isChecked;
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
        }

        /// <summary>
        /// One logical switcher source, whose checked state follows the parent's
        /// SelectedSwitcherSource.
        /// </summary>
        public class LogicalSourceModel : ModelBase
        {
            private Devices_EnablesVM parent;
            private int logicalID;
            public int LogicalSrcIndex { get; private set; }
            public int LogicalID
            {
                get { return logicalID; }
                set
                {
                    if (logicalID != value)
                    {
                        logicalID = value;
                    }
                }
            }

            private string sourceName;
            public string SourceName
            {
                get { return sourceName; }
                set
                {
                    if (sourceName != value)
                    {
                        sourceName = value;
                        OnPropertyChanged("SourceName");
                    }
                }

            }

            /// <summary>
            /// SelectedSwitcherSource is compared as a one-based number. A value of 3 checks
            /// LogicalSrcIndex 2, and 0 leaves every item unchecked.
            /// </summary>
            private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName.Equals("SelectedSwitcherSource", StringComparison.Ordinal))
                {
                    IsChecked = (LogicalSrcIndex + 1) == parent.SelectedSwitcherSource;
                }
            }

            /// <summary>
            /// Index 0 starts checked before the parent raises any SelectedSwitcherSource change;
            /// the first such change then applies the one-based rule to every item.
            /// </summary>
            public LogicalSourceModel(int index, Devices_EnablesVM parent)
            {
                LogicalSrcIndex = index;
                this.parent = parent;
                parent.PropertyChanged += OnParentPropertyChanged;
                IsChecked = (index == 0);
            }

            private bool isChecked;
            public bool IsChecked
            {
                get { return isChecked; }
                private set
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
}
