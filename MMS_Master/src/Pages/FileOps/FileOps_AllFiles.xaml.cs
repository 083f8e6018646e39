/*
 * Code-behind for the All Files page, where local and FTP file browsers sit side by side under a
 * utilities panel and two storage tab controls. The constructor passes these controls to the base
 * page, turns on sorting, watches the left browser's path, syncs all browser paths and starts
 * listening for disk status changes. Onloaded and Resubscribe both choose the SWR or eDPM look
 * from NavigationPath. CleanUpResources detaches the disk status handler and unloads the browsers,
 * and Resubscribe reattaches and reloads them, so the two are meant to be called in pairs. Disk
 * status changes are shown through the shared window message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MMS_Master.CustomControls;
using LogNut;
using System.ComponentModel;
using Devices;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Interaction logic for FileOps_AllFiles.xaml
    /// </summary>
    public partial class FileOps_AllFiles : FileOpsBasePage
    {
        #region --- data members ---
        #endregion

        #region -- initializer ---
        /// <summary>
        /// Every setup step is inside one try block, so the first exception stops the rest of the
        /// setup. The exception is logged and the page is still constructed, possibly with no
        /// sorting, path sync or event subscriptions.
        /// </summary>
        public FileOps_AllFiles()
        {
            try
            {
                // This must run before anything else, because the named XAML elements used below
                // are null until it has built the visual tree.
                InitializeComponent();

                //Initialize base class
                InitializeFileOpsBasePage(UtilitiesPanel, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft, FTPFileBrowserRight, PriRemoteStorage_Tab, PriSystemStorage_Tab, PriStorageType_Tab, SecRemoteStorage_Tab, SecSystemStorage_Tab, SecStorageType_Tab);

                //Shared FTP File Browser Model
                CustomControls.FTPFileBrowserModel ftpBrowserModel = FTPFileBrowserLeft.Resources["FTPFileBrowserModel"] as CustomControls.FTPFileBrowserModel;

                //Sort Files   
                FileBrowserLeft.RequireSorting = true;
                //Subscribe Path Changed event
                FileBrowserLeft.CurrentPathChanged += ChangedPath;

                // The `as` cast gives null if the "FTPFileBrowserModel" resource is missing or has
                // a different type. This line then throws, and the path sync and the subscriptions
                // after it are skipped.
                ftpBrowserModel.RequireSorting = true;

                //Synchronize the file browsers
                SyncAllFileBrowserCurrentPath();

                //Subscribe
                SubscribeEvents();

                //Subscribe disk status message
                SystemResources.Frame.FileIO_Global.DiskStatusMessage.PropertyChanged += DiskStatusMessage_PropertyChanged;
            }
            catch (Exception ex)
            {
                // The exception is only logged and not rethrown, so the caller gets a page that
                // may be only partly set up.
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region -- event handlers --

        /// <summary>
        /// In design mode the SWR look is always used. A NavigationPath that matches neither string
        /// leaves the browser types, styles and brushes as they are.
        /// </summary>
        private void Onloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (SystemResources.IsInDesignMode || NavigationPath == "SWR:File_Ops:All_Files")
                {
                    // In the SWR branch the panel flag, the four browser Type values and the style
                    // keys are all set. The eDPM branch below sets the same members with eDPM
                    // keys, so the two branches must be kept in step.
                    UtilitiesPanel.IsSWR = true;

                    //Set file browser and ftp file browser SWR
                    FileBrowserLeft.Type = "SWR";
                    FileBrowserRight.Type = "SWR";
                    FTPFileBrowserLeft.Type = "SWR";
                    FTPFileBrowserRight.Type = "SWR";
                    // FindResource throws when a key is not found. The catch then logs it, and the
                    // styles after the failing line keep their previous values.
                    Utilities_Panel.Style = (Style)System.Windows.Application.Current.FindResource("swrPanelControlStyle");
                    PriStorageType_Tab.Style = (Style)Application.Current.FindResource("swrTabControlStyle");
                    PriSystemStorage_Tab.Style = (Style)Application.Current.FindResource("swrTabItemStyle");
                    PriRemoteStorage_Tab.Style = (Style)Application.Current.FindResource("swrTabItemStyle");
                    SecStorageType_Tab.Style = (Style)Application.Current.FindResource("swrTabControlStyle");
                    SecSystemStorage_Tab.Style = (Style)Application.Current.FindResource("swrTabItemStyle");
                    SecRemoteStorage_Tab.Style = (Style)Application.Current.FindResource("swrTabItemStyle");
                    Sort_Panel.Style = (Style)System.Windows.Application.Current.FindResource("swrPanelControlStyle");
                    // The sort buttons get a background brush, not a Style, so they are restyled
                    // through Background alone.
                    SortType_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("SWRPanelColor");
                    SortName_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("SWRPanelColor");
                    ReverseOrder_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("SWRPanelColor");
                }
                else if (NavigationPath == "eDPM:File_Ops:All_Files")
                {
                    // The eDPM branch sets IsSWR to false, so moving between the two paths
                    // switches the panel mode both ways.
                    UtilitiesPanel.IsSWR = false;

                    //Set file browser and ftp file browser EDPM
                    FileBrowserLeft.Type = "eDPM";
                    FileBrowserRight.Type = "eDPM";
                    FTPFileBrowserLeft.Type = "eDPM";
                    FTPFileBrowserRight.Type = "eDPM";
                    Utilities_Panel.Style = (Style)System.Windows.Application.Current.FindResource("eDPM_PanelControl");
                    PriStorageType_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabControl");
                    PriSystemStorage_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabItem");
                    PriRemoteStorage_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabItem");
                    SecStorageType_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabControl");
                    SecSystemStorage_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabItem");
                    SecRemoteStorage_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabItem");
                    Sort_Panel.Style = (Style)System.Windows.Application.Current.FindResource("eDPM_PanelControl");
                    SortType_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("eDPMPanelColor");
                    SortName_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("eDPMPanelColor");
                    ReverseOrder_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("eDPMPanelColor");
                }               
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }                
        }

        #endregion

        #region -- public functions --
        /// <summary>
        /// Every call adds DiskStatusMessage_PropertyChanged one more time. Without a
        /// CleanUpResources call in between, each disk status change would set the message more
        /// than once.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // The base is resubscribed first. After that the handler is attached and both
                // local browsers reload their contents.
                base.Resubscribe();
                SystemResources.Frame.FileIO_Global.DiskStatusMessage.PropertyChanged += DiskStatusMessage_PropertyChanged;
                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();

                //We don't want to loose the master tab selection
                var tab = FileBrowserMasterModel.Instance.MasterSelectedTabItem;

                #region --  Set the style --
                // Unlike Onloaded, there is no design-mode check here. The whole styling block
                // runs between saving the master tab and putting it back, so any tab change it
                // causes is undone afterwards.
                if (NavigationPath == "SWR:File_Ops:All_Files")
                {
                    UtilitiesPanel.IsSWR = true;
                    //Set file browser and ftp file browser SWR
                    FileBrowserLeft.Type = "SWR";
                    FileBrowserRight.Type = "SWR";
                    FTPFileBrowserLeft.Type = "SWR";
                    FTPFileBrowserRight.Type = "SWR";                   
                    Utilities_Panel.Style = (Style)System.Windows.Application.Current.FindResource("swrPanelControlStyle");
                    PriStorageType_Tab.Style = (Style)Application.Current.FindResource("swrTabControlStyle");
                    PriSystemStorage_Tab.Style = (Style)Application.Current.FindResource("swrTabItemStyle");
                    PriRemoteStorage_Tab.Style = (Style)Application.Current.FindResource("swrTabItemStyle");
                    SecStorageType_Tab.Style = (Style)Application.Current.FindResource("swrTabControlStyle");
                    SecSystemStorage_Tab.Style = (Style)Application.Current.FindResource("swrTabItemStyle");
                    SecRemoteStorage_Tab.Style = (Style)Application.Current.FindResource("swrTabItemStyle");
                    Sort_Panel.Style = (Style)System.Windows.Application.Current.FindResource("swrPanelControlStyle");
                    SortType_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("SWRPanelColor");
                    SortName_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("SWRPanelColor");
                    ReverseOrder_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("SWRPanelColor");
                }
                else if (NavigationPath == "eDPM:File_Ops:All_Files")
                {
                    UtilitiesPanel.IsSWR = false;
                    //Set file browser and ftp file browser EDPM
                    FileBrowserLeft.Type = "eDPM";
                    FileBrowserRight.Type = "eDPM";
                    FTPFileBrowserLeft.Type = "eDPM";
                    FTPFileBrowserRight.Type = "eDPM";
                    Utilities_Panel.Style = (Style)System.Windows.Application.Current.FindResource("eDPM_PanelControl");
                    PriStorageType_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabControl");
                    PriSystemStorage_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabItem");
                    PriRemoteStorage_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabItem");
                    SecStorageType_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabControl");
                    SecSystemStorage_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabItem");
                    SecRemoteStorage_Tab.Style = (Style)Application.Current.FindResource("eDPM_TabItem");
                    Sort_Panel.Style = (Style)System.Windows.Application.Current.FindResource("eDPM_PanelControl");

                    // The same eDPM brush is given to all three sort buttons, just as the SWR
                    // branch gives them one shared brush.
                    SortType_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("eDPMPanelColor");
                    SortName_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("eDPMPanelColor");
                    ReverseOrder_btn.Background = (System.Windows.Media.Brush)Application.Current.FindResource("eDPMPanelColor");
                }
                #endregion

                //Restore the saved tab
                FileBrowserMasterModel.Instance.MasterSelectedTabItem = tab;

                //Synchronize the file browsers
                SyncAllFileBrowserCurrentPath();
            }
            catch (Exception ex)
            {
                // If any earlier step throws, the saved tab is not restored and the browser paths
                // are not synced for this call.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This is the reverse of Resubscribe. It removes the disk status handler, clears the
        /// shared window message and unloads both local browsers before the base cleanup runs.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Need to reset this as there's no PropertyChanged Event for it
                UtilitiesPanel.IsCopyButtonChecked = false;
                // This removes one subscription of the handler, matching the single addition made
                // by the constructor or by Resubscribe.
                SystemResources.Frame.FileIO_Global.DiskStatusMessage.PropertyChanged -= DiskStatusMessage_PropertyChanged;
                // The message is cleared so that a disk status text from this page is not left on
                // screen after the page is gone.
                MMS_Window_Model.GetInstance().Message = String.Empty;

                //Save selected files
                FileBrowserLeft.Unload();
                // Both browsers are unloaded before base.CleanUpResources, so any selection they
                // save is stored before the base class does its own cleanup.
                FileBrowserRight.Unload();

                //Base
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region --- private functions ---
        /// <summary>
        /// The property name in e is not checked, so any PropertyChanged raised by the disk status
        /// object replaces the window message with the sender's current Property text.
        /// </summary>
        void DiskStatusMessage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                //update the message on other changed event
                IProperty enumProp = sender as IProperty;
                // If the sender is not an IProperty, enumProp is null. This
                // line then throws, the error is logged, and the old message stays.
                MMS_Window_Model.GetInstance().Message = enumProp.Property.ToString();
            }
            catch (Exception ex)
            {
                // A failure here only logs the exception, so the window message keeps whatever
                // text it had before.
                LogManager.LogException(ex);
            }
        }


        #endregion
    }
}
