namespace MMS_Master.Pages.DevicePages
{
	/// <summary>
	/// Save/load page for the Devices event list (hosted in Devices_EventList's FileOpsGrid). It
	/// works as the control window's event list file page does; FileOpsBase tells the two apart
	/// by their type names.
	/// </summary>
	public class Devices_EventList_FileOps : Devices_Control_EventList_FileOps
	{
	}
}
