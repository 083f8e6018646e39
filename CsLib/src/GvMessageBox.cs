/*
 * Builds and shows a modal message dialog in code. Every public entry point fills in the buttons,
 * type and timeout and calls Show. Show moves onto the dispatcher thread when needed, lays out a
 * type header, an optional instruction and text, and a button row, then blocks in ShowDialog. A
 * click stores that button's result in a local that Show returns; a dialog closed any other way,
 * the timer included, returns MessageBoxResult.None.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace CsLib
{
    public enum GvMessageBoxButtons
    {
        Ok,
        OkCancel,
        YesNo
    }

    public enum GvMessageBoxType
    {
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// The dialog behind Interlocution: a caption, an instruction in bold above the text, the
    /// buttons, and an optional timeout after which the dialog closes by itself. It is shown
    /// modally, on the application's thread, over the parent window when one is given.
    /// </summary>
    public static class GvMessageBox
    {
        /// <summary>
        /// A timeout of 0 leaves the dialog open until the user closes it.
        /// </summary>
        public static MessageBoxResult NotifyUser(string instruction, string text, string caption, GvMessageBoxButtons buttons, GvMessageBoxType type, Window parent, uint timeoutInSeconds)
        {
            return Show(instruction, text, caption, buttons, type, parent, timeoutInSeconds);
        }

        public static void NotifyUserOfMistake(string what, string caption, Window parent)
        {
            // A mistake notice has no instruction, only an OK button and no timeout.
            Show(null, what, caption, GvMessageBoxButtons.Ok, GvMessageBoxType.Warning, parent, 0);
        }

        /// <summary>The text to the user comes first; the text for the developer follows it.</summary>
        public static void NotifyUserOfError(string toUser, string toDeveloper, string caption, Exception exception, Window parent, uint timeoutInSeconds)
        {
            string text = toDeveloper;
            // The exception's message is used only when the developer text is null or blank:
            // toDeveloper "" with an exception whose message is "Disk full" shows "Disk full".
            if (string.IsNullOrWhiteSpace(text) && exception != null)
            {
                text = exception.Message;
            }
            Show(toUser, text, caption, GvMessageBoxButtons.Ok, GvMessageBoxType.Error, parent, timeoutInSeconds);
        }

        /// <summary>The caption is the application's titlebar prefix when it is an IApp.</summary>
        public static void ShowError(string text)
        {
            IApp app = Application.Current as IApp;
            // A prefix P gives the caption "P:  Error", with two spaces after the colon.
            string caption = (app != null) ? app.DialogTitlebarPrefix + ":  Error" : "Error";
            Show(null, text, caption, GvMessageBoxButtons.Ok, GvMessageBoxType.Error, null, 0);
        }

        private static MessageBoxResult Show(string instruction, string text, string caption, GvMessageBoxButtons buttons, GvMessageBoxType type, Window parent, uint timeoutInSeconds)
        {
            // With no current Application, the calling thread's own dispatcher is used, and it has
            // access from that thread.
            Dispatcher dispatcher = (Application.Current != null) ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            if (!dispatcher.CheckAccess())
            {
                // Invoke blocks the caller until the dialog closes on the dispatcher's thread,
                // then hands back its result; the recursive call passes the check above.
                return (MessageBoxResult)dispatcher.Invoke(new Func<MessageBoxResult>(() => Show(instruction, text, caption, buttons, type, parent, timeoutInSeconds)));
            }

            // Stays None unless a button click sets it.
            MessageBoxResult result = MessageBoxResult.None;
            var window = new Window
            {
                Title = caption ?? string.Empty,
                SizeToContent = SizeToContent.WidthAndHeight,
                MaxWidth = 640,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = (parent == null),
                WindowStartupLocation = (parent != null) ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen
            };
            // WPF throws when Owner is set to a window that has not been shown, so an unloaded
            // parent is not made the owner.
            if (parent != null && parent.IsLoaded)
            {
                window.Owner = parent;
            }

            var panel = new StackPanel { Margin = new Thickness(16) };
            var header = new TextBlock { Text = TypeMark(type), FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 6) };
            panel.Children.Add(header);
            // A null or blank instruction or text adds no line.
            if (!string.IsNullOrWhiteSpace(instruction))
            {
                panel.Children.Add(new TextBlock { Text = instruction, FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) });
            }
            if (!string.IsNullOrWhiteSpace(text))
            {
                panel.Children.Add(new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 12) });
            }

            var buttonRow = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            // Each click stores its result before closing, so the result is set by the time
            // ShowDialog returns.
            Action<string, MessageBoxResult, bool> addButton = (label, buttonResult, isDefault) =>
            {
                var button = new Button { Content = label, MinWidth = 80, Margin = new Thickness(6, 0, 0, 0), IsDefault = isDefault };
                button.Click += (s, e) => { result = buttonResult; window.Close(); };
                buttonRow.Children.Add(button);
            };
            // The first button is the default, so Enter picks OK or Yes; an unknown value gets a
            // single OK.
            switch (buttons)
            {
                case GvMessageBoxButtons.OkCancel:
                    addButton("OK", MessageBoxResult.OK, true);
                    addButton("Cancel", MessageBoxResult.Cancel, false);
                    break;
                case GvMessageBoxButtons.YesNo:
                    addButton("Yes", MessageBoxResult.Yes, true);
                    addButton("No", MessageBoxResult.No, false);
                    break;
                default:
                    addButton("OK", MessageBoxResult.OK, true);
                    break;
            }
            panel.Children.Add(buttonRow);
            window.Content = panel;

            DispatcherTimer timer = null;
            if (timeoutInSeconds > 0)
            {
                // When the time is up the dialog closes as though dismissed, with no result.
                timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(timeoutInSeconds) };
                // Stopping first keeps the timer from ticking again.
                timer.Tick += (s, e) => { timer.Stop(); window.Close(); };
                // Starting on Loaded makes the countdown begin once the dialog is shown, not while
                // it is built.
                window.Loaded += (s, e) => timer.Start();
            }

            // Blocks until a button, the timer or the window's close box closes the dialog.
            window.ShowDialog();
            if (timer != null)
            {
                // Stops a timer that is still running when a button closed the dialog before the
                // timeout.
                timer.Stop();
            }
            return result;
        }

        private static string TypeMark(GvMessageBoxType type)
        {
            switch (type)
            {
                case GvMessageBoxType.Warning: return "Warning";
                case GvMessageBoxType.Error: return "Error";
                // Information and any other value give "Information".
                default: return "Information";
            }
        }
    }
}
