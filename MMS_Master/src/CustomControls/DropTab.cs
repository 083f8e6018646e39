using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MMS_Master;

namespace MMS_DropTab
{
    /// <summary>
    /// Data of the drop tab events: the tab, 1 to 3.
    /// </summary>
    public class DropTabEventArgs : EventArgs
    {
        public DropTabEventArgs(int tabNumber)
        {
            this.TabNumber = tabNumber;
        }

        public int TabNumber { get; private set; }
    }

    /// <summary>
    /// The three tabs under the menu that drop a page's quick links down. Pressing a tab raises
    /// DropTabDown, pressing it again DropTabUp; UpdateLabels shows the tabs of the page shown.
    /// </summary>
    public class DropTab : UserControl
    {
        private const int TabCount = 3;
        private readonly ToggleButton[] tabs = new ToggleButton[TabCount];

        public event EventHandler<DropTabEventArgs> DropTabDown;

        public event EventHandler<DropTabEventArgs> DropTabUp;

        public DropTab()
        {
            UniformGrid panel = new UniformGrid { Rows = 1, Columns = TabCount };
            for (int i = 0; i < TabCount; i++)
            {
                int tabNumber = i + 1;
                ToggleButton tab = new ToggleButton { Visibility = Visibility.Hidden };
                tab.Checked += (sender, e) => this.OnTab(this.DropTabDown, tabNumber);
                tab.Unchecked += (sender, e) => this.OnTab(this.DropTabUp, tabNumber);
                this.tabs[i] = tab;
                panel.Children.Add(tab);
            }
            this.Content = panel;
        }

        /// <summary>
        /// Labels the tabs with the page's drop tabs; a tab the page has none for is hidden.
        /// </summary>
        public void UpdateLabels(DropTabContainerCollection containers)
        {
            for (int i = 0; i < TabCount; i++)
            {
                DropTabContainer container = (containers != null) ? containers.GetDropTabContainer(i + 1) : null;
                bool shown = container != null && !string.IsNullOrEmpty(container.ID);
                this.tabs[i].Content = shown ? container.Label : null;
                this.tabs[i].Visibility = shown ? Visibility.Visible : Visibility.Hidden;
                if (!shown)
                {
                    this.tabs[i].IsChecked = false;
                }
            }
        }

        private void OnTab(EventHandler<DropTabEventArgs> handler, int tabNumber)
        {
            if (handler != null)
            {
                handler(this, new DropTabEventArgs(tabNumber));
            }
        }
    }
}
