/*
 * A WPF user control that shows EMEM register names as items in a virtualizing wrap panel, in
 * pages of one hundred registers split into banks of ten. Both update methods turn a page and bank
 * into a register ID and scroll the panel so that the first or last register of that bank comes
 * into view, then pass on to the base view update. If the items are not there yet, the control
 * stores flags and its items control on the base class and does not scroll. On load, the bound
 * register picks the page and bank, and the page and bank commands run. Presses on the read-only
 * name and comment boxes open a modal keyboard that edits the item behind the box.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Diagnostics;
using LogNut;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Logic for EMEMNames.
    /// </summary>
    public partial class EMEMNames : NamesBase, IComponentConnector
    {
        /// <summary>
        /// Registered as a dependency property so that the register list can be bound or styled on
        /// this control.
        /// </summary>
        public static readonly DependencyProperty EMEMListItemsProperty =
            DependencyProperty.Register("EMEMListItems", typeof(ObservableCollection<EmemNameItem>), typeof(EMEMNames));

        public ObservableCollection<EmemNameItem> EMEMListItems
        {
            get { return (ObservableCollection<EmemNameItem>)GetValue(EMEMListItemsProperty); }
            set { SetValue(EMEMListItemsProperty, value); }
        }

        private string type;
        /// <summary>
        /// Started in the constructor and stopped in the Loaded handler, so the logged time covers
        /// the span from construction to the first load.
        /// </summary>
        private readonly Stopwatch stopWatch = new Stopwatch();

        /// <summary>
        /// Get or Set type of EMEM.
        /// </summary>
        public string Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
                // Only the value "eDPM" changes the panel colors; any other value keeps the colors
                // the constructor set.
                if (this.type.Equals("eDPM"))
                {
                    this.Reg0Stack.Background = (System.Windows.Media.Brush)Application.Current.Resources["eDPMPanelColor"]; ;
                    this.UserControl.Background = (System.Windows.Media.Brush)Application.Current.Resources["eDPMPanelColor"]; ;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EMEMNames"/> class.
        /// </summary>
        public EMEMNames()
        {
            try
            {
                this.stopWatch.Start();
                this.InitializeComponent();
                // The default background, which the Type setter later replaces for the eDPM type.
                this.Reg0Stack.Background = (System.Windows.Media.Brush)Application.Current.Resources["SWRPanelColor"]; ;
                this.UserControl.Background = (System.Windows.Media.Brush)Application.Current.Resources["SWRPanelColor"];              
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// updates the views
        /// </summary>
        /// <param name="isScrollUp">Up or down scroll</param>
        /// <param name="itemControl">instance of itemcontrol</param>
        /// <param name="page">page of emem register</param>
        /// <param name="bank"> bank of emem</param>
        public void UpdateViews(bool isScrollUp, ItemsControl itemControl, int page, int bank)
        {
            try
            {
                EmemNameItem itemToSelect = null;
                int registerVal;
                if (isScrollUp)
                {
                    // Scrolling up targets the first register of the bank: page 3 and bank 4 give
                    // 340.
                    registerVal = (((page * 100) + (bank * 10)));
                }
                else
                {
                    // Scrolling down targets the last register of the bank: page 3 and bank 4 give
                    // 349.
                    registerVal = ((page * 100) + (bank * 10) + 9);
                }
                // A linear search that stops at the first item whose register ID matches; if none
                // matches, itemToSelect stays null.
                foreach (EmemNameItem registerItem in itemControl.Items)
                {
                    if (registerItem.RegisterID == registerVal)
                    {
                        itemToSelect = registerItem;
                        break;
                    }
                }
                int childcount1 = System.Windows.Media.VisualTreeHelper.GetChildrenCount(itemControl);
                // A control with no visual children has no template applied yet, so nothing is
                // scrolled and the base update is skipped.
                if (childcount1 != 0)
                {
                    // Walks the templated tree: the scroll viewer, its items presenter, then the
                    // wrap panel that realizes the items, which can bring an item into view even
                    // if it is not yet realized.
                    var scrollViewer = System.Windows.Media.VisualTreeHelper.GetChild(itemControl, 0) as ScrollViewer;
                    var itemsPresenter = (ItemsPresenter)(scrollViewer.Content);
                    var virtualizingWrapPanel = System.Windows.Media.VisualTreeHelper.GetChild(itemsPresenter, 0) as VirtualizingWrapPanel;
                    virtualizingWrapPanel.BringItemIntoView(itemToSelect);
                    base.UpdateView(isScrollUp);
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Updates the view
        /// </summary>
        /// <param name="isScrollUp">Up or Down scroll</param>
        protected override void UpdateView(bool isScrollUp)
        {
            try
            {
                EmemNameItem itemToSelect = null;
                int registerVal;
                if (isScrollUp)
                {
                    // The same register math as UpdateViews, but it uses the control's own Page
                    // and Bank.
                    registerVal = (((this.Page * 100) + (this.Bank * 10)));
                }
                else
                {
                    registerVal = ((this.Page * 100) + (this.Bank * 10) + 9);
                }
                
                // With no items yet there is nothing to scroll to, so the direction and the items
                // control are stored on the base class instead of scrolling.
                if (this.EMEMNames_ItemsControl.Items.Count == 0)
                {
                    this.IsReUpdateViewRequired = true;
                    this.IsReUpdateViewScrollUp = isScrollUp;
                    this.Page = this.Page;
                    this.Bank = this.Bank;
                    this.EmemNameItemControl = this.EMEMNames_ItemsControl;
                }
                else
                {
                    foreach (EmemNameItem registerItem in this.EMEMNames_ItemsControl.Items)
                    {
                        if (registerItem.RegisterID == registerVal)
                        {
                            itemToSelect = registerItem;
                            break;
                        }
                    }

                    int childcount1 = System.Windows.Media.VisualTreeHelper.GetChildrenCount(this.EMEMNames_ItemsControl);
                    if (childcount1 != 0)
                    {
                        var scrollViewer = System.Windows.Media.VisualTreeHelper.GetChild(this.EMEMNames_ItemsControl, 0) as ScrollViewer;
                        var itemsPresenter = (ItemsPresenter)(scrollViewer.Content);
                        var virtualizingWrapPanel = System.Windows.Media.VisualTreeHelper.GetChild(itemsPresenter, 0) as VirtualizingWrapPanel;
                        virtualizingWrapPanel.BringItemIntoView(itemToSelect);
                        base.UpdateView(isScrollUp);
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// The name box of a register is read-only; a press opens the keyboard on its name.
        /// </summary>
        private void OnNameSet(object sender, MouseButtonEventArgs e)
        {
            this.EditItemText(sender as TextBox, true);
        }

        /// <summary>
        /// The comment box of a register is read-only; a press opens the keyboard on its comment.
        /// </summary>
        private void OnCommentSet(object sender, MouseButtonEventArgs e)
        {
            this.EditItemText(sender as TextBox, false);
        }

        /// <summary>
        /// Shows the keyboard on the name or comment of the register the box belongs to; Enter
        /// writes the text to the item and the box, and closes the keyboard.
        /// </summary>
        private void EditItemText(TextBox textBox, bool isName)
        {
            try
            {
                // Each box's DataContext is the EmemNameItem it shows; a sender that is not a
                // TextBox, or a box without such an item, does nothing.
                EmemNameItem item = textBox?.DataContext as EmemNameItem;
                if (item == null)
                {
                    return;
                }

                SWR_Keyboard_Input keyboard = new SWR_Keyboard_Input();
                keyboard.Owner = Application.Current.MainWindow;
                // The keyboard opens with the text that is there now, so the user edits the value
                // rather than starting from empty.
                keyboard.Input = isName ? item.Name : item.Comment;
                // The lambda captures item, textBox and isName, so the entered text goes only to
                // the register and the field whose box was pressed.
                keyboard.Enter += (s, value) =>
                {
                    string text = Convert.ToString(value);
                    if (isName)
                    {
                        item.Name = text;
                    }
                    else
                    {
                        item.Comment = text;
                    }

                    // The box text is set directly, as well as the item, so the box shows the new
                    // value at once.
                    textBox.Text = text;
                    keyboard.Close();
                };
                keyboard.Cancel += s => keyboard.Close();
                // ShowDialog blocks until the keyboard closes, which both Enter and Cancel do.
                keyboard.ShowDialog();
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Event handler for the loaded items control; selects the page and bank of the current register
        /// </summary>
        /// <param name="sender"> sender of event</param>
        /// <param name="e">routed event args</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                int minimum = 0;
                int maximum = 0;
                // The limits come from the range string "0-999", which is all ten pages of one
                // hundred registers.
                RegisterHelper.GetRegisterMinMax("0-999", out minimum, out maximum);
                // A register outside the range leaves Page and Bank as they were. For register
                // 347: page 347 / 100 = 3, bank (347 % 100) / 10 = 4.
                if (this.Register >= minimum && this.Register <= maximum)
                {
                    this.Page = this.Register / 100;
                    this.Bank = (this.Register % 100) / 10;
                }

                // Page is run before Bank, so the bank is picked within the page that was just
                // selected.
                PageSelect.Execute(Page, this);
                BankSelect.Execute(Bank, this);
                this.stopWatch.Stop();
                // Logged at warning level, so the load time shows under the usual log filter.
                LogManager.Warn("Elapsed time for EMEMNames = " + this.stopWatch.ElapsedMilliseconds);
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }
    }
}
