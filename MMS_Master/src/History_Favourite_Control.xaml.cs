using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using LogNut;

namespace MMS_Master
{
    /// <summary>
    /// The side tab of the main window: the pages last visited (History) or kept as favourites,
    /// as SideTabMgr holds them in History_Favourite.xml. Selecting one switches to that page.
    /// </summary>
    public partial class History_Favourite_Control : UserControl
    {
        /// <summary>
        /// The number of pages the history keeps.
        /// </summary>
        public const int HistorySlots = 12;

        private static readonly List<History_Favourite_Control> controls = new List<History_Favourite_Control>();

        public History_Favourite_Control()
        {
            InitializeComponent();
            if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
            {
                SideTabMgr.Instance.MaxHistory = HistorySlots;
                lock (controls)
                {
                    controls.Add(this);
                }
                UpdateItems();
            }
        }

        /// <summary>
        /// Reads History_Favourite.xml again from the folder the program started in, and shows its
        /// content in every side tab. A file that cannot be read throws.
        /// </summary>
        public static void LoadHistoryFavouriteXmlFromApplicationStartupPathAndUpdateUI()
        {
            SideTabMgr.Instance.Load();
            if (SideTabMgr.Instance.SelectSingleNode("//SideTabs/History") == null
                || SideTabMgr.Instance.SelectSingleNode("//SideTabs/Favourite") == null)
            {
                throw new XmlException("History_Favourite.xml lacks History or Favourite");
            }
            History_Favourite_Control[] current;
            lock (controls)
            {
                current = controls.ToArray();
            }
            foreach (History_Favourite_Control control in current)
            {
                control.Dispatcher.BeginInvoke(new Action(control.UpdateItems));
            }
        }

        /// <summary>
        /// Lists the page IDs of the tab shown; blank favourite slots are left out.
        /// </summary>
        public void UpdateItems()
        {
            try
            {
                string xpath = History_radio.IsChecked == true ? "//SideTabs/History/Item" : "//SideTabs/Favourite/Page/Item";
                List<string> ids = new List<string>();
                XmlNodeList nodes = SideTabMgr.Instance.SelectNodes(xpath);
                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        if (!string.IsNullOrEmpty(node.InnerText))
                        {
                            ids.Add(node.InnerText);
                        }
                    }
                }
                itemList.ItemsSource = ids;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnTabChecked(object sender, RoutedEventArgs e)
        {
            if (itemList != null)
            {
                UpdateItems();
            }
        }

        private void OnItemSelected(object sender, SelectionChangedEventArgs e)
        {
            string menuId = itemList.SelectedItem as string;
            if (!string.IsNullOrEmpty(menuId))
            {
                itemList.SelectedItem = null;
                Commands.PageCommands.SwitchPageCommand.Execute(menuId, this);
            }
        }
    }
}
