/*
 * Shows modal numeric and IP address keypad dialogs over the main window and converts what the
 * user typed into a port, an integer or an IPAddress. Each DisplayKeyPad variant stores a dialog
 * in a shared field, resets its Tag to false, shows it modally and then reads Tag; only the Enter
 * handlers set Tag to true, so any other way of closing falls back to the value passed in. The two
 * Enter handlers differ only in whether a dot entry is replaced with the dialog's KnobMax before
 * the caller reads Input. Every finally block clears the shared field, so a later call does not
 * reuse this dialog.
 */
using Devices;
using LogNut;
using MMS_Master;
using MMS_Master.CustomControls;
using MMS_Master.Models;
using MMS_Master.Pages;
using SharedEnums;
using System;
using System.ComponentModel;
using System.Net;
using System.Windows;
using System.Windows.Controls;


namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        #region Keypad Responses
        /// <summary>
        /// Returns the accepted port, or defaultPort when the entry is empty, unparseable or above
        /// maxNumPort. useDefault is only ever set to true here, so the caller must initialise it
        /// to false.
        /// </summary>
        public UInt32 DisplayKeyPad(String msgHeader, String value, Boolean isShowDeletePort, UInt32 defaultPort, ref Boolean useDefault)
        {
            UInt32 newRxPort = defaultPort;
            try
            {
                if (_keypad == null)
                {
                    _keypad = new SWR_Num_Input();
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                    // KnobMax matters beyond the dialog's range, because OnKeypadEnter writes it
                    // into Input when a dot is entered.
                    _keypad.KnobMax = 65536;
                    _keypad.KnobMin = 0;
                    _keypad.Owner = App.Current.MainWindow;
                }
                _keypad.HeaderMsg = msgHeader;
                _keypad.Input = value;
                // Reset before showing so that an accept from an earlier use of the dialog is not
                // mistaken for this one.
                _keypad.Tag = false;
                _keypad.Height = App.Current.MainWindow.Height * 0.52;

                Boolean? dialogResult = _keypad.ShowDialog();

                // Tag, not the dialog result, tells an Enter press apart from a cancel or other
                // close.
                if (dialogResult.HasValue && (Boolean)_keypad.Tag)
                {
                    String tempString = _keypad.Input.ToString();
                    if (String.IsNullOrEmpty(tempString) || tempString == ".")
                    {
                        // newRxPort still holds defaultPort at this point, so that value is
                        // returned together with the flag.
                        useDefault = true;
                    }
                    else
                    {
                        // A failed TryParse leaves 0 in newRxPort, so the default has to be
                        // restored explicitly.
                        if (!UInt32.TryParse(tempString, out newRxPort))
                            newRxPort = defaultPort;
                    }
                    // For example, a dot entry becomes 65536 through OnKeypadEnter; if that is
                    // greater than maxNumPort, defaultPort is returned instead.
                    if (newRxPort > maxNumPort)
                        newRxPort = defaultPort;
                }
                else
                {
                    // On cancel the original text is returned. If it is not a valid unsigned
                    // number, Convert throws, the exception is logged and defaultPort is returned.
                    newRxPort = Convert.ToUInt32(value);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                _keypad = null;
            }

            return newRxPort;
        }

        /// <summary>
        /// Returns the accepted integer, or 1 when the entry is empty, a dot or unparseable. If the
        /// cancel path cannot convert value, it also returns 1.
        /// </summary>
        public int DisplayKeyPad(String msgHeader, String value, int min, int max)
        {
            int newRestAttempts = 1;
            try
            {
                if (_keypad == null)
                {
                    _keypad = new SWR_Num_Input();
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                    // Because OnKeypadEnter is wired here, a dot entry becomes max before it is
                    // parsed.
                    _keypad.KnobMax = max;
                    _keypad.KnobMin = min;
                    _keypad.Owner = App.Current.MainWindow;
                }
                _keypad.HeaderMsg = msgHeader;
                _keypad.Input = value;
                _keypad.Tag = false;
                _keypad.Height = App.Current.MainWindow.Height * 0.52;

                Boolean? dialogResult = _keypad.ShowDialog();

                if (dialogResult.HasValue && (Boolean)_keypad.Tag)
                {
                    String tempString = _keypad.Input.ToString();
                    if (!String.IsNullOrEmpty(tempString) && tempString != ".")
                    {
                        if (!Int32.TryParse(tempString, out newRestAttempts))
                            newRestAttempts = 1;
                    }
                    else
                    {
                        newRestAttempts = 1;
                    }
                }
                else
                {
                    newRestAttempts = Convert.ToInt32(value);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                _keypad = null;
            }

            return newRestAttempts;
        }

        /// <summary>
        /// Wired to OnPayloadTypeKeypadEnter, so a dot stays a dot and raises useDefault rather
        /// than becoming max. The return value in that case is 1, so the caller must check the
        /// flag.
        /// </summary>
        public int DisplayKeyPad(String msgHeader, String value, int min, int max, ref Boolean useDefault)
        {
            int newRestAttempts = 1;
            try
            {
                if (_keypad == null)
                {
                    _keypad = new SWR_Num_Input();
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnPayloadTypeKeypadEnter);
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                    _keypad.KnobMax = max;
                    _keypad.KnobMin = min;
                    _keypad.Owner = App.Current.MainWindow;
                }
                _keypad.HeaderMsg = msgHeader;
                _keypad.Input = value;
                _keypad.Tag = false;
                _keypad.Height = App.Current.MainWindow.Height * 0.52;

                Boolean? dialogResult = _keypad.ShowDialog();

                if (dialogResult.HasValue && (Boolean)_keypad.Tag)
                {
                    String tempString = _keypad.Input.ToString();
                    if (String.IsNullOrEmpty(tempString) || tempString == ".")
                    {
                        useDefault = true;
                    }
                    else
                    {
                        // A failed TryParse leaves 0, so 1 is restored to match the other
                        // fallbacks.
                        if (!Int32.TryParse(tempString, out newRestAttempts))
                            newRestAttempts = 1;
                    }
                }
                else
                {
                    newRestAttempts = Convert.ToInt32(value);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                _keypad = null;
            }

            return newRestAttempts;
        }

        /// <summary>
        /// Runs when Enter is pressed. It stores the accepted value in Input, swapping a dot for
        /// KnobMax, then marks acceptance in Tag. Hiding the window lets the modal ShowDialog call
        /// in DisplayKeyPad return.
        /// </summary>
        private void OnKeypadEnter(object sender, Object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            if (MMSMasterHelper.IsDot(Value))
            {
                _keypad.Input = _keypad.KnobMax;
            }
            else
            {
                _keypad.Input = Value;
            }
            _keypad.Tag = true;
            _keypad.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Same as OnKeypadEnter except that a dot entry leaves Input unchanged, which is how the
        /// useDefault overload detects it.
        /// </summary>
        private void OnPayloadTypeKeypadEnter(object sender, Object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            //Do NOT convert the returned "." value to knobmax
            if (!MMSMasterHelper.IsDot(Value))
            {
                _keypad.Input = Value;
            }
            _keypad.Tag = true;
            _keypad.Visibility = Visibility.Collapsed;
        }

        public IPAddress DisplayIPAddressKeyPad(String msgHeader, String value)
        {
            IPAddress newIpAddr = null;
            try
            {
                if (_ipKeypad == null)
                {
                    _ipKeypad = new IP_Numerical_Input();
                    _ipKeypad.Enter += new IP_Numerical_Input.EnterEventHandler(OnIPAddressEnter);
                    _ipKeypad.Cancel += new IP_Numerical_Input.CancelEventHandler(OnIPKeypadCancel);
                    _ipKeypad.Owner = App.Current.MainWindow;
                }
                _ipKeypad.HeaderMsg = msgHeader;
                _ipKeypad.Input = value;
                _ipKeypad.Tag = false;
                // Clears any warning text left over from an earlier use of the dialog.
                _ipKeypad.Msg_Box.Text = string.Empty;
                _ipKeypad.Msg_Box_Border.Visibility = Visibility.Collapsed;
                _ipKeypad.Height = App.Current.MainWindow.Height * 0.52;

                Boolean? dialogResult = _ipKeypad.ShowDialog();

                if (dialogResult.HasValue && (Boolean)_ipKeypad.Tag)
                {
                    String tempString = _ipKeypad.Input as String;
                    if (String.IsNullOrEmpty(tempString) || tempString == "." || tempString == "0")
                    {
                        newIpAddr = new IPAddress(0);
                    }
                    else
                    {
                        newIpAddr = IPAddress.Parse(tempString);
                    }
                }
                else
                {
                    if (dialogResult.HasValue)
                    {
                        String tempString = _ipKeypad.Input as String;
                        // The dialog closed without acceptance but still holds typed text; text
                        // that is not a valid IP address triggers a warning before the original
                        // value is restored.
                        if (!String.IsNullOrEmpty(tempString) && tempString != "." && tempString != "0" && !PageHelper.IsValidIP(tempString, true))
                        {
                            DisplayWarningMessage();
                        }
                    }
                    // If value itself is not an IP address, the FormatException handler below
                    // leaves newIpAddr null.
                    newIpAddr = IPAddress.Parse(value);
                }
            }
            catch (System.FormatException)
            {
            }
            catch (Exception ex)
            {
                LogManager.LogException("DisplayIPAddressKeyPad FAILED: " + ex.Message.ToString(), ex);
            }
            finally
            {
                _ipKeypad = null;
            }

            return newIpAddr;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Both lock objects are static, so any lock taken on them is shared by every instance of
        /// this view model.
        /// </summary>
        private static readonly Object syncLock = new Object();
        private static readonly Object padlock = new Object();

        #endregion

        #region Constants
        #endregion
    }
}
