/*
 * Lets an engineer choose which suite and control surface to log onto, and sends a login request
 * that carries the stored EIC password as a null-terminated ASCII buffer. The LoginModeSelect
 * command records the chosen surface and starts the confirmation popup storyboard. Yes on that
 * popup calls LoginToNewSurface and No only hides the popup. OnExecuteLogin maps the current login
 * mode to an engineering access level in the shared newAccess field, then either sends the request
 * at once or opens an on-screen keyboard whose Enter handler checks the typed password before
 * sending, so that path relies on OnExecuteLogin running first. Three converters feed the
 * bindings: one enables a control when its first two values are present, and two build
 * suite-plus-surface display names.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Xml;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.EngSetup;
using MMS_Master.Properties;


namespace MMS_Master.Pages.EngSetup
{
    /// <summary>
    /// Interaction logic for Eng_EngLogon.xaml
    /// </summary>
    public partial class Eng_EngLogon : PageBase
    {
        #region Command Declarations

        /// <summary>
        /// LoginModeSelectCmd is the command to execute the change in EICLoginMode (activating the dlg box asking if the user is sure they want to change Login Mode)
        /// </summary>
        public static RoutedCommand LoginModeSelect = new RoutedCommand("LoginModeSelect", typeof(Eng_EngLogon));

        #endregion
        #region PrivateMembers
        /// <summary>
        /// Created once in the constructor and reused for every password prompt; its Enter and
        /// Cancel events are routed to Login_Enter and Login_Cancel.
        /// </summary>
        private SWR_Keyboard_Input keyboard = null;
        /// <summary>
        /// Engineering access level picked by the switch in OnExecuteLogin and later written to
        /// EICLoginMode by Login_Enter. A mode the switch does not list leaves whatever value it
        /// held before.
        /// </summary>
        SharedEnums.eAccessMapID newAccess;
        /// <summary>
        /// Surface number taken from the LoginModeSelect command parameter. LoginToNewSurface casts
        /// it to a short and also parses it as an eAccessMapID.
        /// </summary>
        private int currentSelectedSurface = 0;

        /// <summary>
        /// Read-only outside the page; only ExecuteLoginModeSelect and the constructor change it.
        /// </summary>
        public int CurrentSelectedSurface
        {
            get { return currentSelectedSurface; }
        }

        #endregion

        #region Constructors

        public Eng_EngLogon()
        {
            try
            {
                InitializeComponent();

                keyboard = new SWR_Keyboard_Input();
                // Both handlers are attached once here, so every later ShowDialog of the same
                // keyboard reports back to this page.
                keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Login_Enter);
                keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Login_Cancel);
                // Ties the keyboard to the application's main window before any ShowDialog call.
                keyboard.Owner = Application.Current.MainWindow;
                currentSelectedSurface = 0;

                // Running Resubscribe from the constructor means a new page starts with the
                // confirmation popup in its hidden state.
                Resubscribe();
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so a failure here leaves a page that may
                // lack its keyboard.
                LogManager.LogException(e);
            }
        }



        #endregion
        #region PageBase Imeplementation

        /// <summary>
        /// Resets the engineering setup state and each of the four system configuration states in
        /// order. An exception in one reset skips the ones after it and is only logged.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                //Clean Up resources by unsubscribing to any objects/events
                ResetEngSetupState();
                ResetSystemConfigState();
                ResetSystemConfigSuite2State();
                ResetSystemConfigSuite3State();
                ResetSystemConfigSuite4State();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Runs the property list first and the base resubscription second. It then starts
        /// AreYouSurePopUpOFF so the confirmation popup is hidden whenever the page is
        /// resubscribed.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                SetCplPidSubscription();
                base.Resubscribe();
                ((Storyboard)FindResource("AreYouSurePopUpOFF")).Begin(this);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private void SetCplPidSubscription()
        {
            // Nine properties: the multi-suite flag, the four suite names, the three EngLogon
            // login values and the restricted-access flag.
            IProperty[] pids = new IProperty[] 
            {
                SystemResources.Frame.SystemConfig.MultiSuiteOn,
                SystemResources.Frame.SystemConfigSuite2.SuiteName,
                SystemResources.Frame.SystemConfigSuite3.SuiteName,
                SystemResources.Frame.SystemConfigSuite4.SuiteName,
                SystemResources.Frame.SystemConfig.SuiteName,
                SystemResources.Frame.EngSetups.EngLogon.EICLoginMode,
                SystemResources.Frame.EngSetups.EngLogon.EICLoginOn,
                SystemResources.Frame.EngSetups.EngLogon.EICPassword,
                SystemResources.Frame.SystemConfig.EICLoginRestrictedAccessOn                
            };
        }

        //---------------------------------------------------------------------
        //|This function used to validate the User password    |
        //---------------------------------------------------------------------
        private bool DoValidateUserStatus(string sPassword)
        {
            try
            {

                // Exact, case-sensitive string comparison with the stored password. Any exception,
                // such as a null property value, makes the check fail with false.
                if (SystemResources.Frame.EngSetups.EngLogon.EICPassword.Property.ToString() == sPassword)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return false;
            }
        }

        //---------------------------------------------------------------------
        //|This function builds a null terminated ASCII buffer of the password    |
        //---------------------------------------------------------------------
        private byte[] BuildByteString2(string sPassword)
        {
            try
            {
                // The terminator is appended before encoding, so "abc" becomes the four bytes 61
                // 62 63 00. A null password still gives one byte, because string concatenation
                // treats null as empty, and characters outside ASCII are encoded as '?'.
                return System.Text.Encoding.ASCII.GetBytes(sPassword + "\0");
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return null;
            }
        }


        //---------------------------------------------------------------------
        //|This function to Login to the new surface  |
        //---------------------------------------------------------------------
        private void LoginToNewSurface()
        {
            // The chosen surface is stored as the login mode even when EICLoginOn is false and no
            // request is sent below.
            SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property = (short)currentSelectedSurface;
            // Enum.Parse accepts the decimal text of the number, so surface 3 becomes the member
            // whose value is 3. A number with no named member still parses.
            SharedEnums.eAccessMapID selectedSuite = (SharedEnums.eAccessMapID)(Enum.Parse(typeof(SharedEnums.eAccessMapID), currentSelectedSurface.ToString()));
            
            SystemResources.EICLoginMode = selectedSuite;         //update "selected surface" var, used in context reversion
            
                // The unboxing cast requires EICLoginOn to hold a bool; otherwise it throws to
                // OnYesClick, which logs the error and leaves the popup shown.
                if ((bool)SystemResources.Frame.EngSetups.EngLogon.EICLoginOn.Property)
                {
                    String sPassword = SystemResources.Frame.EngSetups.EngLogon.EICPassword.Property.ToString();
                    byte[] sBuffer = BuildByteString2(sPassword);

                    if (sBuffer != null)
                    {
                        // The length includes the terminator, so the password "abc" is sent with a
                        // length of 4.
                        SystemResources.Frame.EngSetups.SendEICLoginRequest(sBuffer, (short)sBuffer.Length);
                    }
                }
           
        }

        #endregion


        /// <summary>
        /// Login mode select (changes the surface)
        /// </summary>
        private void OnExecuteLogin(object sender, RoutedEventArgs e)
        {
            try
            {
                
                // Nothing happens until the panel has loaded.
                if (EngLogon_Panel.IsLoaded)
                {
                    //if the EIC Login is On then the parent panel is hide, so that 
                    //the radio buttons are not visibale.
                    if ((bool)SystemResources.Frame.EngSetups.EngLogon.EICLoginOn.Property)
                    {
                        return;
                    }

                    string sPassword;
                    //LogOn selected surface here          
                   SharedEnums.eAccessMapID currentSurface = (SharedEnums.eAccessMapID)(Enum.Parse(typeof(SharedEnums.eAccessMapID), SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property.ToString()));

                    // This will login to the New Suite depend on the access level rule.
                    switch (currentSurface)
                    {
                        // View-only and engineering modes of the same suite and surface both
                        // become that surface's engineering mode, for example SUITE2_CSB_VIEWONLY
                        // gives SUITE2_CSB_ENG. NON_SWR_SPECIFIC gives SUITE1_CSA_ENG.
                        case SharedEnums.eAccessMapID.NON_SWR_SPECIFIC:
                        case SharedEnums.eAccessMapID.SUITE1_CSA_VIEWONLY:
                        case SharedEnums.eAccessMapID.SUITE1_CSA_ENG:
                            newAccess = SharedEnums.eAccessMapID.SUITE1_CSA_ENG;
                            break;
                        case SharedEnums.eAccessMapID.SUITE1_CSB_VIEWONLY:
                        case SharedEnums.eAccessMapID.SUITE1_CSB_ENG:
                            newAccess = SharedEnums.eAccessMapID.SUITE1_CSB_ENG;
                            break;
                        case SharedEnums.eAccessMapID.SUITE2_CSA_VIEWONLY:
                        case SharedEnums.eAccessMapID.SUITE2_CSA_ENG:
                            newAccess = SharedEnums.eAccessMapID.SUITE2_CSA_ENG;
                            break;
                        case SharedEnums.eAccessMapID.SUITE2_CSB_VIEWONLY:
                        case SharedEnums.eAccessMapID.SUITE2_CSB_ENG:
                            newAccess = SharedEnums.eAccessMapID.SUITE2_CSB_ENG;
                            break;
                        case SharedEnums.eAccessMapID.SUITE3_CSA_VIEWONLY:
                        case SharedEnums.eAccessMapID.SUITE3_CSA_ENG:
                            newAccess = SharedEnums.eAccessMapID.SUITE3_CSA_ENG;
                            break;
                        case SharedEnums.eAccessMapID.SUITE3_CSB_VIEWONLY:
                        case SharedEnums.eAccessMapID.SUITE3_CSB_ENG:
                            newAccess = SharedEnums.eAccessMapID.SUITE3_CSB_ENG;
                            break;
                        case SharedEnums.eAccessMapID.SUITE4_CSA_VIEWONLY:
                        case SharedEnums.eAccessMapID.SUITE4_CSA_ENG:
                            newAccess = SharedEnums.eAccessMapID.SUITE4_CSA_ENG;
                            break;
                        case SharedEnums.eAccessMapID.SUITE4_CSB_VIEWONLY:
                        case SharedEnums.eAccessMapID.SUITE4_CSB_ENG:
                            newAccess = SharedEnums.eAccessMapID.SUITE4_CSB_ENG;
                            break;
                    }

                    // From NON_SWR_SPECIFIC the password is always asked for, whatever the
                    // restricted-access flag says.
                    if (currentSurface == SharedEnums.eAccessMapID.NON_SWR_SPECIFIC)
                    {
                        // The input is cleared and limited to 15 characters, matching the second
                        // localized header text joined after a space.
                        keyboard.Input = "";
                        keyboard.InputLimit = 15;                        
                        keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/EngLogon/EnterEICPassword").InnerText + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Limitto15Char").InnerText;
                        // Only the prompt is shown here; the login is sent later by Login_Enter
                        // when the typed password matches.
                        keyboard.ShowDialog();
                    }
                    else if (!(bool)SystemResources.Frame.SystemConfig.EICLoginRestrictedAccessOn.Property)
                    {
                        sPassword = SystemResources.Frame.EngSetups.EngLogon.EICPassword.Property.ToString();

                        byte[] sBuffer = BuildByteString2(sPassword);

                        if (sBuffer != null)
                        {
                            SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property = (short)(newAccess);
                            SystemResources.Frame.EngSetups.SendEICLoginRequest(sBuffer, (short)sBuffer.Length);
                        }
                    }
                    else
                    {
                        // With restricted access on, the same 15-character password prompt is used
                        // as for NON_SWR_SPECIFIC.
                        keyboard.Input = "";
                        keyboard.InputLimit = 15;
                        keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/EngLogon/EnterEICPassword").InnerText + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Limitto15Char").InnerText;
                        keyboard.ShowDialog();
                    }
                }

            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        #region Keyboard_EventHanlding

        //---------------------------------------------------------------------
        //| Login_Enter |
        //---------------------------------------------------------------------
        private void Login_Enter(object sender, object value)
        {
           
            try
            {
                // The typed value is checked against the stored password, and the stored password
                // is what goes into the buffer. newAccess must already have been set by
                // OnExecuteLogin.
                if (DoValidateUserStatus(value.ToString()) == true)
                {
                    String sPassword = SystemResources.Frame.EngSetups.EngLogon.EICPassword.Property.ToString();
                    byte[] sBuffer = BuildByteString2(sPassword);

                    if (sBuffer != null)
                    {
                        SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property = (short)(newAccess);
                        SystemResources.Frame.EngSetups.SendEICLoginRequest(sBuffer, (short)sBuffer.Length);
                    }

                    // The keyboard is hidden only after a successful match.
                    keyboard.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    // On a mismatch the header is replaced with the incorrect-password text and
                    // the keyboard stays open, so the user can try again.
                    keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/IncorrectPassword").InnerText;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
                // Any failure hides the keyboard so that it does not stay open in an unknown
                // state.
                keyboard.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        //---------------------------------------------------------------------
        //| Login_Cancel |
        //---------------------------------------------------------------------
        private void Login_Cancel(object sender)
        {
            try
            {
                

            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
                keyboard.Visibility = System.Windows.Visibility.Collapsed;
            }
        }


        #endregion

        #region Are_You_Sure popup event handling

        //---------------------------------------------------------------------
        //| OnYesClick |-Yes button clicked on AreYouSure pop up
        ///On Yes, start the new surface login sequence
        //---------------------------------------------------------------------
        private void OnYesClick(object sender)
        {
            try
            {
                // The login runs before the popup is hidden, so an exception in LoginToNewSurface
                // skips the hide step and leaves the popup shown.
                LoginToNewSurface();
                ((Storyboard)FindResource("AreYouSurePopUpOFF")).Begin(this);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }


        //---------------------------------------------------------------------
        //| OnNoClick |- No button clicked on AreYouSure pop up
        ///On No, reset the IU to its previous state
        //---------------------------------------------------------------------
        private void OnNoClick(object sender)
        {
            // Only hides the popup; currentSelectedSurface keeps the declined value until the next
            // selection.
            try
            {
                ((Storyboard)FindResource("AreYouSurePopUpOFF")).Begin(this);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }


        #endregion

        #region CommandBinding Event Handlers





        /// <summary>
        /// Handles the LoginModeSelect command, showing the are-you-sure popup when another surface is selected
        /// </summary>
        private void ExecuteLoginModeSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Convert.ToInt16 turns "3" into 3 and a null parameter into 0. Text that is not
                // numeric throws, which is logged, and the previous selection is kept.
                currentSelectedSurface = Convert.ToInt16(args.Parameter);

                //If the surface that is selected is the same as the logged on surface, then don't show dialog box
                if (currentSelectedSurface == (short)SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property)
                {
                    return;
                }

                ((Storyboard)FindResource("AreYouSurePopUpON")).Begin(this);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        #endregion
    }
    #region ControlEnabledConverter

    /// <summary>
    /// Converter used to determine which control to enable
    /// </summary>
    public class ControlEnabledConverter : IMultiValueConverter
    {

        /// <summary>
        /// In design mode the control is always enabled. Otherwise it is enabled only when the
        /// first two bound values are both non-null, so a WPF unset value still counts as present.
        /// Values after the second are ignored, and fewer than two values ends in the catch below.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                //if in design mode then return true
                if (SystemResources.IsInDesignMode)
                {
                    return true;
                }
                else if (values[0] != null && values[1] != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Binding.DoNothing leaves the target's current value in place.
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns one DoNothing element, so nothing is written back to the sources.
            return new[] { Binding.DoNothing };
        }
    }

    #endregion
    #region SuiteSurfaceNameConverters

    /// <summary>
    /// Converter used to convert Suite1 into Suite1 CSA
    /// </summary>
    public class SuiteSurfaceNameConverter : IValueConverter
    {

        #region IValueConverter Members
        /// <summary>
        /// Converter used to convert Suite1 into Suite1 CSA
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                // Only a value accepted by Converters.IsValueValid is converted; otherwise the
                // target keeps its current value.
                if (Converters.IsValueValid(value))
                {
                    string surfaceName = value as string;
                    // The parameter picks the suffix. A non-string parameter or value becomes null
                    // through the as casts.
                    string CSConfig = parameter as string;

                    string result = null;
                    XmlNode CS = null;

                    //CSA suffix
                    if (CSConfig == "CSA")
                    {
                        CS = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CSA");
                    }
                    //CSB suffix
                    else if (CSConfig == "CSB")
                    {
                        CS = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CSB");
                    }

                    if (CS != null)
                    {
                        // Joins the suite name, one space and the localized surface text, for
                        // example "Suite1" with the CSA text.
                        result = (surfaceName + " " + CS.InnerText);
                    }                   
                    return result;
                }
                else
                {
                    return Binding.DoNothing;
                }
             }
             catch (Exception ex)
             {
                 LogManager.LogException(ex);
                 return Binding.DoNothing;
             }
         }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Display-only conversion; edits never flow back.
            return Binding.DoNothing;
        }

        #endregion
    }

    #endregion
    #region LogOnSuiteValueConverter

    public class LogOnSuiteValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {

                // The whole values array is checked at once by Converters.IsValueValid before
                // anything is read from it.
                if (Converters.IsValueValid(values))
                {
                    // Expects at least five values: the login mode first and then the names of
                    // suites one to four.
                    short LogInSuite = System.Convert.ToInt16(values[0]);
                    string suite1Name = values[1] as string;
                    string suite2Name = values[2] as string;
                    string suite3Name = values[3] as string;
                    string suite4Name = values[4] as string;

                    // Only the eight engineering modes produce text, with two spaces and a fixed
                    // "CS A" or "CS B" suffix. For example, SUITE3_CSB_ENG with suite 3 named
                    // "Main" gives "Main  CS B". View-only modes and NON_SWR_SPECIFIC give an
                    // empty string.
                    switch ((SharedEnums.eAccessMapID)LogInSuite)
                    {
                        case SharedEnums.eAccessMapID.SUITE1_CSA_ENG:
                            return (suite1Name + "  " + "CS A");
                        case SharedEnums.eAccessMapID.SUITE2_CSA_ENG:
                            return (suite2Name + "  " + "CS A");
                        case SharedEnums.eAccessMapID.SUITE3_CSA_ENG:
                            return (suite3Name + "  " + "CS A");
                        case SharedEnums.eAccessMapID.SUITE4_CSA_ENG:
                            return (suite4Name + "  " + "CS A");
                        case SharedEnums.eAccessMapID.SUITE1_CSB_ENG:
                            return (suite1Name + "  " + "CS B");
                        case SharedEnums.eAccessMapID.SUITE2_CSB_ENG:
                            return (suite2Name + "  " + "CS B");
                        case SharedEnums.eAccessMapID.SUITE3_CSB_ENG:
                            return (suite3Name + "  " + "CS B");
                        case SharedEnums.eAccessMapID.SUITE4_CSB_ENG:
                            return (suite4Name + "  " + "CS B");
                        default:
                            return string.Empty;
                    }                
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // A failed conversion, such as fewer than five values, is logged and leaves the
                // target unchanged.
                return Binding.DoNothing;
            }
        }
 
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One DoNothing element, so the bound sources are never updated from this converter.
            return new[] { Binding.DoNothing };
        }
        #endregion
    }

    #endregion

}
