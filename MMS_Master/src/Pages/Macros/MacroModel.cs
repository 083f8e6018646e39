/*
 * Holds the bindable row models for the macro page. MacroModel keeps its index and name in fields
 * and its id, run source and status in one MacroStatusStruct. MacroLogModel is a checkable log
 * line. Every setter raises OnPropertyChanged only when the new value differs from the stored one,
 * so assigning an equal value is silent.
 */
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Groups the three values that describe a macro's run state. Because this is a value type,
    /// StatusStruct hands callers a copy, and changing that copy does not change the model.
    /// </summary>
    public struct MacroStatusStruct
    {
        public int Id { get; set; }
        public eMacroRunSource RunSource { get; set; }
        public eMacroStatus Status { get; set; }
    }
    public class MacroModel : PageModelBase
    {
        private int index;
        private string name;
        private MacroStatusStruct statusStruct;

        /// <summary>
        /// Fields are written directly here, so no change notifications fire during construction;
        /// the type argument becomes RunSource.
        /// </summary>
        public MacroModel(int index, int id, eMacroRunSource type, string name, eMacroStatus state)
        {
            this.index = index;
            this.name = name;
            
            // statusStruct is a field, not a property, so its members can be assigned in place.
            statusStruct.Id = id;
            statusStruct.RunSource = type;
            statusStruct.Status = state;
        }

        public int Index
        {
            get { return index; }
            set
            {
                if (index != value)
                {
                    index = value;
                    OnPropertyChanged("Index");
                }
            }
        }
        public int ID
        {
            get { return statusStruct.Id; }
            set
            {
                if(statusStruct.Id != value)
                {
                    statusStruct.Id = value;
                    // The notification uses "ID", the property name, not the struct member name
                    // Id.
                    OnPropertyChanged("ID");
                }

            }
        }
        public eMacroRunSource Type
        {
            get
            {
                return statusStruct.RunSource;
            }
            set
            {
                if(statusStruct.RunSource != value)
                {
                    statusStruct.RunSource = value;
                    OnPropertyChanged("Type");
                }
            }
        }
        public eMacroStatus State
        {
            get
            {
                return statusStruct.Status;
            }
            set
            {
                if (statusStruct.Status != value)
                {
                    statusStruct.Status = value;
                    // StateString is derived from Status and has no setter of its own. Raising it
                    // here is what keeps bindings to the text in step; without it they would keep
                    // showing the old text.
                    OnPropertyChanged("State");
                    OnPropertyChanged("StateString");
                }
            }
        }
        
        public string StateString
        {
            get
            {
                // Play gives "Playing", PlayPause gives "Paused" and Rec gives "Recording". Stop
                // and any unmatched status both fall through to "Stopped".
                switch (statusStruct.Status)
                {
                    case eMacroStatus.Play:
                        return "Playing";
                    case eMacroStatus.PlayPause:
                        return "Paused";
                    case eMacroStatus.Stop:
                        return "Stopped";
                    case eMacroStatus.Rec:
                        return "Recording";
                }

                return "Stopped";
            }
        }
        public string Name
        {
            get { return name; }
            set
            {
                // String comparison is by value, so assigning the same text raises nothing.
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Maps the run source to a short label, for example CSPanelA gives "CS-A". Unmatched
        /// sources give an empty string. This is a method that raises no notification, so callers
        /// must call it again after Type changes.
        /// </summary>
        public string GetMacroType()
        {
            switch (statusStruct.RunSource)
            {
                case eMacroRunSource.GPI:
                    return "GPI";
                case eMacroRunSource.EMem:
                    return "E-MEM";
                case eMacroRunSource.CSPanelB:
                    return "CS-B";
                case eMacroRunSource.CSPanelA:
                    return "CS-A";
            }
            return "";
        }

        public MacroStatusStruct StatusStruct
        {
            get { return statusStruct; }
            private set { statusStruct = value; }
        }
    }

    public class MacroLogModel : PageModelBase 
    {
        private int index;
        private bool isChecked;
        private string macroInfo;

        /// <summary>
        /// Index and text are stored without notification, and IsChecked starts false.
        /// </summary>
        public MacroLogModel(int index, string macroInfo)
        {
            this.index = index;
            this.macroInfo = macroInfo;
        }

        public int Index
        {
            get { return index; }
            set
            {
                if (index != value)
                {
                    index = value;
                    OnPropertyChanged("Index");
                }
            }
        }
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
        
        public string MacroInfo
        {
            get { return macroInfo; }
            set
            {
                if (macroInfo != value)
                {
                    macroInfo = value;
                    OnPropertyChanged("MacroInfo");
                }
            }
        }

    }
}
