/*
 * Holds one selectable entry of a macro enumeration list: display text, a selected flag and a
 * number. Unlike the Gui wrappers, none of its setters raise change notifications.
 */
namespace MMS_Master.Pages.Macros
{
    public class MacroEnumData
    {
        private bool isSelected;
        private string displayName;
        private int number;

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        /// <summary>
        /// Leaves Number at its default of 0, for entries that need only a name and a selection
        /// state.
        /// </summary>
        public MacroEnumData(string displayName, bool isSelected)
        {
            this.displayName = displayName;
            this.isSelected = isSelected;
        }

        public MacroEnumData(string displayName, bool isSelected, int number)
        {
            this.displayName = displayName;
            this.isSelected = isSelected;
            this.number = number;
        }
    }
}
