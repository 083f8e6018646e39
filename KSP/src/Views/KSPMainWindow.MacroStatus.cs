using Devices;
using SharedEnums;

namespace KSP.Views
{
    public partial class KSPMainWindow
    {
        /// <summary>
        /// Status of a macro register (1-based) in the surface's macro status list, whose entries
        /// hold 0-based IDs. A register with no entry, or one that is stopped or idle, is EMPTY.
        /// </summary>
        private eMacroStatus GetCurrentlySelectedMacroStatus(int macro)
        {
            ListMacroStatus list = Devices.Frame.Instance.ListCollection.CurrentSurfaceMacroStatus as ListMacroStatus;
            if (list != null)
            {
                foreach (ListMacroStatus.MacroStatusDispItem item in list.ItemList)
                {
                    if (item.MacroID == macro - 1 && item.Status != eMacroStatus.NoActivity && item.Status != eMacroStatus.kMacroStop)
                    {
                        return item.Status;
                    }
                }
            }
            return eMacroStatus.EMPTY;
        }
    }
}
