using System;
using LogNut;

namespace MMS_Master.Pages.EngSetup
{
	/// <summary>
	/// Engineering ports and devices page. Nothing in the tree describes its controls or a model for it, so it shows its title.
	/// </summary>
	public partial class Eng_PortsDevices : PageBase
	{
		public Eng_PortsDevices()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
