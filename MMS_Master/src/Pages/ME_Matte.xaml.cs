using System;

using Devices;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Interaction logic for ME_Matte.xaml: the mattes of the delegated ME, keyer or wipe. All state
	/// lives in the shared MatteModel.
	/// </summary>
	public partial class ME_Matte : PageBase
	{
		public ME_Matte()
		{
			try
			{
				InitializeComponent();
				this.DataContext = MatteModel.Instance;
				this.PageModel = MatteModel.Instance;
				Resubscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public MatteModel ViewModel
		{
			get { return MatteModel.Instance; }
		}

		public override void CleanUpResources()
		{
			try
			{
				this.PageModel.Unsubscribe();
				this.PageModel.ResetState();
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public override void Resubscribe()
		{
			try
			{
				this.PageModel.Subscribe();
				base.Resubscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public override void SelectSubDelegation(SubDelegation subdelegation)
		{
			ViewModel.SelectSubDelegation(subdelegation);
		}
	}
}
