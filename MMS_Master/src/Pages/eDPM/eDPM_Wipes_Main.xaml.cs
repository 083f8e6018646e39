namespace MMS_Master.Pages.eDPM
{
	/// <summary>
	/// The wipe page of the eDPM menu: the same page as Wipes_Main, over the shared Wipes_ViewModel.
	/// </summary>
	public class eDPM_Wipes_Main : Wipes_Main
	{
	}
}
