/*
 * One row of the macro attachment page: a widget's name and RC number, the macro names and
 * attachment objects for its pre, replace and post slots, and display state. MacroAttach_ViewModel
 * fills in the names and attachments and pushes selection and focus changes through the two Update
 * methods. Each setter raises a change notification only when the value really changes.
 */
using System.Windows.Media;
using Devices;
using UIShared.ViewModel;

namespace MMS_Master.Pages.Macros
{
    public class WidgetModel:ModelBase
    {
        string widgetName;
        string preName;
        string replaceName;
        string postName;
        MacroAttachment preMacroAttachment;
        MacroAttachment replaceMacroAttachment;
        MacroAttachment postMacroAttachment;
        bool isHighlighted;
        bool isPreChecked;
        bool isPostChecked;
        bool isReplaceChecked;
        /// <summary>
        /// Default text brush from the app resource, with a white fallback; IsHighlighted switches
        /// between this brush and yellow.
        /// </summary>
        SolidColorBrush textBoxForeground = App.GetSolidColorBrushResource("TextActiveColor", "#FFFFFFFF");

        /// <summary>
        /// index receives the widget ID from the view model, not a position in a list; it is the
        /// value the layout helpers receive when relabelling.
        /// </summary>
        public WidgetModel(int index, int rcNumber, string name)
        {
            WidgetIndex = index;
            WidgetName = name;
            WidgetRCNumber = rcNumber;
        }
        /// <summary>
        /// Copied from the panel widget's RCNumber, the value WidgetFilter keys its tables on.
        /// </summary>
        public int WidgetRCNumber { get; private set; }
        public int WidgetIndex { get; private set; }
        public string WidgetName
        {
            get
            {
                return widgetName;
            }
            set
            {
                if (widgetName != value)
                {
                    widgetName = value;
                    OnPropertyChanged("WidgetName");
                }
            }
        }
        public string PreName
        {
            get
            {
                return preName;
            }
            set
            {
                if (preName != value)
                {
                    preName = value;
                    OnPropertyChanged("PreName");
                }
            }
        }
        public string ReplaceName
        {
            get
            {
                return replaceName;
            }
            set
            {
                if (replaceName != value)
                {
                    replaceName = value;
                    OnPropertyChanged("ReplaceName");
                }
            }
        }
        public string PostName
        {
            get
            {
                return postName;
            }
            set
            {
                if (postName != value)
                {
                    postName = value;
                    OnPropertyChanged("PostName");
                }
            }
        }
        public MacroAttachment PreMacroAttachment
        {
            get
            {
                return preMacroAttachment;
            }
            set
            {
                if (preMacroAttachment != value)
                {
                    preMacroAttachment = value;
                    OnPropertyChanged("PreMacroAttachment");
                }
            }
        }
        public MacroAttachment ReplaceMacroAttachment
        {
            get
            {
                return replaceMacroAttachment;
            }
            set
            {
                if (replaceMacroAttachment != value)
                {
                    replaceMacroAttachment = value;
                    OnPropertyChanged("ReplaceMacroAttachment");
                }
            }
        }
        public MacroAttachment PostMacroAttachment
        {
            get
            {
                return postMacroAttachment;
            }
            set
            {
                if (postMacroAttachment != value)
                {
                    postMacroAttachment = value;
                    OnPropertyChanged("PostMacroAttachment");
                }
            }
        }
        public bool IsHighlighted
        {
            get
            {
                return isHighlighted;
            }
            set
            {
                // IsHighlighted raises no change notification of its own; bindings see the change
                // only through TextBoxForeground, which turns yellow when highlighted and returns
                // to the resource brush otherwise.
                if (isHighlighted != value)
                {
                    isHighlighted = value;
                    if (IsHighlighted.Equals(true))
                    {
                        TextBoxForeground = Brushes.Yellow;
                    }
                    else
                    {
                        TextBoxForeground = App.GetSolidColorBrushResource("TextActiveColor", "#FFFFFFFF");
                    }
                }
            }
        }
        public SolidColorBrush TextBoxForeground
        {
            get
            {
                return textBoxForeground;
            }
            set
            {
                if (textBoxForeground != value)
                {
                    textBoxForeground = value;
                    OnPropertyChanged("TextBoxForeground");
                }
            }
        }
        /// <summary>
        /// Each check mark is true when its slot holds the parent's selected attachment, compared
        /// with ==, so the row shows which of its slots is the current selection.
        /// </summary>
        public void UpdateFromSelectedMacroAttachment(MacroAttach_ViewModel parent)
        {
            IsPreChecked = PreMacroAttachment == parent.SelectedMacroAttachment;
            IsPostChecked = PostMacroAttachment == parent.SelectedMacroAttachment;
            IsReplaceChecked = ReplaceMacroAttachment == parent.SelectedMacroAttachment;
        }
        /// <summary>
        /// Matches by name, not by object, so every row whose current name equals the focus
        /// widget's name is highlighted, and names changed by the layout updates change the match.
        /// </summary>
        public void UpdateFromWidgetToFocus(MacroAttach_ViewModel parent)
        {
            if (parent.WidgetToFocus != null)
            {
                IsHighlighted = WidgetName.Equals(parent.WidgetToFocus.WidgetName);
            }
            else
            {
                IsHighlighted = false;
            }
        }
        /// <summary>
        /// The check marks have private setters, so they change only through
        /// UpdateFromSelectedMacroAttachment.
        /// </summary>
        public bool IsPreChecked
        {
            get
            {
                return isPreChecked;
            }
            private set
            {
                if (isPreChecked != value)
                {
                    isPreChecked = value;
                    OnPropertyChanged("IsPreChecked");
                }
            }
        }
        public bool IsPostChecked
        {
            get
            {
                return isPostChecked;
            }
            private set
            {
                if (isPostChecked != value)
                {
                    isPostChecked = value;
                    OnPropertyChanged("IsPostChecked");
                }
            }
        }
        public bool IsReplaceChecked
        {
            get
            {
                return isReplaceChecked;
            }
            private set
            {
                if (isReplaceChecked != value)
                {
                    isReplaceChecked = value;
                    OnPropertyChanged("IsReplaceChecked");
                }
            }
        }
    }
}
