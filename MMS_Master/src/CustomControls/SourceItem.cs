using UIShared.ViewModel;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// One logical source of a page's source list (PageModelBase.LogicalSourceListModel): its place
    /// in the list, its source ID and name, and whether the source list shows it selected.
    /// </summary>
    public class SourceItem : ModelBase
    {
        private string name = string.Empty;
        private bool isConfigurable;
        private bool isChecked;

        public SourceItem(int index, int id)
        {
            Index = index;
            ID = id;
        }

        public int Index { get; private set; }

        public int ID { get; private set; }

        public string Name
        {
            get { return name; }
            set
            {
                if (name == value) return;
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public bool IsConfigurable
        {
            get { return isConfigurable; }
            set
            {
                if (isConfigurable == value) return;
                isConfigurable = value;
                OnPropertyChanged("IsConfigurable");
            }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }
    }
}
