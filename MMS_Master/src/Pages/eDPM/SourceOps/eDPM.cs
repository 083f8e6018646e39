namespace MMS_Master.Pages.eDPM.SourceOps
{
	/// <summary>
	/// The eDPM source ops page under the name the main window registers it by (SWR and eDPM
	/// menus, Source Ops eDPM button). The page itself is SourceOps_eDPM.
	/// </summary>
	public class eDPM : SourceOps_eDPM
	{
	}
}
