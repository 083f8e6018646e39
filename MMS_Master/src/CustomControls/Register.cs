using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UIShared.ViewModel;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A list of registers (macros) to pick from. Picking one raises RegisterSelect (or
    /// RegisterRecall, RegisterSelectCommand, as the page binds) with its RegisterItem.
    /// </summary>
    public class Register : ItemsControl
    {
        /// <summary>
        /// One register of the list.
        /// </summary>
        public class RegisterItem : ModelBase
        {
            private int registerNumber;
            private string registerName;
            private string registerPanelName;
            private string registerComment;
            private bool isEnabled;

            public int RegisterNumber
            {
                get { return registerNumber; }
                set { registerNumber = value; OnPropertyChanged("RegisterNumber"); }
            }

            public string RegisterName
            {
                get { return registerName; }
                set { registerName = value; OnPropertyChanged("RegisterName"); }
            }

            public string RegisterPanelName
            {
                get { return registerPanelName; }
                set { registerPanelName = value; OnPropertyChanged("RegisterPanelName"); }
            }

            public string RegisterComment
            {
                get { return registerComment; }
                set { registerComment = value; OnPropertyChanged("RegisterComment"); }
            }

            public bool IsEnabled
            {
                get { return isEnabled; }
                set { isEnabled = value; OnPropertyChanged("IsEnabled"); }
            }
        }

        public static readonly RoutedCommand RegisterSelect = new RoutedCommand("RegisterSelect", typeof(Register));

        public static readonly RoutedCommand RegisterRecall = new RoutedCommand("RegisterRecall", typeof(Register));

        public static readonly RoutedCommand RegisterSelectCommand = new RoutedCommand("RegisterSelectCommand", typeof(Register));

        public static readonly DependencyProperty IsForceNoRegisterCheckedProperty =
            DependencyProperty.Register("IsForceNoRegisterChecked", typeof(bool), typeof(Register));

        /// <summary>
        /// Whether the "no register" choice is forced on, when the other side is not a single
        /// register.
        /// </summary>
        public bool IsForceNoRegisterChecked
        {
            get { return (bool)GetValue(IsForceNoRegisterCheckedProperty); }
            set { SetValue(IsForceNoRegisterCheckedProperty, value); }
        }

        public Register()
        {
            this.DisplayMemberPath = "RegisterName";
        }

        /// <summary>
        /// Each register of the list is a button; one that is not enabled ("None") cannot be picked.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MMS_Button();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MMS_Button;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            MMS_Button button = (MMS_Button)element;
            button.SetBinding(IsEnabledProperty, "IsEnabled");
            button.Click += OnRegisterClick;
        }

        /// <summary>
        /// Raises, from this list, the first of its commands that the page binds around it, with
        /// the picked RegisterItem as the parameter.
        /// </summary>
        private void OnRegisterClick(object sender, RoutedEventArgs e)
        {
            object item = ((MMS_Button)sender).DataContext;
            foreach (RoutedCommand command in new RoutedCommand[] { RegisterSelect, RegisterRecall, RegisterSelectCommand })
            {
                if (command.CanExecute(item, this))
                {
                    command.Execute(item, this);
                    return;
                }
            }
        }
    }
}
