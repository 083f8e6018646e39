using Devices;
using EmbeddedRouter.EmbeddedRoutingPackets;
using EmbeddedRouter.EmbeddedRoutingPackets.Notify;
using Enumerations;
using KEvents;
using LogNut;
using Salvos;
using Salvos.Logic.MatrixModel;
using SharedEnums;
using TimeoutThread;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
	/// <summary>
	/// Page model for panel preferences; it adds nothing to PageModelBase.
	/// </summary>
	public class UserSetups_PanelPrefs_ViewModel : PageModelBase
	{
		public UserSetups_PanelPrefs_ViewModel()
			: base()
		{
		}
	}
}
