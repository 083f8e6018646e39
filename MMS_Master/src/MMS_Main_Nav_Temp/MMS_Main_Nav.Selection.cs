using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MMS_Main_Nav_Temp
{
    /// <summary>
    /// The selection of the navigation: a main button shows its column of sub-page buttons, a
    /// sub-page button switches to its page. A page ID has three parts, the menu, the main button
    /// and the sub-page ("SWR:ME:Mode" for the button ME_Mode under ME); the first two are the ID of
    /// the main button in the menu document named by the first part of the control's name
    /// (SWR_Main_Nav, eDPM_Main_Nav).
    /// </summary>
    public partial class MMS_Main_Nav
    {
        public static readonly DependencyProperty SelectedButtonLevelProperty =
            DependencyProperty.Register("SelectedButtonLevel", typeof(string), typeof(MMS_Main_Nav), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty SelectedButtonLabelProperty =
            DependencyProperty.Register("SelectedButtonLabel", typeof(string), typeof(MMS_Main_Nav), new PropertyMetadata(string.Empty));

        /// <summary>
        /// The ID of the page selected, or only the menu ("SWR") before any page is.
        /// </summary>
        public static readonly DependencyProperty SelectedButtonIDProperty =
            DependencyProperty.Register("SelectedButtonID", typeof(string), typeof(MMS_Main_Nav), new PropertyMetadata(string.Empty, OnSelectedButtonIDChanged));

        private static void OnSelectedButtonIDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MMS_Main_Nav nav = (MMS_Main_Nav)d;
            string[] parts = ((string)e.NewValue ?? string.Empty).Split(':');
            nav.SelectedButtonLevel = parts.Length > 1 ? parts[1] : string.Empty;
            nav.SelectedButtonLabel = parts.Length > 2 ? parts[2] : string.Empty;
            nav.ShowSecondLevel(nav.SelectedButtonLevel);
        }

        private string MenuName
        {
            get
            {
                int end = Name.IndexOf('_');
                return end > 0 ? Name.Substring(0, end) : Name;
            }
        }

        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton == null)
            {
                return;
            }
            StackPanel column = ((FrameworkElement)radioButton.Parent).Parent as StackPanel;
            if (column == Main_Level_Nav)
            {
                SelectedButtonLevel = radioButton.Name;
                ShowSecondLevel(radioButton.Name);
                return;
            }

            // The main button of a column stands at the column's place among the columns.
            int index = Main_Nav.Children.IndexOf(column) - 1;
            if (index < 0 || index >= Main_Level_Nav.Children.Count)
            {
                return;
            }
            Grid mainGrid = (Grid)Main_Level_Nav.Children[index];
            string mainName = mainGrid.Children[0] is RadioButton mainButton ? mainButton.Name : string.Empty;
            // Spare buttons (radioButton17 ...) belong to no page.
            if (mainName.Length == 0 || !radioButton.Name.StartsWith(mainName))
            {
                return;
            }
            // The first two parts come from the main button's entry in the menu document
            // (Button_09 of the eDPM menu is "eDPM:eDPM"); a main button the menu lacks has no pages.
            System.Xml.XmlDocument menuDoc = MMS_Master.MenuMgr.Instance.Get(MenuName);
            System.Xml.XmlNode mainIdNode = menuDoc == null ? null : menuDoc.SelectSingleNode("//MainNavRoot/" + mainGrid.Name + "/@ID");
            if (mainIdNode == null)
            {
                return;
            }
            string menuId = mainIdNode.InnerText + ":" + radioButton.Name.Substring(mainName.Length).TrimStart('_');
            MMS_Master.Commands.PageCommands.SwitchPageCommand.Execute(menuId, this);
        }

        /// <summary>
        /// Shows the column of sub-page buttons of the main button; the others are collapsed.
        /// </summary>
        private void ShowSecondLevel(string mainName)
        {
            if (Main_Level_Nav == null)
            {
                return;
            }
            for (int i = 0; i < Main_Level_Nav.Children.Count; i++)
            {
                RadioButton mainButton = ((Grid)Main_Level_Nav.Children[i]).Children[0] as RadioButton;
                UIElement column = Main_Nav.Children[i + 1];
                column.Visibility = (mainButton != null && mainButton.Name == mainName) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }

    /// <summary>
    /// The menu description the navigation may keep (MMS_Main_Nav.MyMenu); nothing reads it.
    /// </summary>
    public class CMMS_Main_Nav
    {
    }
}
