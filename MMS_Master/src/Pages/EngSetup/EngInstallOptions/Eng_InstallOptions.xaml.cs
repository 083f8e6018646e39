/*
 * Runs the engineering page that installs, replaces and deletes software option authorization
 * codes. It turns radio button, keyboard and dialog input into CPL SetEvent commands, all sent to
 * one fixed destination id. A typed code is reduced to letters and digits, regrouped into
 * dash-separated blocks of four and sent as a new code. The Replace/Install and Clear buttons then
 * send a change or delete event whose payload byte is the slot number held in currentAuthCodeType.
 * Permanent-slot actions, and code entry while list item 2 is marked most recently enabled, first
 * run PromptIfNotLogin, which may send an EIC login request. List changes reach the view model
 * only through messages queued on UIUpdater, and the confirmationDialogBox and keyboard fields are
 * shared by several handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using UIShared.UIUpdate;
using MMS_Master.Localization;
using Panel_Control;
using MMS_Master.CustomControls;
using Parameter_Group;
using LogNut;
using SharedEnums;
using CplClient;
using System.Data;
using SwitcherMenuShared.Threading;

namespace MMS_Master.Pages.EngSetup.EngInstallOptions
{
    /// <summary>
    /// Interaction logic for Eng_InstallOptions.xaml
    /// </summary>
    public partial class Eng_InstallOptions : PageBase
    {
        #region Member data
        /// <summary>
        /// Holds the most recently constructed page and is returned by Instance(); it is assigned
        /// only after InitializeComponent succeeds.
        /// </summary>
        private static Eng_InstallOptions instance;
        private Eng_InstallOptions_ViewModel _viewModel = null;
        private EngInstallOptionsUpdateUIMessageFactory _uiUpdateMessageFactory =
            new EngInstallOptionsUpdateUIMessageFactory();

        /// <summary>
        /// Kept so that UnsubscribeToSoftwareOptionsList can remove the exact delegate that was
        /// added to ListReady.
        /// </summary>
        private EventHandler softwareOptionsListHandler;

        /// <summary>
        /// Created fresh by each ReplaceOrInstall_Params_Click; PromptIfNotLogin reuses whichever
        /// instance is stored here for password entry.
        /// </summary>
        private SWR_Keyboard_Input keyboard;
        /// <summary>
        /// Shared by the delete, replace and login prompts; each handler closes and unsubscribes
        /// from the dialog that is stored here when it runs.
        /// </summary>
        private Dialog_Box confirmationDialogBox;

        /// <summary>
        /// Only these two lengths are accepted after removeFormattingChars has stripped everything
        /// but ASCII letters and digits; any other length makes FormatAuthCode return an empty
        /// string.
        /// </summary>
        private const int kLongAuthCode = 24;
        private const int kShortAuthCode = 20;
        /// <summary>
        /// Size of every CPL payload buffer on this page. A 24-character code formatted with five
        /// dashes takes 29 bytes, plus a zero terminator, which fits within 31.
        /// </summary>
        private const int kAuthCodeBufferSize = 31;
        /// <summary>
        /// Destination id, cast to E_DID for every SetEvent call on this page.
        /// </summary>
        private const int kPrincipalDid = 0x01000000;

        #region enum
        private enum InstallOptionItemListNum
        {
            kPerm = 3,
            kTemp1 = 4,
            kTemp2 = 5,
            kTemp3 = 6,
            kTemp4 = 7
        }

        /// <summary>
        /// These numbers double as radio button Tag values, as the payload byte of change and
        /// delete events, and as indexes into ViewModel.SWOptionReportList. kFirstAuthCodeType and
        /// kLastAuthCodeType are aliases of 0 and 7.
        /// </summary>
        private enum E_AuthCodeType
        {
            kCurrentlyEnables = 0,
            kWithChanges = 1,
            kNew = 2,
            kPermanent = 3,
            kTemporary1 = 4,
            kTemporary2 = 5,
            kTemporary3 = 6,
            kTemporary4 = 7,
            kLastAuthCodeType = 7,
            kFirstAuthCodeType = 0
        }
        #endregion
        /// <summary>
        /// Slot that the Replace/Install and Clear buttons act on; it starts at kPermanent and then
        /// follows OptionGroup_Click.
        /// </summary>
        private E_AuthCodeType currentAuthCodeType;

        #endregion

        #region cTor
        public Eng_InstallOptions()
            : base()
        {
            try
            {
                // The view model must exist before subscribing, because the initial
                // OnSoftwareOptionsListReady call queues a message whose UpdateUI reads ViewModel.
                _viewModel = new Eng_InstallOptions_ViewModel();
                SubscribeToSoftwareOptionsList();
                SubscribeToSystemModel();

                // Permanent starts selected. MasterOptionGroup stores the slot as the string "3",
                // the same form OptionGroup_Click copies from a Tag, and it is set before
                // InitializeComponent so the first bindings already see it.
                currentAuthCodeType = E_AuthCodeType.kPermanent;
                ViewModel.MasterOptionGroup = Convert.ToInt32(E_AuthCodeType.kPermanent).ToString();

                InitializeComponent();
                instance = this;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public static Eng_InstallOptions Instance()
        {
            return instance;
        }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Detaches from ListReady and the system model first, so the list no longer queues
        /// refreshes for a page that is being reset and torn down.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                UnsubscribeToSoftwareOptionsList();
                UnsubscribeToSystemModel();

                ResetEngSetupState();
                ResetSystemConfigState();
                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public override void Resubscribe()
        {
            try
            {
                // Re-subscribing also queues an immediate refresh, so the list catches up on any
                // changes made while the page was unsubscribed.
                SubscribeToSystemModel();
                SubscribeToSoftwareOptionsList();
                base.Resubscribe();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        #endregion Overridden Methods

        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            // The cast means that assigning any PageModelBase other than
            // Eng_InstallOptions_ViewModel throws InvalidCastException.
            protected set
            {
                _viewModel = (Eng_InstallOptions_ViewModel)value;
            }
        }

        public Eng_InstallOptions_ViewModel ViewModel
        {
            get { return _viewModel; }
        }

        #region Private help functions
        private void SubscribeToSoftwareOptionsList()
        {
            softwareOptionsListHandler = new EventHandler(OnSoftwareOptionsListReady);
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += softwareOptionsListHandler;
            // Queues one refresh right away instead of waiting for the next ListReady, so a newly
            // built or resubscribed page shows the current list.
            OnSoftwareOptionsListReady(null, null); // initial update
        }

        private void UnsubscribeToSoftwareOptionsList()
        {
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady -= softwareOptionsListHandler;
            // Removing a delegate with the same target and method leaves the field null.
            softwareOptionsListHandler -= new EventHandler(OnSoftwareOptionsListReady);
        }
        #endregion

        #region Event Handler
        protected void OnSoftwareOptionsListReady(object sender, EventArgs e)
        {
            try
            {
                // No update is queued while the page is shown in the XAML designer.
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    // The list is not rebuilt here. The message is queued, and UIUpdater later
                    // calls its UpdateUI, which runs ViewModel.UpdateSWOptionReportList.
                    UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateSoftwareOptionsListMessage(this);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OptionGroup_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the sender is not an MMS_Radio_Button, or the Tag is not numeric (for example
                // "abc"), an exception is thrown before any state changes, and it is only logged.
                MMS_Radio_Button button = sender as MMS_Radio_Button;

                int optionGroup = Convert.ToInt32(button.Tag);

                ViewModel.MasterOptionGroup = button.Tag.ToString();

                //	Enumerators for permanent and temporary options are 3 and above.
                //	Current and New option types are below 3.
                currentAuthCodeType = (E_AuthCodeType)Enum.ToObject(typeof(E_AuthCodeType), Convert.ToInt32(button.Tag));

                if (button.IsChecked == false)
                    return;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ClearAuthCode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This compares strings, so only the exact text "3" selects the permanent-slot
                // path with its login prompt and message.
                if (ViewModel.MasterOptionGroup == Convert.ToInt32(E_AuthCodeType.kPermanent).ToString())
                {
                    // The login prompt runs before the caution dialog is created, so afterwards
                    // the confirmationDialogBox field holds the delete dialog.
                    PromptIfNotLogin();
                    confirmationDialogBox = new Dialog_Box(
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/DeletePermCodeConfirmationMsg").InnerText,
                        MessageBoxButton.OKCancel);
                }
                else
                    confirmationDialogBox = new Dialog_Box(
                       LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText,
                       LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/DeleteTempCodeConfirmationMsg").InnerText,
                       MessageBoxButton.OKCancel);

                // ShowDialog blocks until DeleteAuthCode_Dialog closes the dialog; the delete
                // command is sent from that handler, not from here.
                confirmationDialogBox.Owner = Application.Current.MainWindow;
                confirmationDialogBox.Topmost = true;
                confirmationDialogBox.MMS_Icon = DialogBoxIcon.Caution;
                confirmationDialogBox.DialogBoxClicked += DeleteAuthCode_Dialog;
                confirmationDialogBox.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void DeleteAuthCode_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                // Any result other than OK skips the CPL call, but the dialog is still closed and
                // the handler detached.
                if (e.Result == System.Windows.Forms.DialogResult.OK)
                {
                    // The payload is the 31-byte buffer with only byte 0 set to the slot number,
                    // for example 4 for Temporary 1, and it is passed with a length argument of 1.
                    int typeToDelete = Convert.ToInt32(currentAuthCodeType);
                    byte[] authCode = new byte[kAuthCodeBufferSize];

                    authCode[0] = Convert.ToByte(typeToDelete);

                    short result = CPLProvider.Instance.Command.SetEvent(E_EID.eid_ListSoftwareOptDelete,
                                                (E_DID)kPrincipalDid,
                                                authCode,
                                                (short)1
                                                );
                }

                confirmationDialogBox.Close();
                confirmationDialogBox.DialogBoxClicked -= DeleteAuthCode_Dialog;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ReplaceOrInstallAuthCode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the target slot goes into byte 0; the code itself was already sent as a new
                // code by AuthCode_Enter.
                byte[] authCode = new byte[kAuthCodeBufferSize];
                int typeToReplaceOrChange;

                // The login prompt here depends only on the permanent radio button being checked.
                if (PermRadio.IsChecked == true)
                    PromptIfNotLogin();

                typeToReplaceOrChange = Convert.ToInt32(currentAuthCodeType);

                // A permanent slot that already holds a code must be confirmed before it is
                // replaced; every other case, including an empty permanent slot, sends the change
                // at once. Indexing by slot number needs SWOptionReportList to have more than
                // currentAuthCodeType items; otherwise the exception is logged.
                if (currentAuthCodeType == E_AuthCodeType.kPermanent && ViewModel.SWOptionReportList[Convert.ToInt32(currentAuthCodeType)].AuthCode != "")
                {
                    confirmationDialogBox = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText,
                                                            LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/ReplacePermCodeConfirmationMsg").InnerText,
                                                            MessageBoxButton.OKCancel);
                    confirmationDialogBox.Owner = Application.Current.MainWindow;
                    confirmationDialogBox.Topmost = true;
                    confirmationDialogBox.MMS_Icon = DialogBoxIcon.Caution;
                    confirmationDialogBox.DialogBoxClicked += ReplaceAuthCode_Dialog;
                    confirmationDialogBox.ShowDialog();
                    // ShowDialog returns only after ReplaceAuthCode_Dialog has written the result
                    // text to Tag, so "OK" means the user confirmed. On Cancel, the entered code
                    // text stays displayed.
                    if (confirmationDialogBox.Tag.ToString().Equals("OK"))
                    {
                        authCode[0] = Convert.ToByte(typeToReplaceOrChange);

                        CPLProvider.Instance.Command.SetEvent(E_EID.eid_ListSoftwareOptChange,
                                                    (E_DID)kPrincipalDid,
                                                    authCode,
                                                    (short)1
                                                    );
                        ViewModel.ReplaceInstallCode = "";  //	Clear input data after processing in Install or Replace.
                    }
                }
                else
                {
                    byte chageType = Convert.ToByte(typeToReplaceOrChange);

                    authCode[0] = Convert.ToByte(typeToReplaceOrChange);

                    short result = CPLProvider.Instance.Command.SetEvent(E_EID.eid_ListSoftwareOptChange,
                                                (E_DID)kPrincipalDid,
                                                authCode,
                                                (short)1
                                                );
                    ViewModel.ReplaceInstallCode = "";  //	Clear input data after processing in Install or Replace.
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ReplaceAuthCode_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                Dialog_Box sendUserCmdDialog = sender as Dialog_Box;

                // Passes the result back to ReplaceOrInstallAuthCode_Click through Tag, as the
                // text of the DialogResult, for example "OK" or "Cancel".
                sendUserCmdDialog.Tag = e.Result.ToString();
                confirmationDialogBox.Close();
                confirmationDialogBox.DialogBoxClicked -= ReplaceAuthCode_Dialog;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void EICLogin_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                Dialog_Box sendUserCmdDialog = sender as Dialog_Box;

                // Uses the same Tag hand-off as ReplaceAuthCode_Dialog; PromptIfNotLogin reads it
                // after its ShowDialog returns.
                sendUserCmdDialog.Tag = e.Result.ToString();
                confirmationDialogBox.Close();
                confirmationDialogBox.DialogBoxClicked -= EICLogin_Dialog;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void InstallOptionsStatus_Params_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Parameter_Group installOptionStatus = sender as MMS_Parameter_Group;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void AuthCode_Enter(object sender, object value)
        {
            try
            {
                SWR_Keyboard_Input keyboardInput = sender as SWR_Keyboard_Input;
                // If Input is not a string, AuthCode is null, so nothing is sent and the keyboard
                // is only hidden.
                string AuthCode = keyboardInput.Input as string;

                if (AuthCode != null)
                {
                    // The raw text is kept for display while the formatted form is sent. For
                    // example, 24 letters and digits are shown as typed but sent as six
                    // dash-separated blocks of four.
                    string displayStr = AuthCode;
                    AuthCode = FormatAuthCode(AuthCode);

                    // A wrong length after cleaning produces an empty string; the entry is then
                    // shown with the suffix "(Invalid)" and no CPL call is made.
                    if (AuthCode == "")
                    {
                        ViewModel.ReplaceInstallCode = displayStr + "(Invalid)";
                    }
                    else
                    {
                        ViewModel.ReplaceInstallCode = displayStr;

                        // len includes the dashes: 29 for a 24-character code and 24 for a
                        // 20-character one.
                        int len = AuthCode.Length;
                        byte[] cplData = new byte[kAuthCodeBufferSize];

                        for (int i = 0; i <= len; i++)
                        {
                            cplData[i] = 0;
                        }

                        int j = 0;
                        foreach (char ch in AuthCode)
                        {
                            // After cleaning and formatting, only ASCII letters, digits and dashes
                            // remain, so each char fits in one byte.
                            cplData[j] = Convert.ToByte(ch);
                            j++;
                        }
                        // Login is also prompted when list item 2 is marked most recently enabled,
                        // even if a temporary slot is selected.
                        if (PermRadio.IsChecked == true || ViewModel.SWOptionReportList[2].EnabledAuthCode == eCurrentlyEnabledAuthCode.eMostRecentlyEnabled)
                            PromptIfNotLogin();

                        // The length len + 1 includes the zero byte that follows the code; the
                        // newly allocated buffer already contains that zero.
                        CPLProvider.Instance.Command.SetEvent(E_EID.eid_NewListSoftwareOptAuthCode,
                                                        (E_DID)kPrincipalDid,
                                                        cplData,
                                                        (short)(len + 1)
                                                        );
                    }
                }

                // The keyboard is hidden and this handler detached whether or not a code was sent,
                // and the catch block below does the same.
                keyboard.Visibility = Visibility.Collapsed;
                keyboard.Enter -= AuthCode_Enter;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                keyboard.Visibility = Visibility.Collapsed;
                keyboard.Enter -= AuthCode_Enter;
            }
        }

        private void AuthCode_Cancel(object sender)
        {
            try
            {
                MMS_Parameter_Group AuthCode = sender as MMS_Parameter_Group;

                // Unsubscribe to the Keyboard event since we no longer want to pop it anymore
                keyboard.Cancel -= AuthCode_Cancel;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                keyboard.Visibility = Visibility.Collapsed;
                keyboard.Cancel -= AuthCode_Cancel;
            }
        }

        private void ReplaceOrInstall_Params_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Field1 shows the code together with localized status words; those words are
                // removed so the keyboard opens with only the code.
                MMS_Parameter_Group AuthCode = sender as MMS_Parameter_Group;
                // A new keyboard is created for each click and stored in the field, so
                // AuthCode_Enter and PromptIfNotLogin act on this instance.
                keyboard = new SWR_Keyboard_Input();
                keyboard.Owner = Application.Current.MainWindow;

                string strAuthCode = AuthCode.Field1.Trim();
                strAuthCode = strAuthCode.Replace(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/Permanent").InnerText, "");
                strAuthCode = strAuthCode.Replace(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/Temporary").InnerText, "");
                strAuthCode = strAuthCode.Replace(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/Duplicate").InnerText, "");

                keyboard.Input = strAuthCode.Trim();
                // The longest formatted code is 24 letters and digits plus five dashes, which
                // makes 29 characters.
                keyboard.InputLimit = 29;
                keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/AuthorizationCode").InnerText;
                keyboard.Enter += AuthCode_Enter;
                keyboard.Cancel += AuthCode_Cancel;
                keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void PromptIfNotLogin()
        {
            try
            {
                // This parses as (!(bool)value) == true, so the prompt appears only when
                // EICLoginOn is false. A null property fails to unbox, and the exception is
                // logged.
                if (!(bool)SystemResources.Frame.EngSetups.EngLogon.EICLoginOn.Property == true)
                {
                    confirmationDialogBox = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText,
                                                            LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/PromptLogInMsg").InnerText,
                                                            MessageBoxButton.OKCancel);

                    confirmationDialogBox.Owner = Application.Current.MainWindow;
                    confirmationDialogBox.Topmost = true;
                    confirmationDialogBox.MMS_Icon = DialogBoxIcon.Confirmation;
                    confirmationDialogBox.messageBoxTitle.FontSize = 16;
                    confirmationDialogBox.messageTextBox.FontSize = 16;
                    confirmationDialogBox.DialogBoxClicked += EICLogin_Dialog;
                    confirmationDialogBox.ShowDialog();

                    // Tag was set by EICLogin_Dialog before ShowDialog returned.
                    if (confirmationDialogBox.Tag.ToString().Equals("OK"))
                    {
                        // Without restricted access, the stored EIC password is sent at once; with
                        // restricted access, the user has to type one instead.
                        if (!(bool)SystemResources.Frame.SystemConfig.EICLoginRestrictedAccessOn.Property == true)
                        {
                            string password = SystemResources.Frame.EngSetups.EngLogon.EICPassword.Property.ToString();

                            // The password is sent as ASCII with a trailing zero byte, and the
                            // length passed includes that byte, for example 7 for a six-character
                            // password.
                            byte[] eicPwdBytes = Encoding.ASCII.GetBytes(password + "\0");
                            if (eicPwdBytes != null)
                            {
                                SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property = (short)10;
                                SystemResources.Frame.EngSetups.SendEICLoginRequest(eicPwdBytes, (short)eicPwdBytes.Length);
                            }
                        }
                        else
                        {
                            // Reuses the keyboard stored in the field, cleared and limited to 15
                            // characters, so the user can type the EIC password.
                            keyboard.Input = "";
                            keyboard.InputLimit = 15;
                            keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/EnterEICPassword").InnerText;
                            keyboard.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion Event Handler

        #region Private help function
        private string FormatAuthCode(string AuthCode)
        {
            try
            {
                // Cleaning comes first, so separators in an input such as "ABCD-EFGH" do not count
                // toward the length test. Any exception yields the empty string that
                // AuthCode_Enter treats as invalid.
                AuthCode = removeFormattingChars(AuthCode);

                int len = AuthCode.Length;
                string newAuthCode = "";

                if (len == kLongAuthCode || len == kShortAuthCode)
                {
                    int i = 0;

                    // Each pass appends one block and a dash while at least seven characters
                    // remain from i, and the final block is added without a dash. For 24
                    // characters i runs 0 to 16 and the last block starts at 20; for 20 characters
                    // i runs 0 to 12 and the last block starts at 16.
                    for (; i <= len - 7; i += 4)
                    {
                        newAuthCode = newAuthCode + AuthCode[i] + AuthCode[i + 1] + AuthCode[i + 2] + AuthCode[i + 3] + "-";
                    }
                    newAuthCode = newAuthCode + AuthCode[i] + AuthCode[i + 1] + AuthCode[i + 2] + AuthCode[i + 3];
                }
                return newAuthCode;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return "";
            }
        }

        /// <summary>
        /// Works recursively: it keeps the first char only if it is an ASCII letter or digit, then
        /// appends the cleaned rest. The recursion depth equals the string length, and non-ASCII
        /// letters such as 'é' are dropped.
        /// </summary>
        private string removeFormattingChars(string str)
        {
            try
            {
                if (str.Length == 0)
                    return "";

                char? c = null;
                string next = "";
                c = str[0];

                if (str.Length >= 2)
                {
                    // For a single-character string, next stays empty, so the following call
                    // returns "" and the recursion ends.
                    next = str.Remove(0, 1);
                }

                //	Entries are limited to Alphanumeric. 
                if (!((Convert.ToInt32(c) >= Convert.ToInt32('0') && Convert.ToInt32(c) <= Convert.ToInt32('9')) ||
                    (Convert.ToInt32(c) >= Convert.ToInt32('A') && Convert.ToInt32(c) <= Convert.ToInt32('Z')) ||
                    (Convert.ToInt32(c) >= Convert.ToInt32('a') && Convert.ToInt32(c) <= Convert.ToInt32('z'))))
                    c = null;

                // A null char? concatenates as an empty string, which is how a rejected character
                // is dropped.
                return c + removeFormattingChars(next);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return "";
            }
        }
        #endregion
    }
}
