/*
 * Drives a file page that saves and loads IP configuration workbooks on the primary remote storage
 * tab. Saving checks the name typed into TargetLocationPG and builds "<name>.ipe\<name>.xlsx"
 * under the left browser's current folder. It confirms any overwrite, then copies the temporary
 * workbook on a worker thread while raising ReturnToMenuEvent at once. Loading resolves the same
 * layout, asks for confirmation and hands the path to ImportFileEvent subscribers. Status text
 * goes through the shared window model, with one DispatcherTimer clearing short-lived messages,
 * and a shared view model singleton tracks whether Cancel is enabled.
 */
namespace MMS_Master.Pages.EngSetup
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Forms;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using Localization;
    using LogNut;
    using MMS_Master.CustomControls;
    using MMS_Master.Pages.FileOps;
    using MMS_Master.Utility;
    using Parameter_Group;
    using IBrowserItem = MMS_Master.CustomControls.IBrowserItem;


    /// <summary>
    /// Interaction logic for VideoIO_FileOps.xaml
    /// </summary>
    public partial class VideoIO_FileOps : FileOpsBasePage, INotifyPropertyChanged
    {
        #region Constants

        /// <summary>
        /// Folder of the temporary export; together with IPPath it names the same file that
        /// OnSave_Click writes out inline as its copy source.
        /// </summary>
        public const string MMSTempDir = @"C:\MMSTemp";

        public const string IPPath = "IPConfig.XLSX";

        #endregion

        #region Fields

        /// <summary>
        /// Registered without metadata, so the string properties start as null and IsExport as
        /// false until set; the constructor sets FileInputName to empty.
        /// </summary>
        public static DependencyProperty CSVPathProperty = DependencyProperty.Register("CSVPath", typeof(string), typeof(VideoIO_FileOps));
        public static DependencyProperty IsExportProperty = DependencyProperty.Register("IsExport", typeof(bool), typeof(VideoIO_FileOps));
        /// <summary>
        /// Registered under the name ExportBtnTxt, matching the CLR wrapper below rather than the
        /// field name.
        /// </summary>
        public static DependencyProperty ExportBtnTextProperty = DependencyProperty.Register("ExportBtnTxt", typeof(string), typeof(VideoIO_FileOps));
        public static DependencyProperty FileInputNameProperty = DependencyProperty.Register("FileInputName", typeof(string), typeof(VideoIO_FileOps));
        /// <summary>
        /// Used only by FileBrowser_Filter to test whether a folder's extension marks a bundle.
        /// </summary>
        private readonly FileOpsHelper _fileOpsHelper = new FileOpsHelper();
        /// <summary>
        /// Single timer behind every delayed message change; its Tag holds the text to show when it
        /// next ticks.
        /// </summary>
        private DispatcherTimer dispTimerClock;
        private FTPManager ftpManager;
        protected HDMgr HDMgr;
        private VideoIO_FileOps_ViewModel _viewModel;
        /// <summary>
        /// Set by the Instance getter and also by every constructor run, so the most recently built
        /// page is the one Instance returns.
        /// </summary>
        private static VideoIO_FileOps _instance;
        private static readonly object syncLock = new object();
        private Dialog_Box SaveCancelDialogBox;
        private bool _isCopying;
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VideoIO_FileOps()
        {
            // Any failure during construction is logged and swallowed, which can leave a page that
            // is only partly set up.
            try
            {
                // Assigned first, so Instance returns this page even if a later step throws.
                _instance = this;

                
                // The page and its DataContext share the view model singleton, so Cancel-state
                // bindings and ViewModel calls see the same object.
                DataContext = VideoIO_FileOps_ViewModel.Instance;

                _viewModel = VideoIO_FileOps_ViewModel.Instance;

                // Named controls exist only after InitializeComponent, so
                // InitializeFileOpsBasePage must follow it.
                InitializeComponent();
                InitializeFileOpsBasePage(UtilitiesPanel, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft,
                                          FTPFileBrowserRight, PriRemoteStorage_Tab, PriSystemStorage_Tab, PriStorageType_Tab,
                                          SecRemoteStorage_Tab, SecSystemStorage_Tab, SecStorageType_Tab);
                // Starts the target box empty rather than null.
                FileInputName = string.Empty;

                ftpManager = new FTPManager();
                HDMgr = new HDMgr();

                SubscribeEvents();

                PriRemoteStorage_Tab.IsSelected = true;
                SecRemoteStorage_Tab.IsSelected = true;

                // Created after SubscribeEvents and left stopped; OnTimerToEraseMessageBoxString
                // sets its interval and starts it.
                dispTimerClock = new DispatcherTimer();
                dispTimerClock.Tick += OnEraseMessageBoxString_Tick;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static VideoIO_FileOps Instance
        {
            get
            {
                // Lazily builds the page under a lock; because the constructor stores itself in
                // _instance, a page created elsewhere also becomes the instance.
                lock (syncLock)
                {
                    return _instance ?? (_instance = new VideoIO_FileOps());
                }
            }
        }
        #endregion

        #region EventHandlers

        public event EventHandler ReturnToMenuEvent;
        public event EventHandler ImportFileEvent;

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the view model to the base page; the setter casts, so assigning any other
        /// PageModelBase type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (VideoIO_FileOps_ViewModel)value;
            }
        }

        public VideoIO_FileOps_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        /// <summary>
        /// Raises this class's own PropertyChanged only when the value actually changes; the copy
        /// worker sets it true before File.Copy and false after a successful copy.
        /// </summary>
        public bool IsCopying
        {
            get { return _isCopying; }
            set
            {
                if (!value.Equals(_isCopying))
                {
                    _isCopying = value;
                    OnPropertyChanged("IsCopying");
                }
            }
        }

        public String CSVPath
        {
            get
            {
                return (string)GetValue(CSVPathProperty);
            }
            set
            {
                SetValue(CSVPathProperty, value);
            }
        }

        public bool IsExport
        {
            get
            {
                return (bool)GetValue(IsExportProperty);
            }
            set
            {
                SetValue(IsExportProperty, value);
            }
        }

        public string ExportBtnTxt
        {
            get
            {
                return (string)GetValue(ExportBtnTextProperty);
            }
            set
            {
                SetValue(ExportBtnTextProperty, value);
            }
        }

        public string FileInputName
        {
            get
            {
                return (string)GetValue(FileInputNameProperty);
            }
            set
            {
                SetValue(FileInputNameProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Implemented to raise changed event for the passed string
        /// </summary>
        /// <param name="name"></param>
        public new event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged declared with new, which hides any inherited event of that
        /// name; the handler is copied to a local first so an unsubscribe between the null check
        /// and the call cannot leave it null.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #region CleanUp

        /// <summary>
        /// Resubscribe to events and reload the file browsers
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Mirrors CleanUpResources in reverse: base subscriptions first, then this page's
                // own, then the browsers reload their listings.
                base.Resubscribe();
                SubscribeEvents();
                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                // Browsers are unloaded before events are dropped and the base cleans up, the
                // reverse of Resubscribe.
                FileBrowserLeft.Unload();
                FileBrowserRight.Unload();
                UnSubscribeEvents();
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Navigate to previous menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReturnToMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Raised only when someone listens, with the page itself as sender.
                if (ReturnToMenuEvent != null) ReturnToMenuEvent(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Called when user clicked on cancel button
        /// Displays "Operation Cancelled" in message box
        /// </summary>
        /// <param name="sender">Control that raised the event.</param>
        /// <param name="e">Arguments associated with the event.</param>
        private void OnCancelButton_Click(object sender, RoutedEventArgs e)
        {
            OnCancel();
        }

        //raised when user clicks on cancel
        //Displays message "Operation Cancelled"
        private void OnCancel()
        {
            try
            {
                // Shows the localized cancel text for two seconds through the timer, then disables
                // the Cancel button via the view model.
                String msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/OperationCancelled").InnerText;

                DisplayWindowMsg(msg, 2);

                ViewModel.IsCancelEnabled = false;
                LogManager.LogDebug("User Cancelled export IP Configuration File");
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Called when the eraser timer 'ticks'.  Resets the message box to empty after
        /// desired amount of time.
        /// </summary>
        /// <param name="sender">Control that raised the event.</param>
        /// <param name="e">Arguments associated with the event.</param>
        private void OnEraseMessageBoxString_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stops first so each start yields one tick. The pending Tag text becomes the
                // static message; if it is not empty, the timer is rearmed for two seconds with
                // empty text. Example: Tag "Done" shows "Done", the next tick two seconds later
                // blanks it, and that tick, with empty Tag, does not restart.
                dispTimerClock.Stop();
                MMS_Window_Model.GetInstance().StaticMessage = dispTimerClock.Tag.ToString();
                if (dispTimerClock.Tag.ToString() != string.Empty)
                    OnTimerToEraseMessageBoxString(2, string.Empty);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called when user clicks the 'OK' or 'Cancel' button in the popup windows.
        /// </summary>
        /// <param name="sender">Control that raised the event.</param>
        /// <param name="e">Arguments associated with the event.</param>
        private void DialogBoxClicked(object sender, DialogBoxEventArgs e)
        {
            try
            {
                // Stores the button result in the dialog's Tag for DisplayDialog to read after
                // ShowDialog returns, and unhooks the handler before closing so the dialog no
                // longer references this page.
                Dialog_Box dialogBox = (Dialog_Box)sender;
                dialogBox.Tag = e.Result;
                dialogBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(DialogBoxClicked);
                dialogBox.Close();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Starts the eraser timer, which shows the given message after the given number of seconds.
        /// </summary>
        /// <param name="sec">Seconds until the timer ticks.</param>
        /// <param name="newMsg">Message to show when the timer ticks.</param>
        private void OnTimerToEraseMessageBoxString(int sec, string newMsg)
        {
            try
            {
                // Interval is set before Start so the first tick uses the new delay; Tag is set
                // just after Start, which holds when called on the UI thread because the tick
                // cannot run before this method returns.
                dispTimerClock.Interval = TimeSpan.FromSeconds(sec);
                dispTimerClock.Start();
                dispTimerClock.Tag = newMsg;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }


        /// <summary>
        /// Updates the message in the message box with the specified string
        /// </summary>
        /// <param name="message"></param>
        private void DisplayWindowMsg(string message)
        {
            try
            {
                // Sets the window model's Message, which the timer never touches; the overload
                // with a delay is the one for short-lived text.
                MMS_Window_Model.GetInstance().Message = message;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        //overloaded function to display the messages and remove it after the specified time
        private void DisplayWindowMsg(string message, int delay)
        {
            try
            {
                // Sets StaticMessage and arms the timer with empty text, so the message disappears
                // after delay seconds; e.g. delay 2 clears it two seconds later.
                MMS_Window_Model.GetInstance().StaticMessage = message;
                OnTimerToEraseMessageBoxString(delay, string.Empty);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Display the passed dialog box with the given title and message.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        private DialogResult DisplayDialog(string title, string message, MessageBoxButton button)
        {
            try
            {
                // Blocks in ShowDialog until a button is clicked; the result travels back through
                // the Tag set in DialogBoxClicked.
                Dialog_Box dialogBox = new Dialog_Box(title, message, button);
                dialogBox.DialogBoxClicked +=
                    new Dialog_Box.DialogBoxEventHandler(DialogBoxClicked);

                dialogBox.Owner = (App.Current).MainWindow;
                dialogBox.Topmost = true;
                // The icon is chosen by comparing the title against localized strings; a title
                // matching none keeps the dialog's default icon.
                if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText)
                {
                    dialogBox.MMS_Icon = DialogBoxIcon.Info;
                }
                else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText)
                {
                    dialogBox.MMS_Icon = DialogBoxIcon.Error;
                }
                else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText)
                {
                    dialogBox.MMS_Icon = DialogBoxIcon.Warning;
                }
            else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Status/SWDiagResults").InnerText)
            {
                // Diagnostic results get a font size 20 title and font size 16 body text aligned
                // left.
                dialogBox.MMS_Icon = DialogBoxIcon.Info;
                dialogBox.messageBoxTitle.FontSize = 20;
                dialogBox.messageTextBox.FontSize = 16;
                dialogBox.messageTextBox.TextAlignment = System.Windows.TextAlignment.Left;
            }

                dialogBox.ShowDialog();
                // Unboxes the Tag; if the box closed without DialogBoxClicked setting it, the null
                // Tag makes this throw and the method falls through to return DialogResult.None.
                return (DialogResult)dialogBox.Tag;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            return DialogResult.None;
        }

        private delegate void DisplayDialogCallBack(string title, string message, MessageBoxButton button);
        private delegate void MainCallBack();
        /// <summary>
        /// Displays the dialog box, switching to the UI thread when called from another thread.
        /// </summary>
        private void DisplayErrorDialog(string title, string message, MessageBoxButton button)
        {
            // From a worker thread the call is queued with Send priority and returns at once,
            // without waiting for or returning the user's answer; on the UI thread the modal
            // dialog shows directly.
            if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                    new DisplayDialogCallBack(DisplayErrorDialog), title, message, button);
            }
            else
            {
                DisplayDialog(title, message, button);
            }
        }

        /// <summary>
        /// Deletes the file at the specified path
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool DeleteFile(string filePath)
        {
            bool b_delete = false;
            // Shows a persistent "deleting" message before the attempt.
            string msg = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText+ " {0}", filePath);
            DisplayWindowMsg(msg);
            try
            {
                LogManager.Log(string.Format("Deleting File {0}",filePath));
                // Returns true only when the helper does not throw; on failure it shows a
                // two-second message and an error dialog through DisplayErrorDialog, so it can run
                // on the copy worker, and returns false.
                FileFolderSystemHelper.DeleteFile(filePath);
                b_delete = true;
            }
            catch (Exception ex)
            {
                msg = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ErrorDeleting").InnerText + "{0}", filePath);
                const string caption = "IP Configuration Save Error";
                DisplayWindowMsg(msg, 2);
                DisplayErrorDialog(caption, msg, MessageBoxButton.OK);
                LogManager.LogError(msg);
                LogManager.LogException(ex);
                b_delete = false;
            }
            return b_delete;
        }
        /// <summary>
        /// Copys the specified file into the specified directory
        /// </summary>
        /// <param name="deleteFile"></param>
        /// <param name="oldFilePath"></param>
        /// <param name="newFilePath"></param>
        private void ExecuteCopyLogs(bool deleteFile, string oldFilePath, string newFilePath)
        {
            string currentPath = FileBrowserLeft.CurrentPath;

            #region new shreather-based implementation

            // The copy runs on its own thread so the UI stays free; lock(this) keeps two saves
            // started in a row from running at the same time.
            Thread newThread = new Thread(() =>
            {
                lock (this)
                {
                    try
                    {
                        bool b_copy = true;
                        // An existing target is deleted first because File.Copy without the
                        // overwrite flag throws when the destination exists; if the delete fails
                        // nothing is copied.
                        if (deleteFile)
                        {
                            b_copy = DeleteFile(newFilePath);
                        }
                        if (b_copy)
                        {
                            // Clears the "deleting" text before the copy begins.
                            DisplayWindowMsg("");
                            if (File.Exists(oldFilePath))
                            {
                                try
                                {
                                    // IsCopying and the view model's Cancel state are switched on
                                    // just before File.Copy.
                                    IsCopying = true;
                                    ViewModel.UpdateCancelEnabled(IsCopying);
                                    DisplayWindowMsg("Saving File to " + newFilePath);
                                    File.Copy(oldFilePath, newFilePath);

                                }
                                catch (Exception exceptNew)
                                {
                                    // A failed copy shows an error dialog, logs the exception and
                                    // shows a three-second hint, then leaves the worker.
                                    DisplayDialog("Error", "Error Writing File", MessageBoxButton.OK);
                                    LogManager.LogDebug("Error Writing File: " + exceptNew.ToString());
                                    DisplayWindowMsg("Error Writing File. Please check that file isn't open in another program.", 3);
                                    return;
                                }
                                IsCopying = false;
                                ViewModel.UpdateCancelEnabled(IsCopying);
                                // Success message stays for three seconds before the timer clears
                                // it.
                                DisplayWindowMsg(newFilePath + " saved successsfully", 3);
                            }
                            else
                            {
                                // A missing source produces only a dialog and a debug log, with no
                                // status text.
                                DisplayDialog("Error", "Error Writing File.  Temporary file not found", MessageBoxButton.OK);
                                LogManager.LogDebug("Error Writing File: File Not Found.");
                                return;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.LogException(e);
                    }
                }

            });
            newThread.Start();
            // Fires right after the thread starts, without waiting for the copy to finish.
            ReturnToMenuEvent(null, EventArgs.Empty);

            #endregion
        }

        /// <summary>
        /// Called when Save button is clicked.  Will Prompt user for confirmation and any other important info
        /// and either call ExecuteCopyLogs to write the file, or DisplayDialog to give user option to cancel.
        /// </summary>
        /// <param name="sender">Control that raised the event.</param>
        /// <param name="e">Arguments associated with the event.</param>
        /// 

        private void OnSave_Click(object sender, RoutedEventArgs e)
        {
            bool b_delete = false;
            // CompareTo("") == 0 holds only for an empty string, so any other name, even blank
            // spaces, proceeds.
            if (TargetLocationPG.Field1.CompareTo("") == 0) //prevents empty file names
            {
                String caption = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                String message = "File Name Cannot Be Empty.  Please enter a file name.";
                DisplayDialog(caption, message, MessageBoxButton.OK);
            }
            else
            {
                // Saving is allowed only from the primary remote storage tab; otherwise a
                // two-second localized hint is shown.
                if (PriRemoteStorage_Tab.IsSelected)
                {
                    // Builds the bundle folder. Example: current path D:\Exports and name cam1
                    // give D:\Exports\cam1.ipe, since only the literal extension is lower-cased
                    // and the typed name keeps its case.
                    String directoryName = System.IO.Path.Combine(FileBrowserLeft.CurrentPath, TargetLocationPG.Field1 + ".IPE".ToLower());

                    if (!Directory.Exists(directoryName))
                    {
                        try
                        {
                            // A creation failure is logged and ReturnToMenuEvent raised, and
                            // execution then continues to the source check.
                            Directory.CreateDirectory(directoryName);
                        }
                        catch (Exception exception)
                        {
                            LogManager.LogDebug("Unable To Create Directory " + exception);
                            if (ReturnToMenuEvent != null) ReturnToMenuEvent(this, EventArgs.Empty);
                        }
                    }

                    // Target workbook inside the bundle, e.g. D:\Exports\cam1.ipe\cam1.xlsx.
                    string filePath = directoryName + "\\" + TargetLocationPG.Field1 + ".XLSX".ToLower();
                    // Copy source, the same path as MMSTempDir combined with IPPath.
                    string temporaryFile = @"C:\MMSTemp\IPConfig.XLSX";

                    // Without the temporary workbook nothing is saved; a two-second message shows
                    // and the page returns to the menu.
                    if (!File.Exists(temporaryFile))
                    {
                        string message = "Error Exporting: Cannot find temporary IPConfig file";
                        DisplayWindowMsg(message, 2);
                        if (ReturnToMenuEvent != null) ReturnToMenuEvent(this, EventArgs.Empty);
                        return;
                    }

                    // An existing target needs a Yes to continue; No ends the save, Yes marks it
                    // for deletion on the worker.
                    if (File.Exists(filePath))
                    {
                        String caption = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                        String message = TargetLocationPG.Field1 + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/FileNameOverwrite").InnerText;
                        if (DisplayDialog(caption, message, MessageBoxButton.YesNo) == DialogResult.Yes)
                        {
                            b_delete = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    ExecuteCopyLogs(b_delete, temporaryFile, filePath);
                }
                else
                {
                    String message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SaveLogsToLocalDrive").InnerText;
                    DisplayWindowMsg(message, 2);
                    return;
                }
                // Reached only after the copy thread has started, so the box clears while the copy
                // may still be running.
                FileInputName = ""; //clears the target location box.
            }
        }


        private void OnLoad_Click(object sender, RoutedEventArgs e)
        {
            // Cancel is enabled while the load is prompted and disabled again once a remote-tab
            // load attempt finishes.
            ViewModel.UpdateCancelEnabled(true);
            
            if (TargetLocationPG.Field1.CompareTo("") == 0) //message of it being empty.
            {
                String caption = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                String message = "File Name Cannot Be Empty.  Please enter a file name.";
                DisplayDialog(caption, message, MessageBoxButton.OK);
            }
            else
            {
                if (PriRemoteStorage_Tab.IsSelected)
                {
                    // Defaults to a plain workbook beside the bundle folders, e.g.
                    // D:\Exports\cam1.XLSX.
                    string filePath = FileBrowserLeft.CurrentPath + @"\" + TargetLocationPG.Field1 + ".XLSX";
                    string directoryPath = FileBrowserLeft.CurrentPath + @"\" + TargetLocationPG.Field1 + ".IPE";
                    string caption = "Load IP Configuration";
                    string message = "This will modify the current IP Settings.  Are you sure you wish to continue?";

                    // When the bundle folder exists its inner workbook wins, e.g.
                    // D:\Exports\cam1.IPE\cam1.XLSX; this matches the lower-case names
                    // OnSave_Click writes because Windows file paths are normally
                    // case-insensitive.
                    if (Directory.Exists(directoryPath))
                    {
                        filePath = directoryPath+ "\\" +TargetLocationPG.Field1 + ".XLSX";
                    }

                    if (File.Exists(filePath))
                    {
                        // Only a Yes passes the path on, and ImportFileEvent carries the file path
                        // as its sender rather than this page.
                        if (DisplayDialog(caption, message, MessageBoxButton.YesNo) == DialogResult.Yes)
                        {
                            //If the file exists then load it to the device.
                            if (ImportFileEvent != null) ImportFileEvent(filePath, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        DisplayDialog("Error", "File Not Found", MessageBoxButton.OK);
                    }
                }
                else
                {
                    String message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SaveLogsToLocalDrive").InnerText;
                    DisplayWindowMsg(message, 2);
                    return;
                }
                ViewModel.UpdateCancelEnabled(false);
                FileInputName = ""; //clears the target location box.
            }
        }

        /// <summary>
        /// Fills in the "Field1" property of the TargetLocationPG based on what button was clicked.
        /// </summary>
        /// <param name="sender">Control that raised the event.</param>
        /// <param name="e">Arguments associated with the event.</param>
        private void OnTargetLocation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the sender is not an MMS_Parameter_Group, controlSource is null and the
                // resulting exception is logged; otherwise its Field1 goes through SetFileName
                // into the target box.
                MMS_Parameter_Group controlSource = sender as MMS_Parameter_Group;

                FileInputName = SetFileName(controlSource.Field1);

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Decides if the passed folder referenced by the browser item is allowed to be displayed
        /// or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileBrowser_Filter(object sender, FilterEventArgs e)
        {
            try
            {
                // When UtilitiesPanel is null the filter leaves e.Accepted untouched.
                if (UtilitiesPanel != null)
                {
                    // The page's string form is passed as the context for every IsValidExtension
                    // check below.
                    string curDir = this.ToString();
                    IBrowserItem item = e.Item as IBrowserItem;

                    // Drive roots are always shown, matched by full name against each drive's root
                    // such as C:\.
                    foreach (DriveInfo di in DriveInfo.GetDrives())
                    {
                        if (item.FullName.Equals(di.Name))
                        {
                            e.Accepted = true;

                            return;
                        }
                    }

                    // For folders and menu drives only the text after the last dot of the last
                    // path segment counts; e.g. D:\Exports\cam1.ipe gives .ipe, while a folder
                    // named Logs gives .Logs. Non-bundle extensions are shown; bundle extensions
                    // only when valid for this page.
                    if (item.IsFolder() || item.IsMenuDrive())
                    {
                        string[] pathList = item.FullName.Split('\\');

                        pathList = pathList[pathList.Length - 1].Split('.');

                        if (!_fileOpsHelper.IsABundle("." + pathList[pathList.Length - 1]))
                        {
                            e.Accepted = true;
                        }
                        else
                        {
                            string extension = pathList[pathList.Length - 1];

                            if (FileOpsBase.IsValidExtension("." + extension, curDir))
                            {
                                e.Accepted = true;
                            }
                            else
                                e.Accepted = false;
                        }
                    }
                    else if (item.IsFile())
                    {
                        // Plain files are shown only when their extension is valid for this page.
                        FileInfo f = new FileInfo(item.FullName);

                        if (FileOpsBase.IsValidExtension(f.Extension, curDir))
                        {
                            e.Accepted = true;
                        }
                        else
                            e.Accepted = false;
                    }
                    else
                    {
                        // Items that are neither drive, folder, menu drive nor file are hidden.
                        e.Accepted = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
     }
}
