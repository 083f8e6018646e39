using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Folder names of one external device: the device's generic names list number 2. All
    /// subscription and item handling comes from ListGeneralItem.
    /// </summary>
    public class ListFolders : ListGeneralItem
    {
        public ListFolders(E_DID did, E_SubscribeFlags flag)
            : base(E_LID.kLIDNames, did, 2, flag)
        {
        }
    }
}
