/*
 * Shows a WPF window that works as a custom message box, laid out in XAML with a title, a message,
 * three icon images and OK, Cancel, Yes and No buttons. The constructor fills in the text and
 * picks the visible buttons through SetProperties, centres the window over the main window, and
 * applies default icon, panel style and cancel-only state. The MMS_Icon, Type and IsCancelOnly
 * setters then change the named XAML elements directly. Each time the window becomes visible,
 * OnWindowVisibleChanged resizes and re-centres it. Each button handler raises DialogBoxClicked,
 * records the outcome in isAccepted and Tag, and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Defines the <see cref="Dialog_Box" />
    /// </summary>
    public partial class Dialog_Box : System.Windows.Window
    {
        #region Fields

        /// <summary>
        /// Defines the PanelStyleProperty.
        /// </summary>
        public static DependencyProperty PanelStyleProperty =
            DependencyProperty.Register(
                "PanelStyle",
                typeof(Style),
                typeof(Dialog_Box));

        /// <summary>
        /// Backing field for MMS_Icon; the property setter keeps the three icon images in step with
        /// it.
        /// </summary>
        private DialogBoxIcon mms_icon;

        /// <summary>
        /// Backing field for Type; of all values, only "eDPM" changes anything.
        /// </summary>
        private string type;

        /// <summary>
        /// Starts false; the Yes and OK handlers set it true and the No and Cancel handlers set it
        /// false, so closing the window any other way leaves it false.
        /// </summary>
        private bool isAccepted;

        private bool isCancelOnly;

        #endregion

        #region eventHandlers

        /// <summary>
        /// Defines the <see cref="DialogBoxEventHandler" />.
        /// </summary>
        /// <param name="sender">.</param>
        /// <param name="e">.</param>
        public delegate void DialogBoxEventHandler(object sender, DialogBoxEventArgs e);

        /// <summary>
        /// Defines the DialogBoxClicked.
        /// </summary>
        public event DialogBoxEventHandler DialogBoxClicked;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Dialog_Box"/> class.
        /// </summary>
        /// <param name="title">The title<see cref="string"/>.</param>
        /// <param name="message">The message<see cref="string"/>.</param>
        /// <param name="buttons">The buttons<see cref="MessageBoxButton"/>.</param>
        public Dialog_Box(string title, string message, System.Windows.MessageBoxButton buttons)
        {
            // Must run first, because SetProperties and the property setters below write to named
            // XAML elements such as okButton and error_icon.
            this.InitializeComponent();

            // Runs before IsCancelOnly is set, and setting it to false leaves the buttons alone,
            // so the button set chosen here survives construction.
            this.SetProperties(title, message, buttons);

            // Centres vertically using the window's XAML height, e.g. main Top 100, Height 800 and
            // dialog Height 200 give 100 + (400 - 100) = 400; OnWindowVisibleChanged later
            // recomputes this with the resized dimensions.
            this.Top = System.Windows.Application.Current.MainWindow.Top +
                       (((System.Windows.Application.Current.MainWindow.Height / 2) - (this.Height / 2)));

            this.Left = System.Windows.Application.Current.MainWindow.Left +
                        (((System.Windows.Application.Current.MainWindow.Width / 2) - (this.Width / 2)));

            // Hides all three icons; callers set MMS_Icon after construction to show one.
            this.MMS_Icon = DialogBoxIcon.None;

            // FindResource throws if no resource with this key is reachable from the window.
            this.PanelStyle = (Style)this.FindResource("swrPanelControlStyle");

            // Only records the field, since the setter acts on true alone.
            this.IsCancelOnly = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the PanelStyle.
        /// </summary>
        public Style PanelStyle
        {
            get
            {
                // Being a dependency property, PanelStyle can be bound or styled from XAML as well
                // as set from code.
                return (Style)this.GetValue(PanelStyleProperty);
            }

            set
            {
                this.SetValue(PanelStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the MMS_Icon.
        /// </summary>
        public DialogBoxIcon MMS_Icon
        {
            get
            {
                return this.mms_icon;
            }
            set
            {
                this.mms_icon = value;

                // Caution and Warning both show warning_icon, and Confirmation and Info both show
                // info_icon; None or any other value hides all three. Hidden keeps each image's
                // layout space, unlike Collapsed.
                if (this.mms_icon.Equals(DialogBoxIcon.Error))
                {
                    this.error_icon.Visibility = Visibility.Visible;
                    this.warning_icon.Visibility = Visibility.Hidden;
                    this.info_icon.Visibility = Visibility.Hidden;
                }
                else if (this.mms_icon.Equals(DialogBoxIcon.Caution))
                {
                    this.error_icon.Visibility = Visibility.Hidden;
                    this.warning_icon.Visibility = Visibility.Visible;
                    this.info_icon.Visibility = Visibility.Hidden;
                }
                else if (this.mms_icon.Equals(DialogBoxIcon.Warning))
                {
                    this.error_icon.Visibility = Visibility.Hidden;
                    this.warning_icon.Visibility = Visibility.Visible;
                    this.info_icon.Visibility = Visibility.Hidden;
                }
                else if (this.mms_icon.Equals(DialogBoxIcon.Confirmation))
                {
                    this.error_icon.Visibility = Visibility.Hidden;
                    this.warning_icon.Visibility = Visibility.Hidden;
                    this.info_icon.Visibility = Visibility.Visible;
                }
                else if (this.mms_icon.Equals(DialogBoxIcon.Info))
                {
                    this.error_icon.Visibility = Visibility.Hidden;
                    this.warning_icon.Visibility = Visibility.Hidden;
                    this.info_icon.Visibility = Visibility.Visible;
                }
                else
                {
                    this.error_icon.Visibility = Visibility.Hidden;
                    this.warning_icon.Visibility = Visibility.Hidden;
                    this.info_icon.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;

                // The comparison is case-sensitive; any other value leaves the panel style as it
                // was rather than restoring the default.
                if (this.type.Equals("eDPM"))
                {
                    // Sets Panel.Style directly, so the PanelStyle property keeps its previous
                    // value.
                    this.Panel.Style = (Style)this.FindResource("eDPM_PanelControl");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsAccepted.
        /// </summary>
        public bool IsAccepted
        {
            get
            {
                // Only the button handlers change this, after DialogBoxClicked has been raised.
                return this.isAccepted;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsCancelOnly.
        /// </summary>
        public bool IsCancelOnly
        {
            get
            {
                return this.isCancelOnly;
            }
            set
            {
                this.isCancelOnly = value;

                // Setting false does not bring back the hidden buttons; SetProperties must be
                // called again for that. Calling SetProperties after setting true overrides the
                // cancel-only layout.
                if (this.isCancelOnly)
                {
                    this.okButton.Visibility = Visibility.Hidden;
                    this.cancelButton.Visibility = Visibility.Visible;
                    this.yesButton.Visibility = Visibility.Hidden;
                    this.noButton.Visibility = Visibility.Hidden;
                }
            }
        }
        #endregion

        #region Event handlers and public methods

        /// <summary>
        /// The OnWindowVisibleChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="DependencyPropertyChangedEventArgs"/>.</param>
        private void OnWindowVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue carries the window's new IsVisible value.
                var visible = Convert.ToBoolean(e.NewValue);

                // Nothing is resized when the window is being hidden.
                if (!visible)
                {
                    return;
                }

                // With the main window normal or maximized, the dialog is sized from it, e.g. main
                // Width 1600 and Left 0 give dialog Width 560 and Left 0 + 800 - 280 = 520.
                if (System.Windows.Application.Current.MainWindow.WindowState != System.Windows.WindowState.Minimized)
                {
                    this.Width = System.Windows.Application.Current.MainWindow.Width * 0.35;
                    this.Height = System.Windows.Application.Current.MainWindow.Height * 0.25;

                    this.Top = System.Windows.Application.Current.MainWindow.Top +
                               (((System.Windows.Application.Current.MainWindow.Height / 2) - (this.Height / 2)));

                    this.Left = System.Windows.Application.Current.MainWindow.Left +
                                (((System.Windows.Application.Current.MainWindow.Width / 2) - (this.Width / 2)));
                }
                else
                {
                    // While the main window is minimized, the size comes from App.DisplayWidth and
                    // App.DisplayHeight and the offset from the main window's CurrentTopPosition
                    // and CurrentLeftPosition, which needs the main window to be an MMS_Window1.
                    this.Width = App.DisplayWidth * 0.35;
                    this.Height = App.DisplayHeight * 0.25;

                    this.Top = ((MMS_Window1)System.Windows.Application.Current.MainWindow).CurrentTopPosition +
                               ((App.DisplayHeight / 2) - (this.Height / 2));

                    this.Left = ((MMS_Window1)System.Windows.Application.Current.MainWindow).CurrentLeftPosition +
                                ((App.DisplayWidth / 2) - (this.Width / 2));
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed cast or a missing main window, is logged and
                // swallowed, leaving the size and position the window had before.
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The SetProperties.
        /// </summary>
        /// <param name="title">The title<see cref="string"/>.</param>
        /// <param name="message">The message<see cref="string"/>.</param>
        /// <param name="buttons">The buttons<see cref="MessageBoxButton"/>.</param>
        public void SetProperties(string title, string message, MessageBoxButton buttons)
        {
            // Title and message are assigned as given, with no trimming or null check of their
            // own.
            this.messageBoxTitle.Text = title;
            this.messageTextBox.Text = message;

            // Every defined MessageBoxButton value has its own case; only YesNoCancel combines
            // Cancel with Yes and No.
            switch (buttons)
            {
                case MessageBoxButton.OKCancel:
                    {
                        this.okButton.Visibility = Visibility.Visible;
                        this.cancelButton.Visibility = Visibility.Visible;
                        this.yesButton.Visibility = Visibility.Hidden;
                        this.noButton.Visibility = Visibility.Hidden;
                    }
                    break;

                case MessageBoxButton.YesNo:
                    {
                        this.okButton.Visibility = Visibility.Hidden;
                        this.cancelButton.Visibility = Visibility.Hidden;
                        this.yesButton.Visibility = Visibility.Visible;
                        this.noButton.Visibility = Visibility.Visible;
                    }
                    break;

                case MessageBoxButton.YesNoCancel:
                    {
                        this.okButton.Visibility = Visibility.Hidden;
                        this.cancelButton.Visibility = Visibility.Visible;
                        this.yesButton.Visibility = Visibility.Visible;
                        this.noButton.Visibility = Visibility.Visible;
                    }
                    break;

                case MessageBoxButton.OK:
                    {
                        this.okButton.Visibility = Visibility.Visible;
                        this.cancelButton.Visibility = Visibility.Hidden;
                        this.yesButton.Visibility = Visibility.Hidden;
                        this.noButton.Visibility = Visibility.Hidden;
                    }
                    break;

                // Reached only by an integer cast to MessageBoxButton that matches no defined
                // member, and falls back to the OK-only layout.
                default:
                    {
                        this.okButton.Visibility = Visibility.Visible;
                        this.cancelButton.Visibility = Visibility.Hidden;
                        this.yesButton.Visibility = Visibility.Hidden;
                        this.noButton.Visibility = Visibility.Hidden;
                    }
                    break;
            }
        }
        /// <summary>
        /// The OnNoButtonClicked.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/>.</param>
        private void OnNoButtonClicked(object sender, RoutedEventArgs e)
        {
            // The event is raised before isAccepted and Tag are updated, so a handler reading
            // IsAccepted or Tag sees the values from before this click.
            if (this.DialogBoxClicked != null)
            {
                this.DialogBoxClicked(this, new DialogBoxEventArgs(System.Windows.Forms.DialogResult.No, ""));
            }

            this.isAccepted = false;
            // Tag holds the Windows Forms result, so a caller can tell No from Cancel after Close
            // even when the window was shown modelessly.
            this.Tag = System.Windows.Forms.DialogResult.No;

            // DialogResult is never set here, so a ShowDialog call returns false for both No and
            // Cancel; Tag or the event argument tells them apart.
            this.Close();
        }

        /// <summary>
        /// The OnYesButtonClicked.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/>.</param>
        private void OnYesButtonClicked(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult is only valid on a window opened with ShowDialog; WPF
            // throws otherwise, so a modeless window skips it. Yes and OK set it. No and
            // Cancel never set it.
            try
            {
                this.DialogResult = true;
            }
            catch (InvalidOperationException)
            {
            }

            if (this.DialogBoxClicked != null)
            {
                // Handlers get DialogResult.Yes and an empty UserText.
                this.DialogBoxClicked(this, new DialogBoxEventArgs(System.Windows.Forms.DialogResult.Yes, ""));
            }

            this.isAccepted = true;
            // A ShowDialog caller gets true from both Yes and OK; Tag keeps them apart.
            this.Tag = System.Windows.Forms.DialogResult.Yes;

            this.Close();
        }

        /// <summary>
        /// The OnOkButtonClicked.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/>.</param>
        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same modal-only handling as in OnYesButtonClicked.
                this.DialogResult = true;
            }
            catch (InvalidOperationException)
            {
            }

            if (this.DialogBoxClicked != null)
            {
                // Handlers get DialogResult.OK, distinct from Yes, with an empty UserText.
                this.DialogBoxClicked(this, new DialogBoxEventArgs(System.Windows.Forms.DialogResult.OK, ""));
            }

            this.isAccepted = true;
            // isAccepted is true for both OK and Yes, so IsAccepted alone cannot tell them apart.
            this.Tag = System.Windows.Forms.DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// The OnCancelButtonClicked.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/>.</param>
        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            if (this.DialogBoxClicked != null)
            {
                // Raised before isAccepted and Tag change, in the same order as the other
                // handlers.
                this.DialogBoxClicked(this, new DialogBoxEventArgs(System.Windows.Forms.DialogResult.Cancel, ""));
            }

            this.isAccepted = false;
            // Cancel leaves isAccepted false, the same as No.
            this.Tag = System.Windows.Forms.DialogResult.Cancel;

            this.Close();
        }

        #endregion
    }

    /// <summary>
    /// Defines the <see cref="DialogBoxEventArgs" />
    /// </summary>
    public class DialogBoxEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Defines the result.
        /// </summary>
        private System.Windows.Forms.DialogResult result;

        /// <summary>
        /// Defines the userText.
        /// </summary>
        private string userText;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogBoxEventArgs"/> class.
        /// </summary>
        /// <param name="result">The result<see cref="DialogResult"/>.</param>
        /// <param name="userText">The userText<see cref="string"/>.</param>
        public DialogBoxEventArgs(System.Windows.Forms.DialogResult result, string userText)
        {
            // Dialog_Box always passes an empty string for userText and one of Yes, No, OK or
            // Cancel for result; both values are fixed once the object is built.
            this.result = result;
            this.userText = userText;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Result.
        /// </summary>
        public System.Windows.Forms.DialogResult Result
        {
            get
            {
                // Listeners of DialogBoxClicked read this to learn which button was pressed.
                return this.result;
            }
        }

        /// <summary>
        /// Gets the UserText.
        /// </summary>
        public string UserText
        {
            get
            {
                // Returns the text given at construction, unchanged.
                return this.userText;
            }
        }
        #endregion
    }
}
