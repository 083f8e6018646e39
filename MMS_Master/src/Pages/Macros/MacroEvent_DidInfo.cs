/*
 * Pairs a display name with a number string for one device ID entry; the constructor sets both
 * once and they are read-only after that.
 */
namespace MMS_Master.Pages.Macros
{
    public class MacroEvent_DidInfo
    {
        string displayName = string.Empty;
        string number = string.Empty;

        public string DisplayName { get { return displayName; } }
        public string Number { get { return number; } }

        public MacroEvent_DidInfo(string displayName, string number)
        {
            this.displayName = displayName;
            this.number = number;
        }
    }
}
