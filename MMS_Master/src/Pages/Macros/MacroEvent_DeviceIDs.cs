/*
 * Groups device ID entries with their matching payload layouts, all sharing one enum set. Both
 * collections start empty and callers fill them through their properties, while the enum set is
 * fixed at construction.
 */
using System.Collections.ObjectModel;

namespace MMS_Master.Pages.Macros
{
    public class MacroEvent_DeviceIDs
    {
        ObservableCollection<MacroEvent_DidInfo> dids = new ObservableCollection<MacroEvent_DidInfo>();
        ObservableCollection<MacroEvent_Payload> payloads = new ObservableCollection<MacroEvent_Payload>();
        MacroEvent_EnumSet enumSet;

        public ObservableCollection<MacroEvent_DidInfo> Dids { get { return dids; } }
        public ObservableCollection<MacroEvent_Payload> Payloads { get { return payloads; } }
        public MacroEvent_EnumSet EnumSet { get { return enumSet; } }

        public MacroEvent_DeviceIDs(MacroEvent_EnumSet enumSet)
        {
            this.enumSet = enumSet;
        }
    }
}
