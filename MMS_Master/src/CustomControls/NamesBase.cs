using System;
using System.Windows.Controls;
using System.Windows.Input;
using LogNut;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Base of the register name lists: registers are picked by page (hundreds) and bank (tens)
    /// with the PageSelect and BankSelect commands, and the list scrolls to them.
    /// </summary>
    public class NamesBase : UserControl
    {
        public static readonly RoutedCommand PageSelect = new RoutedCommand("PageSelect", typeof(NamesBase));

        public static readonly RoutedCommand BankSelect = new RoutedCommand("BankSelect", typeof(NamesBase));

        /// <summary>
        /// The hundreds of the register shown.
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// The tens of the register shown.
        /// </summary>
        public int Bank { get; set; }

        /// <summary>
        /// The register to show when the list loads.
        /// </summary>
        public int Register { get; set; }

        /// <summary>
        /// Set when a scroll came before the items; UpdateView is then run again with
        /// IsReUpdateViewScrollUp once they are there.
        /// </summary>
        public bool IsReUpdateViewRequired { get; set; }

        public bool IsReUpdateViewScrollUp { get; set; }

        /// <summary>
        /// The list a pending scroll is for (see IsReUpdateViewRequired).
        /// </summary>
        public ItemsControl EmemNameItemControl { get; set; }

        /// <summary>
        /// Called once the list has scrolled to Page and Bank; the pending scroll is done.
        /// </summary>
        protected virtual void UpdateView(bool isScrollUp)
        {
            this.IsReUpdateViewRequired = false;
        }

        protected void ExecutePageSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                int page = Convert.ToInt32(e.Parameter);
                bool isScrollUp = page < this.Page;
                this.Page = page;
                this.UpdateView(isScrollUp);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteBankSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                int bank = Convert.ToInt32(e.Parameter);
                bool isScrollUp = bank < this.Bank;
                this.Bank = bank;
                this.UpdateView(isScrollUp);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
