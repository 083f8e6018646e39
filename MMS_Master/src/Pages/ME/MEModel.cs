/*
 * Bindable description of one ME partition for the transition page. The ME index, partition index,
 * display name and DID are fixed by the constructor, and only IsEnabled can change afterwards,
 * raising PropertyChanged on each write.
 */
using System.ComponentModel;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// One partition (primary or secondary) of an ME on the transition page.
    /// </summary>
    public class MEModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts true, so a partition stays enabled until a caller sets it false.
        /// </summary>
        private bool _IsEnabled = true;

        /// <summary>
        /// DID is typed as E_DID here, while the message factories carry DIDs as a plain int.
        /// </summary>
        public MEModel(int meIndex, int partitionIndex, string displayName, E_DID did, METrans_ViewModel parent)
        {
            MEIndex = meIndex;
            PartitionIndex = partitionIndex;
            DisplayName = displayName;
            DID = did;
            Parent = parent;
        }

        public int MEIndex { get; private set; }

        public int PartitionIndex { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>
        /// DID of the partition.
        /// </summary>
        public E_DID DID { get; private set; }

        public METrans_ViewModel Parent { get; private set; }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                _IsEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
