/*
 * Code-behind for the image store clips page. It listens for property changes on every image store
 * output and on the frame video mode. Each handler asks the factory at the bottom of the file for
 * a typed update message and adds it to the shared UIUpdater queue, so controls are refreshed
 * later by that message's UpdateUI rather than inside the handler. Click commands either copy a
 * selection into the view model or open one of two shared keypad dialogs. The keypad Enter and
 * trim handlers validate the typed text and write it back through the target model's SetValue.
 * Resubscribe and CleanUpResources must be called in pairs, because each Resubscribe adds every
 * handler again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using MMS_Master.CustomControls;

using CustomControls = MMS_Master.CustomControls;
using Helper = MMS_Master.MMSMasterHelper;
using Localization = MMS_Master.Localization;
using TimeCodeCalculator = MMS_Master.Pages.DevicePages.TimeCodeConverter;

namespace MMS_Master.Pages.ImageStore.Image.Clips
{
	/// <summary>
	/// Interaction logic for ImageStore_Clips_Controller.xaml
	/// </summary>
	public partial class ImageStore_Clips_Controller : PageBase, IImageStoreControllerContent
	{
		#region --Events--

		/// <summary>
		/// Raised only through OnPropertyChanged, which in this class is called only by the
		/// ViewModel setter.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region --Members--

		/// <summary>
		/// Timecode keypad shared by every timecode field on the page. Before each ShowDialog the
		/// caller puts the model to edit in Tag, and OnKeypad_Enter reads the model back from
		/// there, so one dialog instance can serve the clip, mark in, mark out and cue fields.
		/// </summary>
		private SWR_Num_Input keypad;
		/// <summary>
		/// Variable speed keypad shared by the clip and trigger percentage fields. Its Tag carries
		/// the target model, which OnVarSpeedKeypad_Enter casts to VarSpeedBaseModel.
		/// </summary>
		private SWR_Num_Input varkeypad;
		private ImageStore_Clips_ViewModel viewModel;
		/// <summary>
		/// Builds a new update message for each property notification; the messages are bound back
		/// to this controller as their TargetControl.
		/// </summary>
		private ImageStoreClipControllerUIUpdateMessageFactory uiUpdateMessageFactory;

		#endregion

		#region --Constructor--

		public ImageStore_Clips_Controller()
		{
			uiUpdateMessageFactory = new ImageStoreClipControllerUIUpdateMessageFactory();
			InitializeComponent();

			keypad = new SWR_Num_Input();
			keypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Control/TimeCode").InnerText;
			keypad.CharLimit = 12;
			keypad.IsSpecialCharAllow = true;
            keypad.IsKnobValue = false;
			keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypad_Enter);
			// Trim goes to the same handler as Enter, so a confirmed trim is validated and applied
			// exactly like a typed timecode.
			keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Enter);
			// Recomputes the keypad's shown value from its current content plus or minus the trim
			// offset; see OnKeypad_CalculateTrim.
			keypad.CalculateTrim += new SWR_Num_Input.CalculateTrimEventHandler(OnKeypad_CalculateTrim);
			keypad.Owner = Application.Current.MainWindow;

            varkeypad = new SWR_Num_Input();
            varkeypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Control/VariablePlaySpeed").InnerText;
            varkeypad.CharLimit = 5;
            varkeypad.IsKnobValue = false;
            varkeypad.IsSpecialCharAllow = false;
			// The speed keypad is set to refuse empty input. The timecode keypad instead lets a
			// dot through, and OnKeypad_Enter turns that into an empty value.
			varkeypad.IsAllowEmptyInput = false;
            varkeypad.Enter += new SWR_Num_Input.EnterEventHandler(OnVarSpeedKeypad_Enter);
            varkeypad.Owner = Application.Current.MainWindow;
		}

		#endregion

		#region --Subscribtions--

		private void Subscribe()
		{
			SubscribeToImageStoreOuput();
			SubscribeToFrameVideoSetting();
		}

		private void UnSubscribe()
		{
			UnSubscribeToImageStoreOutput();
			UnSubscribeToFrameVideoSetting();
		}

		private void SubscribeToImageStoreOuput()
		{
			// Hooks every output in the list, not only the one selected by MasterIndex. None of
			// the handlers checks the sender, so a change on any output queues a refresh of the
			// whole matching section. Each property is routed by group: general image control,
			// variable speed, timecode, mark and cue, key frame triggers, and media control.
			foreach (Devices.ImageStore.ImageStoreOutput imageStoreOutput in SystemResources.Frame.ImageStore.ImageStoreOutputList)
			{
				((INotifyPropertyChanged)imageStoreOutput.VideoKeyMode).PropertyChanged += new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.AudioMuteEnable).PropertyChanged += new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.Loop).PropertyChanged += new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.BounceMode).PropertyChanged += new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.IsEditOutput).PropertyChanged += new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.CurrTimeCodeField).PropertyChanged += new PropertyChangedEventHandler(OnTimeCodePropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.AutoStartStatus).PropertyChanged += new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.VarPlaySpeedStatus).PropertyChanged += new PropertyChangedEventHandler(OnImageControlVarSpeedPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.VarPlaySpeed).PropertyChanged += new PropertyChangedEventHandler(OnImageControlVarSpeedPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.MarkInPointField).PropertyChanged += new PropertyChangedEventHandler(OnMarkStatusPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.MarkOutPointField).PropertyChanged += new PropertyChangedEventHandler(OnMarkStatusPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.MarkInStatus).PropertyChanged += new PropertyChangedEventHandler(OnMarkStatusPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemCue).PropertyChanged += new PropertyChangedEventHandler(OnMarkStatusPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.ExtDevEMemCuePoint).PropertyChanged += new PropertyChangedEventHandler(OnMarkStatusPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.Load).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.LoopEnable).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.LoopDisable).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemBounceMode).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.MuteDisable).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.MuteEnable).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemGoToBegin).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsMediaControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemGoToEnd).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsMediaControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemPlay).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsMediaControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemShuttleRate).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsMediaControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemStop).PropertyChanged += new PropertyChangedEventHandler(OnKFTrigsMediaControlPropertyChanged);
			}
		}

		/// <summary>
		/// Must remove exactly the handlers that SubscribeToImageStoreOuput added; only the order
		/// of the lines may differ. Removing with a newly built delegate works because delegates
		/// compare equal by target and method. A pair that is missed here leaves the output holding
		/// a reference to this page after cleanup.
		/// </summary>
		private void UnSubscribeToImageStoreOutput()
		{
			foreach (Devices.ImageStore.ImageStoreOutput imageStoreOutput in SystemResources.Frame.ImageStore.ImageStoreOutputList)
			{
				((INotifyPropertyChanged)imageStoreOutput.VideoKeyMode).PropertyChanged -= new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.AudioMuteEnable).PropertyChanged -= new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.BounceMode).PropertyChanged -= new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.Loop).PropertyChanged -= new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.IsEditOutput).PropertyChanged -= new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.CurrTimeCodeField).PropertyChanged -= new PropertyChangedEventHandler(OnTimeCodePropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.AutoStartStatus).PropertyChanged -= new PropertyChangedEventHandler(OnImageControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.VarPlaySpeedStatus).PropertyChanged -= new PropertyChangedEventHandler(OnImageControlVarSpeedPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.VarPlaySpeed).PropertyChanged -= new PropertyChangedEventHandler(OnImageControlVarSpeedPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.MarkInPointField).PropertyChanged -= new PropertyChangedEventHandler(OnMarkStatusPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.MarkOutPointField).PropertyChanged -= new PropertyChangedEventHandler(OnMarkStatusPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.MarkInStatus).PropertyChanged -= new PropertyChangedEventHandler(OnMarkStatusPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemCue).PropertyChanged -= new PropertyChangedEventHandler(OnMarkStatusPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.ExtDevEMemCuePoint).PropertyChanged -= new PropertyChangedEventHandler(OnMarkStatusPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.Load).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.LoopEnable).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.LoopDisable).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemBounceMode).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.MuteDisable).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.MuteEnable).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemGoToBegin).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsMediaControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemGoToEnd).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsMediaControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemPlay).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsMediaControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemShuttleRate).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsMediaControlPropertyChanged);
				((INotifyPropertyChanged)imageStoreOutput.EmemStop).PropertyChanged -= new PropertyChangedEventHandler(OnKFTrigsMediaControlPropertyChanged);
			}
		}

		/// <summary>
		/// A frame video mode change reuses the timecode handler, so the timecode and duration
		/// section is redrawn whenever the video mode changes.
		/// </summary>
		private void SubscribeToFrameVideoSetting()
		{
			((INotifyPropertyChanged)SystemResources.Frame.SystemConfig.FrameVideoMode).PropertyChanged += new PropertyChangedEventHandler(OnTimeCodePropertyChanged);
		}

		private void UnSubscribeToFrameVideoSetting()
		{
			((INotifyPropertyChanged)SystemResources.Frame.SystemConfig.FrameVideoMode).PropertyChanged -= new PropertyChangedEventHandler(OnTimeCodePropertyChanged);
		}

		/// <summary>
		/// Detaches every handler that Resubscribe attached.
		/// </summary>
		public override void CleanUpResources()
		{
			UnSubscribe();
		}

		/// <summary>
		/// Attaches all handlers; calling it twice without CleanUpResources in between queues two
		/// messages per notification.
		/// </summary>
		public override void Resubscribe()
		{
			Subscribe();
		}
		#endregion

		#region --Events--

		/// <summary>
		/// Each handler below follows the same pattern: build a fresh message targeting this
		/// controller, then add it to the UIUpdater queue. No control is touched here; the work
		/// happens when the updater runs the message's UpdateUI.
		/// </summary>
		private void OnImageControlPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UIShared.UIUpdate.UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateImageControlUpdateMessage(this);
			UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
		}

		private void OnImageControlVarSpeedPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UIShared.UIUpdate.UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateImageStoreVarSpeedUpdateMessage(this);
			UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
		}

		private void OnTimeCodePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UIShared.UIUpdate.UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateImageStoreTimeCodeDurationUpdateMessage(this);
			UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
		}

		private void OnMarkStatusPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UIShared.UIUpdate.UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateImageStoreMarkUpdateMessage(this);
			UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
		}

		private void OnKFTrigsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UIShared.UIUpdate.UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateImageStoreKFTrigsUpdateMessage(this);
			UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
		}

		private void OnKFTrigsMediaControlPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UIShared.UIUpdate.UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateImageStoreKFTrigsMediaControlUpdateMessage(this);
			UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
		}

		/// <summary>
		/// Selecting an output copies its index, capture flag and clip ID into the view. Parameters
		/// of any other type are ignored. MasterIndex is later used directly to index
		/// ImageStoreOutputList in the speed click handlers.
		/// </summary>
		private void ExecuteImageStoreClickCmd(object sender, ExecutedRoutedEventArgs e)
		{
			ImageStoreOuputModel value = e.Parameter as ImageStoreOuputModel;
			if (value != null)
			{
				MenuModel.ImageStoreView.MasterIndex = value.Index;
				MenuModel.ImageStoreView.IsCaptured = value.IsCapturedEnabled;
				MenuModel.ImageStoreView.ClipID = value.DisplayImageID;
			}
		}

		private void ExecuteFeatureClickCmd(object sender, ExecutedRoutedEventArgs e)
		{
			FeatureBaseModel featureModel = e.Parameter as FeatureBaseModel;
			if (featureModel != null)
			{
				// SetValue runs first, so the IsChecked read below is whatever value the model
				// holds after SetValue, and the audio mute flag is set to the inverse of it.
				featureModel.SetValue();

				if (featureModel.GetType() == typeof(KFTrigsModel))
					viewModel.IsAudioMuteEnabled = !featureModel.IsChecked;
			}
		}

		private void ExecuteTimeCodeClickCmd(object sender, ExecutedRoutedEventArgs e)
		{
			TimeCodeBaseModel timeCodeModel = e.Parameter as TimeCodeBaseModel;
			if (timeCodeModel != null)
			{
				// Tag must be set before ShowDialog, because the Enter handler takes its target
				// model from the keypad's Tag.
				keypad.Tag = timeCodeModel;
				keypad.Input = timeCodeModel.TimeCode;
				keypad.ShowDialog();
			}
		}

        /// <summary>
        /// Reads VarPlaySpeed from the output at the view's MasterIndex, so MasterIndex must be a
        /// valid index into ImageStoreOutputList. The keypad opens only when that property has a
        /// value, starting from the current speed, with the clip controller's percentage model as
        /// the target.
        /// </summary>
        private void OnExecutePercentClickCmd(object sender, MouseButtonEventArgs e)
		{
            Devices.IProperty playceState = SystemResources.Frame.ImageStore.ImageStoreOutputList[viewModel.ImageStoreView.MasterIndex].VarPlaySpeed;            

            if (playceState.Property != null)
            {
                varkeypad.Tag = viewModel.ClipController.VarPlayPercentage;
                varkeypad.Input = playceState.Property;
                varkeypad.ShowDialog();
            }
		}

        private void OnExecuteEmemVarPlayPercentClickCmd(object sender, MouseButtonEventArgs e)
        {
            // The trigger speed keypad opens only when EmemPlay has a value that converts to true
            // and the shuttle rate also has a value. The shuttle rate becomes the starting input,
            // and the trigger controller's percentage model is the target.
            Devices.IProperty ememPlay = SystemResources.Frame.ImageStore.ImageStoreOutputList[viewModel.ImageStoreView.MasterIndex].EmemPlay;
            Devices.IProperty ememShuttleRate = SystemResources.Frame.ImageStore.ImageStoreOutputList[viewModel.ImageStoreView.MasterIndex].EmemShuttleRate;
            if (ememPlay.Property != null)
                if (Convert.ToBoolean(ememPlay.Property) &&  ememShuttleRate.Property != null)
                {
                    varkeypad.Tag = viewModel.KFTrigController.VarPlayPercentage;
                    varkeypad.Input = ememShuttleRate.Property;
                    varkeypad.ShowDialog();
                }
        }

		private void OnExecuteMarkInTimeCodeClickCmd(object sender, MouseButtonEventArgs e)
		{
			// Mark in, mark out and cue each open the same timecode keypad, with their own model
			// in Tag and its current timecode as the input.
			keypad.Tag = viewModel.ClipController.MarkInTimeCode;
			keypad.Input = viewModel.ClipController.MarkInTimeCode.TimeCode;
			keypad.ShowDialog();
		}

		private void OnExecuteMarkOutTimeCodeClickCmd(object sender, MouseButtonEventArgs e)
		{
			keypad.Tag = viewModel.ClipController.MarkOutTimeCode;
			keypad.Input = viewModel.ClipController.MarkOutTimeCode.TimeCode;
			keypad.ShowDialog();
		}

        private void OnExecuteCueEmemTimeCodeClickCmd(object sender, MouseButtonEventArgs e)
        {
            keypad.Tag = viewModel.KFTrigController.EmemCueTimeCode;
            keypad.Input = viewModel.KFTrigController.EmemCueTimeCode.TimeCode;
            keypad.ShowDialog();
        }

		/// <summary>
		/// Handles both Enter and Trim from the timecode keypad, and the target model comes from
		/// the sender's Tag. A dot input clears the value by setting an empty string. Any other
		/// input is checked against the current frame rate: valid text is passed to SetValue, and
		/// invalid text shows an error dialog and leaves the model unchanged. Exceptions are logged
		/// and not rethrown, and the keypad is hidden in every case.
		/// </summary>
		protected void OnKeypad_Enter(object sender, object value)
		{
			try
			{
				String strValue = value as String;
				TimeCodeBaseModel orgTimeCodeModel = (sender as System.Windows.FrameworkElement).Tag as TimeCodeBaseModel;
				if (!Helper.IsDot(strValue))
				{
					// ValidateTimeCode takes the string by ref, so the text handed to SetValue is
					// the one validation may have rewritten, not necessarily the raw input.
					bool isValid = TimeCodeCalculator.ValidateTimeCode(ref strValue, Convert.ToInt32(Pages.PageHelper.GetVideoFrameRate()));
					if (isValid)
					{
						orgTimeCodeModel.SetValue(strValue);
					}
					else
					{
						DisplayErrorMessage(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Common/InvalidTimeCodeError").InnerText);
					}
				}
				else
				{
					orgTimeCodeModel.SetValue(String.Empty);
				}
			}
			catch (Exception expn)
			{
				LogNut.LogManager.LogException(expn);
			}
			finally
			{
				keypad.Visibility = Visibility.Hidden;
			}
		}

        /// <summary>
        /// The keypad's GetValidInputString turns the typed value into the string that is stored.
        /// When Tag is not a VarSpeedBaseModel nothing is written. A null value throws at ToString,
        /// and the exception is only logged. The keypad is hidden whether or not the write
        /// succeeds.
        /// </summary>
        protected void OnVarSpeedKeypad_Enter(object sender, object value)
        {
			try
			{
				string inputString  = varkeypad.GetValidInputString(value.ToString());
                VarSpeedBaseModel varSpeedModel = varkeypad.Tag as VarSpeedBaseModel;
                if (varSpeedModel != null)
                {
                    varSpeedModel.SetValue(inputString);
                }
			}
			catch (Exception expn)
			{
				LogNut.LogManager.LogException(expn);
			}
			finally
			{
				varkeypad.Visibility = Visibility.Hidden;
			}
        }
            
		/// <summary>
		/// The keypad's current content is the start point and its TrimValue is the offset. Both
		/// are validated against the frame rate and converted to unsigned counts. A trim containing
		/// "-" is subtracted and any other trim is added, and the result is written back to
		/// keypad.Input as a timecode string. When a step fails validation, the input is left as it
		/// was.
		/// </summary>
		protected void OnKeypad_CalculateTrim(object sender, object value)
		{
			try
			{
				string contentString = value as String;
				string trimString = keypad.TrimValue as String;
				if (!Helper.IsDot(value))
				{
					int videoFrameRate = Convert.ToInt32(Pages.PageHelper.GetVideoFrameRate());

					bool orginalValid = TimeCodeCalculator.ValidateTimeCode(ref contentString, videoFrameRate);
					if (orginalValid)
					{
						uint startTimeCode = TimeCodeCalculator.GetTimeCodeFromString(contentString, videoFrameRate, false);
						if (trimString.Contains("-"))
						{
							// Removes every "-" in the trim, not only a leading one, before
							// validating what remains as a timecode.
							string newTrim = trimString.Replace("-", "");
							if (TimeCodeCalculator.ValidateTimeCode(ref newTrim, videoFrameRate))
							{
								uint trimCount = TimeCodeCalculator.GetTimeCodeFromString(newTrim, videoFrameRate, false);
								// The unsigned subtraction is done only when the trim fits: a
								// start count of 100 with a trim of 30 gives 70, while a trim of
								// 130 leaves the input unchanged instead of wrapping around below
								// zero.
								if (trimCount <= startTimeCode)
									keypad.Input = TimeCodeCalculator.GetTimeCodeString(startTimeCode - trimCount, videoFrameRate, "", false);
							}
						}
						else
						{
							if (TimeCodeCalculator.ValidateTimeCode(ref trimString, videoFrameRate))
							{
								uint trimCount = TimeCodeCalculator.GetTimeCodeFromString(trimString, videoFrameRate, false);
								// Addition has no upper check, so the sum is formatted exactly as
								// computed.
								keypad.Input = TimeCodeCalculator.GetTimeCodeString(startTimeCode + trimCount, videoFrameRate, "", false);
							}
						}
					}
				}

			}
			catch (Exception expn)
			{
				LogNut.LogManager.LogException(expn);
			}
		}

		/// <summary>
		/// Shows a modal, topmost error box owned by the main window; the caller waits here until
		/// the user closes it.
		/// </summary>
		private void DisplayErrorMessage(string message)
		{
			string title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
			CustomControls.Dialog_Box confirmationMsgBox = new CustomControls.Dialog_Box(title, message, MessageBoxButton.OK);
			confirmationMsgBox.Owner = Application.Current.MainWindow;
			confirmationMsgBox.Topmost = true;
			confirmationMsgBox.MMS_Icon = MMS_Master.CustomControls.DialogBoxIcon.Error;
			confirmationMsgBox.ShowDialog();
		}
		#endregion

		#region --External Properties--

		/// <summary>
		/// PageModel, ViewModel and MenuModel all read and write the one viewModel field. Both
		/// setters cast, so assigning any model that is not an ImageStore_Clips_ViewModel throws
		/// InvalidCastException.
		/// </summary>
		public override PageModelBase PageModel
		{
			get
			{
				return viewModel;
			}
			protected set
			{
				viewModel = (ImageStore_Clips_ViewModel)value;
			}
		}

		public UIShared.ViewModel.ModelBase ViewModel
		{
			get
			{
				return viewModel;
			}
			set
			{
				// Unlike the PageModel setter, this one raises PropertyChanged, so only
				// assignments through ViewModel notify listeners.
				viewModel = (ImageStore_Clips_ViewModel)value;
				OnPropertyChanged("ViewModel");
			}
		}

		public ImageStore_Clips_ViewModel MenuModel
		{
			get
			{
				return viewModel;
			}
		}
		#endregion

		#region --Protected Methods--

		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
	}

	/// <summary>
	/// Each method returns a newly created message of one specific type bound to the given
	/// controller, so every notification leads to its own queued update. The timecode duration
	/// message serves both timecode changes and frame video mode changes.
	/// </summary>
	public class ImageStoreClipControllerUIUpdateMessageFactory
	{
		public UIShared.UIUpdate.UIUpdateMessage CreateImageControlUpdateMessage(ImageStore_Clips_Controller control)
		{
			ImageControlUpdateMessage instance = new ImageControlUpdateMessage();
			instance.TargetControl = control;
			return instance;
		}

		public UIShared.UIUpdate.UIUpdateMessage CreateImageStoreTimeCodeDurationUpdateMessage(ImageStore_Clips_Controller control)
		{
			ImageStoreTimeCodeDurationUpdateMessage instance = new ImageStoreTimeCodeDurationUpdateMessage();
			instance.TargetControl = control;
			return instance;
		}

		public UIShared.UIUpdate.UIUpdateMessage CreateImageStoreVarSpeedUpdateMessage(ImageStore_Clips_Controller control)
		{
			ImageVarSpeedStatusUpdateMessage instance = new ImageVarSpeedStatusUpdateMessage();
			instance.TargetControl = control;
			return instance;
		}

		public UIShared.UIUpdate.UIUpdateMessage CreateImageStoreMarkUpdateMessage(ImageStore_Clips_Controller control)
		{
			ImageStoreMarkStatusUpdateMessage instance = new ImageStoreMarkStatusUpdateMessage();
			instance.TargetControl = control;
			return instance;
		}

		public UIShared.UIUpdate.UIUpdateMessage CreateImageStoreKFTrigsUpdateMessage(ImageStore_Clips_Controller control)
		{
			ImageStoreKFTrigsUpdateMessage instance = new ImageStoreKFTrigsUpdateMessage();
			instance.TargetControl = control;
			return instance;
		}

		public UIShared.UIUpdate.UIUpdateMessage CreateImageStoreKFTrigsMediaControlUpdateMessage(ImageStore_Clips_Controller control)
		{
			ImageStoreKFTrigsMediaControlUpdateMessage instance = new ImageStoreKFTrigsMediaControlUpdateMessage();
			instance.TargetControl = control;
			return instance;
		}
	}
}
