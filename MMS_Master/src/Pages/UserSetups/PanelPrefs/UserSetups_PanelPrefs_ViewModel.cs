/*
 * Declares no members of its own; all behaviour comes from PageModelBase.
 */
using Devices;
using LogNut;
using SharedEnums;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
	public class UserSetups_PanelPrefs_ViewModel : PageModelBase
	{
		public UserSetups_PanelPrefs_ViewModel()
			: base()
		{
		}
	}
}
