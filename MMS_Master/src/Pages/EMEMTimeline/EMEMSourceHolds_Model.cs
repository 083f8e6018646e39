using Devices;
using System.Collections.ObjectModel;
using System.Windows;
using LogNut;
using Devices.CplParameters;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using UIShared.Utility;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Model for ME data.
    /// </summary>
    public class MEModel : ModelBase
    {
        /// <summary>
        /// me index.
        /// </summary>
        public int MEID
        {
            get;
            private set;
        }

        ObservableCollection<SourceHoldModel> sourceHold;

        /// <summary>
        /// source hold entries of this ME.
        /// </summary>
        public ObservableCollection<SourceHoldModel> SourceHold
        {
            get
            {
                return this.sourceHold;
            }
            set
            {
                // Raises SourceHold only when a different collection is assigned, not when items
                // change.
                if(this.sourceHold != value)
                {
                    this.sourceHold = value;
                    this.OnPropertyChanged("SourceHold");
                }
            }
        }


        /// <summary>
        /// constructor of meindex.
        /// </summary>
        /// <param name="index"></param>
        public MEModel(int index, EMEMSourceHolds_ViewModel parent)
        {
            // Stores only the index; the parent view model is not kept.
            this.MEID  = index;
        }

    }

    /// <summary>
    /// Model Source and hold
    /// </summary>
    public class SourceHoldModel : ModelBase
    {
        /// <summary>
        /// me index.
        /// </summary>
        public int MEIndex
        {
            get;
            private set;
        }

        bool isEnabled;

        /// <summary>
        /// is enable
        /// </summary>
        public  bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                // Unlike the other setters, this raises IsEnabled even when the value is
                // unchanged.
                this.isEnabled = value;
                this.OnPropertyChanged("IsEnabled");
            }
        }
  
        /// <summary>
        /// bus index.
        /// </summary>
        public int BusIndex
        {
            get;
            private set;
        }

        private string name;
        /// <summary>
        /// Bus Name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if(this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        bool isChecked;
        /// <summary>
        /// isChecked flag for source and hold.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                if(this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }

        Visibility visible = Visibility.Visible;
        /// <summary>
        /// visibility of the source and hold entry.
        /// </summary>
        public Visibility Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                if(this.visible != value)
                {
                    this.visible = value;
                    this.OnPropertyChanged("Visible");
                }
            }
        }

        /// <summary>
        /// constructor of busindex and busname.
        /// </summary>
        /// <param name="busIndex"></param>
        /// <param name="busName"></param>
        public SourceHoldModel(int meIndex, int busIndex, string busName, EMEMSourceHolds_ViewModel parent,bool _isEnable, bool isVisible  = true)
        {
            this.MEIndex = meIndex;
            this.BusIndex = busIndex;
            // New entries start unchecked until a refresh reads the hold state.
            this.IsChecked = false;
            this.Name = busName;
            IsEnabled = _isEnable;
            if (!isVisible)
                Visible =  Visibility.Hidden;
        }
    }
}
