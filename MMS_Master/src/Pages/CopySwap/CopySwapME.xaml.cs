/*
 * Code-behind for the M/E copy/swap page. It creates a CopySwapMEModel on the frame, uses it as
 * DataContext and passes copy, swap and undo clicks to it. The constructor and each handler log
 * exceptions and do not rethrow them.
 */
using System;
using System.Windows;
using LogNut;

namespace MMS_Master.Pages.CopySwap
{
	/// <summary>
	/// Copy/swap mix effects page: copies or swaps one M/E onto another through CopySwapMEModel.
	/// </summary>
	public partial class CopySwapME : PageBase
	{
		private CopySwapMEModel copySwapMEModel;

		public CopySwapME()
		{
			try
			{
				InitializeComponent();
				copySwapMEModel = new CopySwapMEModel(SystemResources.Frame);
				DataContext = copySwapMEModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public override void CleanUpResources()
		{
			try
			{
				// The page's copy/swap state is reset before the base class releases its
				// resources.
				ResetCopySwapMEState();
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnCopyClick(object sender, RoutedEventArgs e)
		{
			try
			{
				copySwapMEModel.Copy();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnSwapClick(object sender, RoutedEventArgs e)
		{
			try
			{
				copySwapMEModel.Swap();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnUndoClick(object sender, RoutedEventArgs e)
		{
			try
			{
				copySwapMEModel.Undo();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
