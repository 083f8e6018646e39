using CsLib;
using System.Collections.ObjectModel;

namespace K_FrameInstaller.SystemView
{
    /// <summary>
    /// A node of the system tree view: its text, the device or group it stands for (null for the
    /// root) and its child nodes.
    /// </summary>
    public class TreeItem : BaseViewModel
    {
        private string _header;

        public TreeItem(string header, ISystemDevice originItem)
        {
            Header = header;
            OriginItem = originItem;
            Children = new ObservableCollection<TreeItem>();
        }

        public string Header
        {
            get { return _header; }
            set
            {
                _header = value;
                Notify("Header");
            }
        }
        public ISystemDevice OriginItem { get; private set; }
        public ObservableCollection<TreeItem> Children { get; private set; }
        public bool IsExpanded { get; set; } = true;
    }
}
