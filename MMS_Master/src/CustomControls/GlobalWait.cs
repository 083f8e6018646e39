using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using LogNut;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A topmost "please wait" box that shows while the UI thread is busy. It runs on a thread of its
    /// own, so it can be shown when the UI thread itself is held.
    /// </summary>
    public static class GlobalWait
    {
        private static readonly object waitLock = new object();
        private static Window waitWindow;

        /// <summary>
        /// Shows the box with the message; a box already shown takes the new message.
        /// </summary>
        public static void DoWait(string message)
        {
            lock (waitLock)
            {
                if (waitWindow != null)
                {
                    Window shown = waitWindow;
                    shown.Dispatcher.BeginInvoke(new Action(() => shown.Content = message));
                    return;
                }
                using (ManualResetEvent created = new ManualResetEvent(false))
                {
                    Thread thread = new Thread(() =>
                    {
                        try
                        {
                            waitWindow = new Window
                            {
                                Content = message,
                                Topmost = true,
                                WindowStyle = WindowStyle.ToolWindow,
                                SizeToContent = SizeToContent.WidthAndHeight,
                                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                                ShowInTaskbar = false,
                                Padding = new Thickness(24)
                            };
                            waitWindow.Closed += (sender, e) => Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                            waitWindow.Show();
                        }
                        catch (Exception e)
                        {
                            LogManager.LogException(e);
                        }
                        finally
                        {
                            created.Set();
                        }
                        Dispatcher.Run();
                    });
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                    created.WaitOne();
                }
            }
        }

        /// <summary>
        /// Closes the box, if one is shown.
        /// </summary>
        public static void EndWait()
        {
            lock (waitLock)
            {
                if (waitWindow != null)
                {
                    Window shown = waitWindow;
                    waitWindow = null;
                    shown.Dispatcher.BeginInvoke(new Action(shown.Close));
                }
            }
        }
    }
}
