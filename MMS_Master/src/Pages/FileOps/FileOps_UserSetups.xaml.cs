/*
 * Code-behind for the user setups file page, where panel preference files and suite preference
 * files are saved and loaded. Two radio buttons choose the file type, and each choice swaps in its
 * browser filter, disk status and file manager. Save and Load build a file name from the target
 * field and queue a job through FileOpsMgrBase. The Load path also sends a mask built from the
 * granularity check boxes. The three file managers report back through one status handler, which
 * marshals to the UI thread, shows error or confirmation dialogs and refreshes the side tabs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SharedEnums;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.ComponentModel;
using MMS_Master.CustomControls;
using LogNut;
using MMS_Master.Localization;
using Devices.CplParameters;
using System.Windows.Threading;
using Devices;
using MMS_Master.Utility;
using Parameter_Group;

namespace MMS_Master.Pages.FileOps
{
	/// <summary>
	/// Interaction logic for FileOps_UserSetups.xaml
	/// </summary>
	public partial class FileOps_UserSetups : FileOpsBasePage, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing store for the file name shown in the name input; Save and OnTargetLocation_Click
		/// write to it.
		/// </summary>
		public static DependencyProperty FileInputNameProperty = DependencyProperty.Register
			("FileInputName", typeof(string), typeof(FileOps_UserSetups), new PropertyMetadata());

		public string FileInputName 
		{ 
			get { return (string)GetValue(FileInputNameProperty); }
			set { SetValue(FileInputNameProperty, value); }
		}

		/// <summary>
		/// Disk status of the chosen file type, swapped by OnFileTypeSelection_Checked between the
		/// panel and suite config statuses.
		/// </summary>
		public static DependencyProperty CurrentDiskStatusProperty = DependencyProperty.Register
			("CurrentDiskStatus", typeof(IProperty), typeof(FileOps_UserSetups), new PropertyMetadata());

		public IProperty CurrentDiskStatus
		{
			get { return (IProperty)GetValue(CurrentDiskStatusProperty); }
			set { SetValue(CurrentDiskStatusProperty, value); }
		}

		/// <summary>
		/// File manager of the chosen file type, either PanelPrefsMgr or SuitePrefsMgr, set
		/// together with CurrentDiskStatus.
		/// </summary>
		public static DependencyProperty FileOpsMgrProperty = DependencyProperty.Register
			("FileOpsMgr", typeof(IFileOpsFileMgr), typeof(FileOps_UserSetups), new PropertyMetadata());

		public IFileOpsFileMgr FileOpsMgr
		{
			get { return (IFileOpsFileMgr)GetValue(FileOpsMgrProperty); }
			set { SetValue(FileOpsMgrProperty, value); }
		}

		// The file types the UI browsers will accept

		List<eFileTypes> fileType; 
		/// <summary>
		/// Exposes the filter list itself, so in-place changes are only seen by listeners through
		/// the PropertyChanged raised in AddFileType.
		/// </summary>
		public List<eFileTypes> FileType
		{
			get { return fileType; }
		}
		/// <summary>
		/// Replaces the whole filter with the one given type, so the list holds at most one entry.
		/// It does nothing while the list is still null, which is why the constructor creates the
		/// list before its first call.
		/// </summary>
		public void AddFileType(eFileTypes fileType)
		{
			try
			{
				if (this.fileType != null)
				{
					this.fileType.Clear();
					this.fileType.Add(fileType);
					// The list reference does not change, so this notification is the only signal
					// that its contents did.
					OnPropertyChanged("FileType");
				}
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
		}

		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			// Copying the delegate to a local means a handler removed between the null check and
			// the call cannot cause a null invocation.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		/// <summary>
		/// Kept in a field so SuiteName_PropertyChanged can detach itself from the same instance it
		/// was attached to.
		/// </summary>
		private DeviceProperty dp_SuiteName;

		private FileOps_UserSetups_ViewModel viewModel;

		public FileOps_UserSetups()
		{
			try
			{
				// Created before InitializeComponent, so ViewModel and PageModel are not null
				// while the XAML is being built.
				viewModel = new FileOps_UserSetups_ViewModel();
				InitializeComponent();

				// Hands the page's browsers, FTP browsers and storage tabs to the base page, which
				// the later sync and resubscribe calls rely on.
				InitializeFileOpsBasePage(this.UtilitiesPanel, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft, FTPFileBrowserRight,
                    PriRemoteStorage_Tab, PriSystemStorage_Tab, PriStorageType_Tab, SecRemoteStorage_Tab, SecSystemStorage_Tab, SecStorageType_Tab);
				FileInputName = "";
				// Must come before AddFileType, which skips its work when the list is null; panel
				// config is the starting filter.
				fileType = new List<eFileTypes>();
				AddFileType(eFileTypes.PANEL_CONFIG_FILE);
				// Both the local and the FTP left browsers route file clicks to the same handler,
				// which picks the file type radio button.
				FileBrowserLeft.ClickFile += OnFileBrowserFileClick;
				FTPFileBrowserLeft.ClickFile += OnFileBrowserFileClick;
				FileBrowserLeft.CurrentPathChanged += ChangedPath;
				SyncAllFileBrowserCurrentPath();
				SubscribeEvents();
				//Callback is for result of operation like load and save.
				ShowFilesMgrModel.Instance.SourceMemoryMgr.FileOpsStatusEvent += OnFileMgr_FileOpsStatusEvent;
				// All three managers share one status handler; it only reacts to events whose
				// IsShowFiles flag is false.
				ShowFilesMgrModel.Instance.SuitePrefsMgr.FileOpsStatusEvent += OnFileMgr_FileOpsStatusEvent;
				ShowFilesMgrModel.Instance.PanelPrefsMgr.FileOpsStatusEvent += OnFileMgr_FileOpsStatusEvent;
				// If the suite name is not a DeviceProperty, the cast gives null and the next line
				// throws. The catch logs it, and SubscribeToSystemModel is then not reached.
				dp_SuiteName = SystemResources.Frame.SystemConfig_Global.SuiteName as DeviceProperty;
				dp_SuiteName.PropertyChanged += SuiteName_PropertyChanged;
				SubscribeToSystemModel();
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
		}

        private void SuiteName_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Detaches on the first change it receives, so it runs at most once per subscription.
            dp_SuiteName.PropertyChanged -= SuiteName_PropertyChanged;
        }

		/// <summary>
		/// Undoes CleanUpResources: the browsers unloaded there are reloaded, their paths are
		/// synced again and the system model subscription is restored.
		/// </summary>
		public override void Resubscribe()
		{
			try
			{
				base.Resubscribe();
                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();
				SyncAllFileBrowserCurrentPath();
				SubscribeToSystemModel();
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
		}

		/// <summary>
		/// Resets the copy toggle and the window message before unloading both browsers, then lets
		/// the base page release its own resources last.
		/// </summary>
		public override void CleanUpResources()
		{
			try
			{
                UtilitiesPanel.IsCopyButtonChecked = false;
                MMS_Window_Model.GetInstance().Message = string.Empty;

				FileBrowserLeft.Unload();
				FileBrowserRight.Unload();
				UnsubscribeToSystemModel();

				base.CleanUpResources();
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
		}

		/// <summary>
		/// Saves under the chosen type. Panel prefs are written as name plus ".gvj" and suite prefs
		/// as name plus ".gvz", since ToLower turns ".GVJ" into ".gvj". For example, a target field
		/// of "Show1" with Panel Prefs checked queues "Show1.gvj".
		/// </summary>
		private void OnSave_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Cancel flags on all three managers are cleared first, so a cancel from an
				// earlier job does not stop this one.
				SetIsOpsCancelledFalse();
				ViewModel.UpdateCancelEnabled(IsVisible);
				if (PanelPrefs_btn.IsChecked == true)
				{
					// The && means availability is checked only when the name passes the empty
					// check. The path checked is the source parent path joined with "/" to the
					// file name.
					if (CheckTargetPathEmpty(TargetLocationPG.Field1) && CheckTargetPathAvailable(UtilitiesPanel.SrcParentPath + "/" + TargetLocationPG.Field1 + ".GVJ".ToLower()))
					{
						// we need to make sure the loaded panel prefer and the filename in the same directory.
						ShowFilesMgrModel.Instance.PanelPrefsMgr.IsShowFiles = false;
						FileOpsMgrBase.AddFileOpsJobToMainQueue(GetTargetDirectoryPath(),
							TargetLocationPG.Field1 + ".GVJ".ToLower(), E_FileOpsOperation.Saving, eFileTypes.PANEL_CONFIG_FILE,
							FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);
					}
				}
				else if (SuitePrefs_btn.IsChecked == true)
				{
					if (CheckTargetPathEmpty(TargetLocationPG.Field1) && CheckTargetPathAvailable(UtilitiesPanel.SrcParentPath + "/" + TargetLocationPG.Field1 + ".GVZ".ToLower()))
					{
						// we need to make sure the loaded panel prefer and the filename in the same directory.
						ShowFilesMgrModel.Instance.SuitePrefsMgr.IsShowFiles = false;
						FileOpsMgrBase.AddFileOpsJobToMainQueue(GetTargetDirectoryPath(),
							TargetLocationPG.Field1 + ".GVZ".ToLower(), E_FileOpsOperation.Saving, eFileTypes.SUITE_PREFS_FILE,
							FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);
					}
				}
				// The name input is cleared whether or not a job was queued, and also when neither
				// radio button is checked.
				FileInputName = "";
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnCancel_Click(object sender, RoutedEventArgs e)
		{
			OnCancel();
		}

		/// <summary>
		/// Clears the cancelled state on every manager, not just the active one, because OnCancel
		/// cancels every job through CancelAllJobs.
		/// </summary>
		private void SetIsOpsCancelledFalse()
		{
			ShowFilesMgrModel.Instance.PanelPrefsMgr.SetIsOpsCancelledFalse();
			ShowFilesMgrModel.Instance.SuitePrefsMgr.SetIsOpsCancelledFalse();
			ShowFilesMgrModel.Instance.SourceMemoryMgr.SetIsOpsCancelledFalse();
		}

		/// <summary>
		/// Cancels only when the base page allows it, then disables the Cancel button until
		/// UpdateCancelEnabled turns it back on.
		/// </summary>
		private void OnCancel()
		{
			try
			{
				if (IsCancelAllowed() == true)
				{
					ShowFilesMgrModel.Instance.CancelAllJobs();
					ViewModel.IsCancelEnabled = false;
				}
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
		}

		/// <summary>
		/// Loads only when the target name is not empty and exactly one source path is selected;
		/// with zero or several selections nothing is queued.
		/// </summary>
		private void OnLoad_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				SetIsOpsCancelledFalse();
				if (TargetLocationPG.Field1 != string.Empty && UtilitiesPanel.SrcPaths.Count == 1)
				{
					if (PanelPrefs_btn.IsChecked == true)
					{
						// Convert.ToBoolean turns an unset, null IsChecked into false. These flags
						// travel as separate arguments because these buttons are not part of the
						// section mask.
						bool shouldLoadMacros = Convert.ToBoolean(MacroAttachment_Button.IsChecked);
						// Layer prefs are loaded when either source colors or the color scheme is
						// checked.
						bool shouldLoadLayerPrefs = Convert.ToBoolean(SourceColors_Button.IsChecked) || Convert.ToBoolean(ColorScheme_Button.IsChecked); 
						bool shouldLoadHandF = Convert.ToBoolean(HistoryFavourites_Button.IsChecked);
						bool shouldLoadDeviceControlPrefs = Convert.ToBoolean(DeviceControlPrefs_Button.IsChecked);

						// we need to make sure the loaded panel prefer and the filename in the same directory.
						ShowFilesMgrModel.Instance.PanelPrefsMgr.IsShowFiles = false;
						// Besides the flags, the job carries the section mask from
						// GetLoadGranularityPanelPrefsFileSection, built from the unchecked boxes.
						FileOpsMgrBase.AddFileOpsJobToMainQueue(GetTargetDirectoryPath(),
                            TargetLocationPG.Field1 + ".GVJ".ToLower(), GetLoadGranularityPanelPrefsFileSection(), E_FileOpsOperation.Loading, eFileTypes.PANEL_CONFIG_FILE,
							FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading, 
							shouldLoadMacros, //macros
							shouldLoadLayerPrefs, //LayerPrefs
							shouldLoadHandF,//HandF
							shouldLoadDeviceControlPrefs);//device control prefs
					}
					else if (SuitePrefs_btn.IsChecked == true)
					{
						// we need to make sure the loaded Suite prefer and the filename in the same directory.
						ShowFilesMgrModel.Instance.SuitePrefsMgr.IsShowFiles = false;
						FileOpsMgrBase.AddFileOpsJobToMainQueue(GetTargetDirectoryPath(),
							TargetLocationPG.Field1 + ".GVZ".ToLower(), GetLoadGranularitySuitePrefFileSection(), E_FileOpsOperation.Loading, eFileTypes.SUITE_PREFS_FILE,
							FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);
					}
					// Updated after queuing so the Cancel button can reflect the job that was just
					// added.
					ViewModel.UpdateCancelEnabled(IsVisible);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		
		}

		/// <summary>
		/// Status callback shared by the three file managers. Save and load clear the manager's
		/// IsShowFiles before queuing, and events with IsShowFiles set are ignored here. The
		/// callback can arrive off the UI thread, so each UI step checks Dispatcher.CheckAccess. If
		/// access is denied it posts at Send priority; otherwise it calls directly.
		/// </summary>
		private void OnFileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
		{
			if (args.IsShowFiles == false)
			{
				FileOpsInfoStatus infoStatus = new FileOpsInfoStatus(args.FileName, args.FileType, args.Operation, args.Status, args.Remark);
				if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
					this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new UpdateInfoStatusCallBack(this.UpdateWindowStatus), infoStatus);
				else
					this.UpdateWindowStatus(infoStatus);


				// On an exception, the manager's remark becomes the message.
				// PanelPrefsMgr.SavePanelXMLError can replace it with a localized user color or
				// macro attachment error, followed by the suite surface name.
				if (args.Status == E_FileOpsStatus.Exception)
				{
					string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
					string message = infoStatus.Remark;
					if (ShowFilesMgrModel.Instance.PanelPrefsMgr.SavePanelXMLError == FileOpsPanelPrefsMgr.E_SavePanelXMLError.kUserColorError)
					{
						message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/UserSetup/SaveUserColorXMLErrorMsg").InnerText + " " + this.GetSuiteSurfaceName();
					}
					else if (ShowFilesMgrModel.Instance.PanelPrefsMgr.SavePanelXMLError == FileOpsPanelPrefsMgr.E_SavePanelXMLError.kMacroAttachError)
					{
						message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/UserSetup/SaveUserMacroAttachXMLErrorMsg").InnerText + " " + this.GetSuiteSurfaceName();
					}
					if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
						this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ShowDialogBoxCallBack(this.ShowDialogBox), title, message, MessageBoxButton.OK);
					else
						this.ShowDialogBox(title, message, MessageBoxButton.OK);
				}
				else if (args.Status == E_FileOpsStatus.Confirmation)
				{
					// Confirmations open an OK/Cancel dialog. Choosing OK there cancels all jobs,
					// as ShowConfirmationDialogBox shows.
					string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
					string message = infoStatus.Remark;
					if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
						this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ShowConfirmationDialogBoxCallBack(this.ShowConfirmationDialogBox), title, message, MessageBoxButton.OKCancel);
					else
						this.ShowConfirmationDialogBox(title, message, MessageBoxButton.OKCancel);

				}
				else if (args.Status == E_FileOpsStatus.OutOfSpace)
				{
					// An out of space status goes straight to OnCancel, which cancels all jobs if
					// cancelling is allowed.
					OnCancel();
				}

				// Any finished state starts the message erase timer and refreshes the side tabs.
				// That covers a successful load, save or transfer before load, and any error,
				// exception, abort or confirmation. Other statuses, such as a successful operation
				// of another kind, leave the message up.
				if (args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful ||
				    args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful ||
				    args.Operation == E_FileOpsOperation.TransferringBeforeLoad && args.Status == E_FileOpsStatus.Successful || 
                    args.Status == E_FileOpsStatus.Error || args.Status == E_FileOpsStatus.Exception || args.Status == E_FileOpsStatus.Aborted || 
                    args.Status == E_FileOpsStatus.Confirmation)
				{
					this.OnTimerToEraseMessageBoxString();
					
				    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
				    {
				        // The two posts share Send priority and are queued in order, so the left
				        // tabs refresh before the history and favourites content is filled in.
				        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new RefreshLeftTabsCallBack(RefreshLeftTabs));
				        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new RefreshLeftTabsCallBack(SideTabMgr.Instance.PopulateHistoryFavouriteXmlContentIntoUI));
				    }
				    else
				    {
                        RefreshLeftTabs();
				        SideTabMgr.Instance.PopulateHistoryFavouriteXmlContentIntoUI();
				    }
				}
				// Runs for every handled event, so the Cancel button follows the job state even
				// when no dialog or refresh took place.
				ViewModel.UpdateCancelEnabled(IsVisible);
			}
		}

		/// <summary>
		/// Shows a modal confirmation owned by the main window. The result is read from the
		/// dialog's Tag as a Windows Forms DialogResult, and only OK leads to OnCancel.
		/// </summary>
		public void ShowConfirmationDialogBox(string title, string msg, MessageBoxButton buttonType)
		{
			dialogBox = new Dialog_Box(title, msg, buttonType);
			dialogBox.Owner = Application.Current.MainWindow;
			dialogBox.Topmost = true;
			dialogBox.MMS_Icon = DialogBoxIcon.Confirmation;
			// Non-SWR panels get the "eDPM" dialog type.
			if (UtilitiesPanel.IsSWR == false)
			{
				dialogBox.Type = "eDPM";
			}
			dialogBox.ShowDialog();

			System.Windows.Forms.DialogResult result = (System.Windows.Forms.DialogResult)dialogBox.Tag;
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				OnCancel();
			}

		}

		private void OnTargetLocation_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// The sender must be an MMS_Parameter_Group; any other sender gives null and a
				// NullReferenceException that is logged.
				MMS_Parameter_Group targetLocationPG = sender as MMS_Parameter_Group;
				FileInputName = SetFileName(targetLocationPG.Field1);
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}


		/// <summary>
		/// Turns a click on a file into the matching type. The toggle value "Suite Prefs" checks
		/// SuitePrefs_btn and "Panel Prefs" checks PanelPrefs_btn, and other values change nothing.
		/// Checking a radio button then runs OnFileTypeSelection_Checked.
		/// </summary>
		protected void OnFileBrowserFileClick(object sender)
		{
			try
			{
				MMS_Toggle_Button tgl_button = sender as MMS_Toggle_Button;
				switch (tgl_button.Value.ToString())
				{
					case "Suite Prefs":
						SuitePrefs_btn.IsChecked = true;
						break;

					case "Panel Prefs":
						PanelPrefs_btn.IsChecked = true;
						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnFileTypeSelection_Checked(object sender, RoutedEventArgs e)
		{
			try
			{
				MMS_Radio_Button fileTypeSelection = sender as MMS_Radio_Button;
				// Picks by control name, so renaming either radio button in XAML silently turns
				// this into the default, do-nothing case.
				switch (fileTypeSelection.Name)
				{
					case "PanelPrefs_btn":
						// The filter, disk status and file manager are switched together so that
						// browser, status display and queued jobs all refer to the same file type.
						AddFileType(eFileTypes.PANEL_CONFIG_FILE);
						CurrentDiskStatus = SystemResources.Frame.FileIO_Global.PanelConfigDiskStatus;
						FileOpsMgr = ShowFilesMgrModel.Instance.PanelPrefsMgr;
						break;

					case "SuitePrefs_btn":
						AddFileType(eFileTypes.SUITE_PREFS_FILE);
						CurrentDiskStatus = SystemResources.Frame.FileIO_Global.SuiteConfigDiskStatus;
						FileOpsMgr = ShowFilesMgrModel.Instance.SuitePrefsMgr;
						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}


		/// <summary>
		/// Copies the Select All box state to each suite granularity button one by one. The
		/// existing note explains why this is not done through bindings.
		/// </summary>
		private void OnSelectAllSuitePref_Clicked(object sender, RoutedEventArgs e)
		{
			try
			{
				MMS_Check_Box_Simple chkbox = sender as MMS_Check_Box_Simple;
				bool oldValue = (bool)chkbox.IsChecked;

				// We need to set IsChecked manually to each since setting binding to each radio button 
				// causes FileTypeSelectionChanged() behaviour when we want SelectAll checkbox action to be isolated.
				ResourceAllocation_Button.IsChecked = chkbox.IsChecked;
				EmemPrefs_Button.IsChecked = chkbox.IsChecked;
				SourcePatch_Button.IsChecked = chkbox.IsChecked;
				SourceCorrection_Button.IsChecked = chkbox.IsChecked;
				DefaultKeyframe_Button.IsChecked = chkbox.IsChecked;
				HdrPayloadPrefs_Button.IsChecked = chkbox.IsChecked;
				SafeTitle_Button.IsChecked = chkbox.IsChecked;
				GpiInputs_Button.IsChecked = chkbox.IsChecked;
				MultiviewerPrefs_Button.IsChecked = chkbox.IsChecked;

				KeyChain_Button.IsChecked = chkbox.IsChecked;
				PBusGpiInputs_Button.IsChecked = chkbox.IsChecked;

				UserProtocol_Button.IsChecked = chkbox.IsChecked;

				// oldValue only differs if setting the buttons above caused handlers to change
				// this box during the assignments.
				if (oldValue != chkbox.IsChecked)
				{
					SelectAllPanelPref_Button.IsChecked = !(chkbox.IsChecked);
				}

			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Same pattern as the suite version, over the eleven panel granularity buttons, including
		/// the three that OnLoad_Click passes as separate flags.
		/// </summary>
		private void OnSelectAllPanelPref_Clicked(object sender, RoutedEventArgs e)
		{
			try
			{
				MMS_Check_Box_Simple chkbox = sender as MMS_Check_Box_Simple;
				bool oldValue = (bool)chkbox.IsChecked;

				// We need to set IsChecked manually to each since setting binding to each radio button 
				// causes FileTypeSelectionChanged() behaviour when we want SelectAll checkbox action to be isolated.
				ButtonMapping_Button.IsChecked = chkbox.IsChecked;
				ColorScheme_Button.IsChecked = chkbox.IsChecked;
				SourceColors_Button.IsChecked = chkbox.IsChecked;
				MacroEmemOffsets_Button.IsChecked = chkbox.IsChecked;
				DpopPrefs_Button.IsChecked = chkbox.IsChecked;
				ShiftPrefs_Button.IsChecked = chkbox.IsChecked;
				PanelUserInteractions_Button.IsChecked = chkbox.IsChecked;
				AuxDelegMapping_Button.IsChecked = chkbox.IsChecked;
				MacroAttachment_Button.IsChecked = chkbox.IsChecked;
				HistoryFavourites_Button.IsChecked = chkbox.IsChecked;
				DeviceControlPrefs_Button.IsChecked = chkbox.IsChecked;
				if (oldValue != chkbox.IsChecked)
				{
					SelectAllPanelPref_Button.IsChecked = !(chkbox.IsChecked);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Builds a mask of panel sections to skip by adding the value of each section whose box is
		/// unchecked; checked or null boxes add nothing. For example, with only Button Mapping and
		/// Shift Prefs unchecked, the result is PPFS_BUTTON_MAPS + PPFS_SHIFT_PREFS. Every box
		/// checked gives 0. Macro attachment, history and favourites, and device control are left
		/// out of the mask.
		/// </summary>
		private UInt16 GetLoadGranularityPanelPrefsFileSection()
		{
			UInt16 fileSection = 0;

			try
			{
				if (ButtonMapping_Button.IsChecked == false)
				{
					// Convert.ToUInt16 throws OverflowException if the sum passes 65535. The catch
					// logs it and the method returns whatever had been added up to that point.
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(PanelProfileFileSections.PPFS_BUTTON_MAPS));
				}
				if (ColorScheme_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(PanelProfileFileSections.PPFS_UI_COLORS));
				}
				if (SourceColors_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(PanelProfileFileSections.PPFS_LAYER_COLORS));
				}
				if (MacroEmemOffsets_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(PanelProfileFileSections.PPFS_MACRO_OFFSETS));
				}
				if (DpopPrefs_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(PanelProfileFileSections.PPFS_KEY_PREFS));
				}
				if (ShiftPrefs_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(PanelProfileFileSections.PPFS_SHIFT_PREFS));
				}
				if (PanelUserInteractions_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(PanelProfileFileSections.PPFS_BTT_PREFS));
				}
				if (AuxDelegMapping_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(PanelProfileFileSections.PPFS_AD));
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
			return fileSection;
		}

		/// <summary>
		/// Suite counterpart of the panel mask: each unchecked suite box adds its
		/// SuiteProfileFileSections value, and 0 means no section is skipped. The same overflow
		/// rule applies, returning the partial sum after logging.
		/// </summary>
		private UInt16 GetLoadGranularitySuitePrefFileSection()
		{
			UInt16 fileSection = 0;

			try
			{
				if (ResourceAllocation_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_RA));
				}
				if (EmemPrefs_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_EMEM));
				}
				if (SourcePatch_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_PATCHES));
				}
				if (SourceCorrection_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_SCORR));
				}
				if (DefaultKeyframe_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_DEFAULT_KEYFRAME));
				}
				if (HdrPayloadPrefs_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_HDR_PL));
				}
				if (SafeTitle_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_SAFETG_FP));
				}
				if (GpiInputs_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_GPI_INPUTS));
				}
				if (MultiviewerPrefs_Button.IsChecked == false)
				{
					// Muliviewer Pref does not apply to VDPMs, only SWR
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_MULTIVIEWER));
				}
				if (KeyChain_Button.IsChecked == false)
				{
					// KeyChain does not apply to VDPMs or EDPMs, only SWR
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_KEYCHAIN));
				}

				if (PBusGpiInputs_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_PROTOCOL_BUS_GPI));
				}
				if (UserProtocol_Button.IsChecked == false)
				{
					fileSection = Convert.ToUInt16(fileSection + Convert.ToUInt16(SuiteProfileFileSections.SPS_USER_PROTOCOL));
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
			return fileSection;
		}

		/// <summary>
		/// Helper Function - Gets the Active Suite Surface Name
		/// </summary>
		/// <returns></returns>
		private string GetSuiteSurfaceName()
		{
			// Only the four surface login modes give a name. S1 and E1 map to the CSA text and S2
			// and E2 to the CSB text, each placed after the suite name and a space. Any other mode
			// returns an empty string, so the error message then ends with a bare space.
			SharedEnums.eAccessMapID eiciLoginModeChoice = SystemResources.EICLoginMode;
			string suiteName = "";
			string surfaceName = "";
			switch (eiciLoginModeChoice)
			{
				case eAccessMapID.EM_SRF_S1_MODE:
					suiteName = SystemResources.Frame.SystemConfig_Global.SuiteName.Property.ToString();
					surfaceName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CSA").InnerText;
					break;
				case eAccessMapID.EM_SRF_S2_MODE:
					suiteName = SystemResources.Frame.SystemConfig_Global.SuiteName.Property.ToString();
					surfaceName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CSB").InnerText;
					break;
				case eAccessMapID.EM_SRF_E1_MODE:
					suiteName = SystemResources.Frame.SystemConfig_Global.SuiteName.Property.ToString();
					surfaceName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CSA").InnerText;
					break;
				case eAccessMapID.EM_SRF_E2_MODE:
					suiteName = SystemResources.Frame.SystemConfig_Global.SuiteName.Property.ToString();
					surfaceName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CSB").InnerText;
					break;
				default:
					return string.Empty;
			}
			return suiteName + " " + surfaceName;
		}

		/// <summary>
		/// The base page reaches the same view model through this property. The setter casts, so
		/// giving it any other PageModelBase throws InvalidCastException.
		/// </summary>
		public override PageModelBase PageModel
		{
			get
			{
				return viewModel;
			}
			protected set
			{
				viewModel = (FileOps_UserSetups_ViewModel)value;
			}
		}

		public FileOps_UserSetups_ViewModel ViewModel
		{
			get { return viewModel; }
		}

		//if all the sub-check boxes are checked manually, select all panel prefs should become checked
		private void LoadPanelPrefGranularity_Button_Click(object sender, RoutedEventArgs e)
		{
			// The nested checks set Select All only when each listed panel box is true. The
			// following check clears it when any box is false. A box left null does neither, so
			// Select All keeps its previous state.
			if (ButtonMapping_Button.IsChecked == true)
			{
				if (ColorScheme_Button.IsChecked == true)
				{
					if (SourceColors_Button.IsChecked == true)
					{
						if (MacroEmemOffsets_Button.IsChecked == true)
						{
							if (DpopPrefs_Button.IsChecked == true)
							{
								if (ShiftPrefs_Button.IsChecked == true)
								{
									if (PanelUserInteractions_Button.IsChecked == true)
									{
										if (AuxDelegMapping_Button.IsChecked == true)
										{
											if (MacroAttachment_Button.IsChecked == true)
											{
                                                if (HistoryFavourites_Button.IsChecked == true)
                                                {
											        if (DeviceControlPrefs_Button.IsChecked == true)
											        {
											            SelectAllPanelPref_Button.IsChecked = true;
											        }
                                                }
                                            }
                                        }
                                    }
								}
							}
						}
					}
				}
			}

			if (ButtonMapping_Button.IsChecked == false ||
				ColorScheme_Button.IsChecked == false ||
				SourceColors_Button.IsChecked == false ||
				MacroEmemOffsets_Button.IsChecked == false ||
				DpopPrefs_Button.IsChecked == false ||
				ShiftPrefs_Button.IsChecked == false ||
				PanelUserInteractions_Button.IsChecked == false ||
				AuxDelegMapping_Button.IsChecked == false ||
				MacroAttachment_Button.IsChecked == false ||
				HistoryFavourites_Button.IsChecked == false ||
				DeviceControlPrefs_Button.IsChecked == false)
			{
				SelectAllPanelPref_Button.IsChecked = false;
			}
		}
		//if all the sub-check boxes are checked manually, select all suite prefs should become checked
		private void LoadSuitePrefGranularity_Button_Click(object sender, RoutedEventArgs e)
		{
			// Same rule for the suite Select All. Only the boxes named in these two conditions
			// decide its state; Source Correction and Default Keyframe are not among them.
			if (ResourceAllocation_Button.IsChecked == true)
			{
				if (EmemPrefs_Button.IsChecked == true)
				{
					if (SourcePatch_Button.IsChecked == true)
					{
						if (HdrPayloadPrefs_Button.IsChecked == true)
						{
							if (SafeTitle_Button.IsChecked == true)
							{
								if (GpiInputs_Button.IsChecked == true)
								{
									if (MultiviewerPrefs_Button.IsChecked == true)
									{
										if (KeyChain_Button.IsChecked == true)
										{
											if (PBusGpiInputs_Button.IsChecked == true)
											{

												if (UserProtocol_Button.IsChecked == true)
												{
													SelectAllSuitePref_Button.IsChecked = true;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			if (ResourceAllocation_Button.IsChecked == false ||
				EmemPrefs_Button.IsChecked == false ||
				SourcePatch_Button.IsChecked == false ||
				HdrPayloadPrefs_Button.IsChecked == false ||
				SafeTitle_Button.IsChecked == false ||
				GpiInputs_Button.IsChecked == false ||
				MultiviewerPrefs_Button.IsChecked == false ||
				KeyChain_Button.IsChecked == false ||
				PBusGpiInputs_Button.IsChecked == false ||
				UserProtocol_Button.IsChecked == false)
			{
				SelectAllSuitePref_Button.IsChecked = false;
			}
		}

		/// <summary>
		/// Runs on show and on hide. Cancel permission follows the new visibility, and the left
		/// local and FTP browsers lose their selections, so no stale selection is left for a later
		/// save or load.
		/// </summary>
		private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// set the cancel permission
			ViewModel.UpdateCancelEnabled(IsVisible);
            
            // clear the selections
            ViewModel.ClearSelection(FileBrowserLeft);
            ViewModel.ClearSelection(FTPFileBrowserLeft); 
		}
	}
}
