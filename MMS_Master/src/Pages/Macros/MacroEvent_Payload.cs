/*
 * Describes one payload by its number and total byte count, both strings, and collects its data
 * fields in Datas, which starts empty. Nothing here checks the fields against TotalBytes.
 */
using System.Collections.ObjectModel;

namespace MMS_Master.Pages.Macros
{
    public class MacroEvent_Payload
    {
        string number = string.Empty;
        string totalBytes = string.Empty;
        ObservableCollection<MacroEvent_Data> datas = new ObservableCollection<MacroEvent_Data>();

        public string Number { get { return number; } }
        public string TotalBytes { get { return totalBytes; } }
        public ObservableCollection<MacroEvent_Data> Datas { get { return datas; } }

        public MacroEvent_Payload(string number, string totalBytes)
        {
            this.number = number;
            this.totalBytes = totalBytes;
        }
    }
}
