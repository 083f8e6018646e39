/*
 * Defines the base for each keyer, background, channel or partition shown on a DPM tab. Every
 * settable property raises PropertyChanged only when its value really changes. Subclasses supply
 * the device state, DID, update and clear operations. They may also override the device accessors,
 * which otherwise return null, so callers must test them, as the borderline page does with
 * DPMDevice. Turning IsActivated off calls the Deactivate hook after the change has been
 * announced.
 */
using System.Windows;
using Devices;
using Devices.CplParameters;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.Shared
{
    /// <summary>
    /// One keyer, background, channel or partition on a DPM tab, as the ME resource panel shows
    /// it: its state flags, and the device it stands for.
    /// </summary>
    public abstract class DPMCommonModel : ModelBase
    {
        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// The borderline page uses it to index the ME's Keyers or Bkgds array, so it must be in
        /// range for the item's ME.
        /// </summary>
        private int busIndex;
        /// <summary>
        /// Index of the keyer, background, channel or partition within its ME.
        /// </summary>
        public int BusIndex
        {
            get { return busIndex; }
            set
            {
                if (busIndex != value)
                {
                    busIndex = value;
                    OnPropertyChanged("BusIndex");
                }
            }
        }

        /// <summary>
        /// The borderline page switches on Keyer and Background to decide whether the item becomes
        /// the master keyer or the master bus.
        /// </summary>
        private BusType meType;
        public BusType METype
        {
            get { return meType; }
            set
            {
                if (meType != value)
                {
                    meType = value;
                    OnPropertyChanged("METype");
                }
            }
        }

        private bool isActivated;
        /// <summary>
        /// Turning it off lets the tab drop the item from its selection (Deactivate).
        /// </summary>
        public bool IsActivated
        {
            get { return isActivated; }
            set
            {
                if (isActivated != value)
                {
                    isActivated = value;
                    OnPropertyChanged("IsActivated");
                    // Deactivate runs only on a change from true to false, and after the
                    // notification. Setting false while already false does nothing.
                    if (!isActivated)
                    {
                        Deactivate();
                    }
                }
            }
        }

        private bool isEnabled;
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
        /// Starts Visible. The borderline page treats Collapsed as having no usable key.
        /// </summary>
        private Visibility isVisible = Visibility.Visible;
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

        private bool isChecked;
        /// <summary>
        /// The item is in the tab's assigned list.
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

        private bool isMasterKey;
        public bool IsMasterKey
        {
            get { return isMasterKey; }
            set
            {
                if (isMasterKey != value)
                {
                    isMasterKey = value;
                    OnPropertyChanged("IsMasterKey");
                }
            }
        }

        private bool isCropEnabled;
        public bool IsCropEnabled
        {
            get { return isCropEnabled; }
            set
            {
                if (isCropEnabled != value)
                {
                    isCropEnabled = value;
                    OnPropertyChanged("IsCropEnabled");
                }
            }
        }

        private bool isEnableGlobalAssign;
        public bool IsEnableGlobalAssign
        {
            get { return isEnableGlobalAssign; }
            set
            {
                if (isEnableGlobalAssign != value)
                {
                    isEnableGlobalAssign = value;
                    OnPropertyChanged("IsEnableGlobalAssign");
                }
            }
        }

        private bool isEnableFullRoster;
        public bool IsEnableFullRoster
        {
            get { return isEnableFullRoster; }
            set
            {
                if (isEnableFullRoster != value)
                {
                    isEnableFullRoster = value;
                    OnPropertyChanged("IsEnableFullRoster");
                }
            }
        }

        private int levelAssign;
        public int LevelAssign
        {
            get { return levelAssign; }
            set
            {
                if (levelAssign != value)
                {
                    levelAssign = value;
                    OnPropertyChanged("LevelAssign");
                }
            }
        }

        public abstract DeviceState State { get; }

        public abstract E_DID DID { get; }

        /// <summary>
        /// Like the other virtual accessors, it returns null unless a subclass overrides it.
        /// </summary>
        public virtual CornerPin CornerPin
        {
            get { return null; }
        }

        public virtual Resizer Resizer
        {
            get { return null; }
        }

        public virtual DPM.DPMLighting Light
        {
            get { return null; }
        }

        /// <summary>
        /// The item's DPM (transform engine); null for items without one (partitions).
        /// </summary>
        public virtual DPM DPMDevice
        {
            get { return null; }
        }

        public virtual OutsideBorder OutsideBorder
        {
            get { return null; }
        }

        public abstract void Update();

        public abstract void ClearXForm();

        public abstract void ClearAll();

        public abstract void SetEnableInternal(bool value);

        /// <summary>
        /// Does nothing by default. A subclass overrides it to react when IsActivated turns off.
        /// </summary>
        protected virtual void Deactivate()
        {
        }
    }
}
