/*
 * A pop-up window that lists logical sources as buttons and scrolls the initially chosen one into
 * view. The constructor fills the shared InsertLogicalSrcDialogBoxModel's SrcDataList before
 * InitializeComponent, so the markup's bindings find the list ready. OnLoaded then scrolls to the
 * initial ID, once the visual tree exists. Picking a source runs ExecuteSourceSelect, which hands
 * the name and ID to LogicalSrcClick subscribers and closes the window. OnWindowVisibleChanged
 * sizes and places the window relative to the main window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using LogNut;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.Macros
{
	public partial class Macro_LogicalSource_Selection : Window, INotifyPropertyChanged
	{
		/// <summary>
		/// Kept from the constructor until OnLoaded, when the item containers exist and can be
		/// scrolled to.
		/// </summary>
		private int masterInitialSrcID = 0;

		public Macro_LogicalSource_Selection(int selectedID)
		{
			try
			{
				this.masterInitialSrcID = selectedID;
				// Must run before InitializeComponent so the list is in place when bindings first
				// evaluate.
				InsertLogicalSrcDialogBoxModel.Instance.SrcDataList = InsertLogicalSrcDialogBoxModel.GetSelectedSrcList(selectedID);
				this.InitializeComponent();

				#region Since WindowStartupPosition=Manual, need to set the window's (x,y) on our own
				this.Top = Application.Current.MainWindow.Top + 121;
				this.Left = Application.Current.MainWindow.Left + 778; 
				#endregion
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		#region PropertyChanged<> implementation
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		public void OnLoaded(object sender, RoutedEventArgs e)
		{
			try
			{
				this.BringLogSrcBtnIntoView(this.masterInitialSrcID);  
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public static RoutedCommand SourceSelect = new RoutedCommand("SourceSelect", typeof(Macro_LogicalSource_Selection));
		
		/// <summary>
		/// Subscribers receive the display name and alias ID of the chosen source.
		/// </summary>
		public delegate void LogicalSrcEventHandler(string selectedSrcName, int selectedSrcID);
        public event LogicalSrcEventHandler LogicalSrcClick;

		protected void ExecuteSourceSelect(object sender, ExecutedRoutedEventArgs args)
		{
            try
            {
                // The parameter is expected to be a LogicalSrcData. If the call below throws, the
                // catch still closes the window.
                LogicalSrcData data = args.Parameter as LogicalSrcData;
                if (this.LogicalSrcClick != null) this.LogicalSrcClick(data.Name, data.Number);
                this.Close();
            }
            catch (Exception ex)
            {
                this.Close();
                LogManager.LogException(ex);
            } 
		}

		// Handles Window Visible events to bring certain GUI components into view
		private void OnWindowVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// NewValue is the new visibility flag; size and position are set only when the
				// window becomes visible.
				bool b = Convert.ToBoolean(e.NewValue);
				if (b)
				{
					// Example: a 1920x1080 main window gives a width of 309.12 and a height of
					// 734.4. That puts Top at the main window's top + 183.6 and Left at its left +
					// 618.24.
					this.Width = Application.Current.MainWindow.Width * 0.161;
					this.Height = Application.Current.MainWindow.Height * 0.68;
					
					#region Since WindowStartupPosition=Manual, need to set the window's (x,y) on our own
					this.Top = Application.Current.MainWindow.Top + this.Height/4;
					this.Left = Application.Current.MainWindow.Left + 2 * this.Width; 
					#endregion
				} 
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			} 
		}

		// srcID is the ID of the logical source whose button is brought into view
		protected void BringLogSrcBtnIntoView(int srcID)
		{
			try
			{
				#region error-handling
				// SourceItemsControl cannot be null but still has the code to check
				ItemsControl SourceItemsControl = (FindName("SourceItemsControl") as ItemsControl);
				// Returns early if the control or its template children are not there yet, leaving
				// the scroll position unchanged.
				if (SourceItemsControl == null)
					return;

				if (VisualTreeHelper.GetChildrenCount(SourceItemsControl) == 0)
					return;
				#endregion
				
				ScrollViewer listBoxScrollViewer = VisualTreeHelper.GetChild(SourceItemsControl, 0) as ScrollViewer;
				ItemsPresenter itemsPresenter = (ItemsPresenter)listBoxScrollViewer.Content;
				VirtualizingWrapPanel panel = VisualTreeHelper.GetChild(itemsPresenter, 0) as VirtualizingWrapPanel;

				// Buttons per row; for example, a viewport width of 300 and a child width of 100
				// give 3.
				int nPerRow = (int)(panel.ViewportWidth / panel.ChildWidth);

				double verticalOffset = 0;
				int i = 0;

				#region Loop thru the logical source data collection to determine how far we need to scroll the ListBox (vertically)
				// Adds one ChildHeight each time a new row starts and stops at the matching item,
				// so verticalOffset ends at the bottom edge of that item's row. Example: with 3
				// per row and the target as the 5th item, rows start at i=1 and i=4, giving 2 ×
				// ChildHeight. If there is no match, it covers every row.
				foreach (LogicalSrcData x in SourceItemsControl.ItemsSource)
				{
					++i;

					if ((i - 1) % nPerRow == 0) // Every new row
					{
						verticalOffset += panel.ChildHeight;
					}

					if (x.Number == srcID)
					{
						break;
					}
				} 
				#endregion

				#region Adjust the vertical scroll bar by the amount deduced
				// If the row's top is at or above the current offset, scroll so that row sits at
				// the top. If its bottom is past the viewport's bottom, scroll so it sits at the
				// bottom. Otherwise the row is already visible and nothing moves.
				if (verticalOffset - panel.ChildHeight <= panel.VerticalOffset)
					listBoxScrollViewer.ScrollToVerticalOffset(verticalOffset - panel.ChildHeight);

				else if (verticalOffset >= panel.ViewportHeight + panel.VerticalOffset)
					listBoxScrollViewer.ScrollToVerticalOffset(verticalOffset - panel.ViewportHeight);
				#endregion
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

	}
}
