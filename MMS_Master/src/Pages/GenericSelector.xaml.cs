using System.Windows;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Modal pick list of strings. The caller fills it (ClearItems, AddItem), sets the current
    /// SelectedItem and Header, and calls ShowDialog; afterwards SelectedItem holds the item picked,
    /// or is empty when the list was cancelled. The window is hidden rather than closed, so one
    /// selector serves every ShowDialog of its page.
    /// </summary>
    public partial class GenericSelector : Window
    {
        public GenericSelector()
        {
            InitializeComponent();
        }

        public string Header
        {
            get { return Header_Label.Text; }
            set
            {
                Header_Label.Text = value;
                Title = value;
            }
        }

        public string SelectedItem
        {
            get { return Items_List.SelectedItem as string ?? string.Empty; }
            set { Items_List.SelectedItem = value; }
        }

        public void ClearItems()
        {
            Items_List.Items.Clear();
        }

        public void AddItem(string item)
        {
            Items_List.Items.Add(item);
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Items_List.SelectedItem = null;
            Hide();
        }
    }
}
