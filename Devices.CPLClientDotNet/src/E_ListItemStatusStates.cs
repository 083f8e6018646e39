/*
 * Six list-item status values, from ClearList at 0 through RecievingListData at 5.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_ListItemStatusStates
	{
		ClearList,
		NewItem,
		ModifiedItem,
		DeletedItem,
		Complete,
		RecievingListData
	}
}
