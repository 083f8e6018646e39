/*
 * Row models that the panel user interactions page binds to. Each derives from a shared base that
 * holds the page's view model and the check, enable and visibility flags. Nearly every setter
 * raises a change notification only when the value really changes, so writing the same value again
 * refreshes no binding. The subclasses add fixed identity fields, set once in their constructors,
 * and editable display fields for ME rows, keyers, background selector positions, layout labels
 * and external devices.
 */
using System.Collections.ObjectModel;
using System.Windows;
using UIShared.ViewModel;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Row models of the panel user interactions page.
    /// </summary>
    public class PanelUserInteractionsRowModel : ModelBase
    {
        /// <summary>
        /// A new row starts unchecked, enabled and visible. Change these only through the
        /// properties, so that bindings see the change.
        /// </summary>
        private bool isChecked;
        private bool isEnabled = true;
        private Visibility visibility = Visibility.Visible;

        /// <summary>
        /// Only the constructor sets it, so a row stays tied to the view model that created it.
        /// </summary>
        protected UserSetups_PPPanelUserInteractions_ViewModel Parent { get; private set; }

        /// <summary>
        /// The constructor is protected, so only the concrete row types below can build a row.
        /// </summary>
        protected PanelUserInteractionsRowModel(UserSetups_PPPanelUserInteractions_ViewModel parent)
        {
            Parent = parent;
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public Visibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { visibility = value; OnPropertyChanged("Visibility"); } }
        }
    }

    /// <summary>
    /// One ME row: its index and the keyers whose panel interaction is enabled.
    /// </summary>
    public class MEModel : PanelUserInteractionsRowModel
    {
        private ObservableCollection<KeyerModel> keyers;

        public MEModel(int meIndex, UserSetups_PPPanelUserInteractions_ViewModel parent)
            : base(parent)
        {
            MEIndex = meIndex;
        }

        public int MEIndex { get; private set; }

        public ObservableCollection<KeyerModel> Keyers
        {
            get { return keyers; }
            // Unlike the other setters, this one notifies on every assignment, even of the same
            // collection. Adds and removes inside the collection are reported by the
            // ObservableCollection itself.
            set { keyers = value; OnPropertyChanged("Keyers"); }
        }
    }

    /// <summary>
    /// One keyer of an ME row.
    /// </summary>
    public class KeyerModel : PanelUserInteractionsRowModel
    {
        /// <summary>
        /// The ME index, keyer index and name are fixed here. Later only IsAvatarMode and the base
        /// flags change.
        /// </summary>
        public KeyerModel(int meIndex, int keyerIndex, string name, UserSetups_PPPanelUserInteractions_ViewModel parent)
            : base(parent)
        {
            MEIndex = meIndex;
            KeyerIndex = keyerIndex;
            Name = name;
        }

        private bool isAvatarMode;

        public int MEIndex { get; private set; }
        public int KeyerIndex { get; private set; }
        public string Name { get; private set; }

        public bool IsAvatarMode
        {
            get { return isAvatarMode; }
            set { if (isAvatarMode != value) { isAvatarMode = value; OnPropertyChanged("IsAvatarMode"); } }
        }
    }

    /// <summary>
    /// One position of the background transition selector.
    /// </summary>
    public class BkdSelectorModel : PanelUserInteractionsRowModel
    {
        private string name;

        public BkdSelectorModel(string name, E_BkgdSelectorPosition position, bool isEnabled, UserSetups_PPPanelUserInteractions_ViewModel parent)
            : base(parent)
        {
            // The field is written directly, so construction raises no Name notification.
            // IsEnabled goes through its property: because the default is true, passing false
            // raises one notification and passing true raises none.
            this.name = name;
            Position = position;
            IsEnabled = isEnabled;
        }

        public E_BkgdSelectorPosition Position { get; private set; }

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; OnPropertyChanged("Name"); } }
        }
    }

    /// <summary>
    /// One button label of the panel layout.
    /// </summary>
    public class PanelLayoutModel : PanelUserInteractionsRowModel
    {
        private string name;

        public PanelLayoutModel(string name, UserSetups_PPPanelUserInteractions_ViewModel parent)
            : base(parent)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; OnPropertyChanged("Name"); } }
        }
    }

    /// <summary>
    /// One external device row: its device index and the number shown for it.
    /// </summary>
    public class ExtDevModel : PanelUserInteractionsRowModel
    {
        private int devIndex;
        private int displayedIndex;
        private string devName;

        public ExtDevModel(int index, UserSetups_PPPanelUserInteractions_ViewModel parent)
            : base(parent)
        {
            devIndex = index;
            // The shown number is one-based: device index 0 is displayed as 1. Later writes to
            // DevIndex don't update DisplayedIndex, so after construction the two are independent.
            displayedIndex = index + 1;
        }

        public int DevIndex
        {
            get { return devIndex; }
            set { if (devIndex != value) { devIndex = value; OnPropertyChanged("DevIndex"); } }
        }

        public int DisplayedIndex
        {
            get { return displayedIndex; }
            set { if (displayedIndex != value) { displayedIndex = value; OnPropertyChanged("DisplayedIndex"); } }
        }

        public string DevName
        {
            get { return devName; }
            set { if (devName != value) { devName = value; OnPropertyChanged("DevName"); } }
        }
        /// <summary>
        /// The device number text, type name and IP stay null until someone sets them.
        /// </summary>
        private string devNumberDisplay;
        private string devTypeName;
        private string devIP;

        public string DevNumberDisplay
        {
            get { return devNumberDisplay; }
            set { if (devNumberDisplay != value) { devNumberDisplay = value; OnPropertyChanged("DevNumberDisplay"); } }
        }

        public string DevTypeName
        {
            get { return devTypeName; }
            set { if (devTypeName != value) { devTypeName = value; OnPropertyChanged("DevTypeName"); } }
        }

        public string DevIP
        {
            get { return devIP; }
            set { if (devIP != value) { devIP = value; OnPropertyChanged("DevIP"); } }
        }
    }
}
