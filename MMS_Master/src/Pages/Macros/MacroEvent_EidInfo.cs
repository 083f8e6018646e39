/*
 * Identifies one entry by a name and a number string and holds its device ID groups, the outermost
 * level of the nesting EidInfo, DeviceIDs, Payload, Data, BitData. The group list starts empty.
 */
using System.Collections.ObjectModel;

namespace MMS_Master.Pages.Macros
{
    public class MacroEvent_EidInfo
    {
        string name = string.Empty;
        string number = string.Empty;
        ObservableCollection<MacroEvent_DeviceIDs> deviceIDs = new ObservableCollection<MacroEvent_DeviceIDs>();

        public string Name { get { return name; } }
        public string Number { get { return number; } }
        public ObservableCollection<MacroEvent_DeviceIDs> DeviceIDs { get { return deviceIDs; } }

        public MacroEvent_EidInfo(string name, string number)
        {
            this.name = name;
            this.number = number;
        }
    }
}
