/*
 * Builds a CopySwapMattesModel over the shared frame, binds it as the page's DataContext, and
 * forwards the Copy, Swap and Undo clicks to it. Cleanup calls ResetCopySwapMatteState before the
 * base cleanup. Each method logs any exception instead of letting it propagate.
 */
using System;
using System.Windows;
using LogNut;

namespace MMS_Master.Pages.CopySwap
{
	/// <summary>
	/// Copy/swap mattes page: copies or swaps one matte onto another through CopySwapMattesModel.
	/// </summary>
	public partial class CopySwapMattes : PageBase
	{
		/// <summary>
		/// Stays null if construction throws before this is assigned; a later click then throws,
		/// and its handler logs it.
		/// </summary>
		private CopySwapMattesModel copySwapMattesModel;

		public CopySwapMattes()
		{
			try
			{
				InitializeComponent();
				copySwapMattesModel = new CopySwapMattesModel(SystemResources.Frame);
				DataContext = copySwapMattesModel;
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
				ResetCopySwapMatteState();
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
				copySwapMattesModel.Copy();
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
				copySwapMattesModel.Swap();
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
				// Undo turns IsUndoEnabled off, so it is offered again only after another copy or
				// swap.
				copySwapMattesModel.Undo();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
