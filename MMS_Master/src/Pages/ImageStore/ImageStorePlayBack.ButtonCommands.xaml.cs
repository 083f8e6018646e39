/*
 * Turns the playback page's routed commands into work. Most handlers ask uiUpdateMessageFactory
 * for a UIUpdateMessage built around this page and add it to UIUpdater.Instance.MessageQueue, so
 * the transport, mark and edit actions run later, when that queue is consumed. The rest open input
 * dialogs first: the clips keypad for time values, the single keyboard for folder and clip names,
 * and keyboard1 and keyboard2 for subclip names. The dialog handlers check the loaded clip or the
 * marks through ImageStorePlayBackModel.Instance and log any exception instead of letting it
 * escape.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Parameter_Group;
using UIShared.UIUpdate;
using SharedEnums;
using LogNut;
using System.Timers;

namespace MMS_Master.Pages.ImageStore
{
	/// <summary>
	/// Interaction logic for ImageStorePlayBack.xaml
	/// </summary>
	public partial class ImageStorePlayBack : PageBase
	{
        #region Button Command Events

        /// <summary>
        /// Only queues the request and returns at once. The fast-forward itself happens when
        /// UIUpdater processes the message, so nothing here waits for the device.
        /// </summary>
        protected void ExecuteFastForward(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            // The factory receives the page itself, so the message can read or update this page's
            // state when it is processed.
            msg = this.uiUpdateMessageFactory.FastForwareMessage(this);

            // The message is added to one shared queue, which keeps the order in which commands
            // were issued.
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Same queued pattern as fast forward. The only difference is which factory method builds
        /// the message.
        /// </summary>
        protected void ExecuteGoToBegin(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.GoToBeginMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Queues a reverse-play message and takes no parameter from the command.
        /// </summary>
        protected void ExecutePlayReverse(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.PlayReverseMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Queues a stop message. No local playback state is changed here.
        /// </summary>
        protected void ExecuteStop(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.StopMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Queues a play message. Any reverse or fast-forward state is left to the message
        /// processing.
        /// </summary>
        protected void ExecutePlay(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.PlayMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Queues a go-to-end message, the counterpart of ExecuteGoToBegin.
        /// </summary>
        protected void ExecuteGoToEnd(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.GoToEndMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Opens the clips keypad to edit a time code. The typed value reaches the parameter group
        /// through its Field1Changed event, which is handled by OnClipsKeypadTextIputUpdated.
        /// </summary>
        protected void ExecuteSetTimeCode(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Must run before any clipsKeypad property is set, because all the configuration
                // below goes to the instance it provides.
                CreateClipsKeypad();
                // The command's OriginalSource must be the parameter group. If it is not, params1
                // is null, the read of Field1 throws, and the catch below only logs it.
                MMS_Parameter_Group_Event params1 = args.OriginalSource as MMS_Parameter_Group_Event;

                clipsKeypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Control/TimeCode").InnerText;
                // At most 12 characters can be typed. Special characters stay allowed so that
                // time-code separators can be entered.
                clipsKeypad.CharLimit = 12;
                clipsKeypad.IsSpecialCharAllow = true;
                clipsKeypad.IsKnobValue = false;
                clipsKeypad.Input = params1.Field1;
                // The Tag tells whoever reads the keypad result that this entry is a time code and
                // not a mark point.
                clipsKeypad.Tag = ClipKeypadInputType.Timecode;
                clipsKeypad.Name = params1.Name;

                // IsCalculateTrimInPage is set to true for every clips-keypad entry in this file.
                clipsKeypad.IsCalculateTrimInPage = true;
                this.keypadSrcParameterGroup = params1;
                // The group is stored in keypadSrcParameterGroup and subscribed before the modal
                // dialog opens, so a change raised while the keypad is open reaches
                // OnClipsKeypadTextIputUpdated.
                this.keypadSrcParameterGroup.Field1Changed += new MMS_Parameter_Group_Event.KnobValueEventHandler(OnClipsKeypadTextIputUpdated);

                // ShowDialog blocks this handler until the keypad closes.
                clipsKeypad.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure in building or showing the keypad is only logged, and the command
                // completes silently.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Queues a mark-in message for normal playback. The cut-edit marks use
        /// ExecuteSetCutEditMarkIn instead.
        /// </summary>
        protected void ExecuteMarkIn(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.MarkInEventMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        protected void ExecuteMarkOut(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.MarkOutEventMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Queues a cue-to-in message. Locating the mark-in point is left to the message
        /// processing.
        /// </summary>
        protected void ExecuteCueToIn(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.CueToInEventMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Record enable is the only queued command that runs inside lock(this), so two calls on
        /// the same page build and post their messages one after the other.
        /// </summary>
        protected void ExecuteRecordEnable(object sender, ExecutedRoutedEventArgs args)
        {
            lock (this)
            {
                // Convert.ToBoolean accepts a bool or a string such as "True". A null parameter
                // yields false.
                bool recRedval = Convert.ToBoolean(args.Parameter);

                UIUpdateMessage msg;

                // The value is inverted before it is sent: a parameter of true queues false, and
                // false or null queues true.
                msg = this.uiUpdateMessageFactory.ExecuteRecordEnableMessage(this, !recRedval);

                UIUpdater.Instance.MessageQueue.Add(msg);
            }
        }
        
        /// <summary>
        /// Queues the Emem mark-in message, kept apart from the normal MarkIn message.
        /// </summary>
        protected void ExecuteEmemMarkIn(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.EmemMarkInMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// The play state comes from the checkbox that raised the command, not from args.Parameter.
        /// </summary>
        protected void ExecuteEmemPlay(object sender, ExecutedRoutedEventArgs args)
        {
            // There is no try/catch here. If OriginalSource is not an MMS_Check_Box, inputBox is
            // null and the exception reaches the command system.
            CustomControls.MMS_Check_Box inputBox = args.OriginalSource as CustomControls.MMS_Check_Box;

            // The cast requires IsChecked to hold a value; the checked state becomes the message's
            // flag.
            UIUpdateMessage msg = this.uiUpdateMessageFactory.EmemPlayMessage(this, (bool)inputBox.IsChecked);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Mirrors ExecuteEmemPlay for reverse play, reading the raising checkbox in the same way.
        /// </summary>
        protected void ExecuteEmemReversePlay(object sender, ExecutedRoutedEventArgs args)
        {
            CustomControls.MMS_Check_Box inputBox = args.OriginalSource as CustomControls.MMS_Check_Box;

            UIUpdateMessage msg = this.uiUpdateMessageFactory.EmemReversePlayMessage(this,(bool)inputBox.IsChecked);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Queues the Emem stop message, which takes no extra argument.
        /// </summary>
        protected void ExecuteEmemStop(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.EmemStopMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        protected void ExecuteEmemGoToBegin(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.EmemGoToBeginMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        protected void ExecuteEmemGoToEnd(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.EmemGoToEndMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Renames the loaded clip through the shared keyboard. Unlike the keypad and keyboard1 or
        /// keyboard2, no Create call runs first, so keyboard must already exist.
        /// </summary>
        protected void ExecuteClipRename(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The model validates the loaded clip name, and an empty result means no clip is
                // available to rename.
                string loadedClip = ImageStorePlayBackModel.Instance.ValidateLoadedClipName(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.LoadedClipName);
                // With an empty result no dialog is shown and nothing is logged.
                if (loadedClip != string.Empty)
                {
                    // Tag carries the current name to the keyboard, while Input starts empty for
                    // the new name.
                    keyboard.Tag = loadedClip;
                    keyboard.Input = string.Empty;
                    // New clip names are limited to 15 characters.
                    keyboard.InputLimit = 15;
                    keyboard.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/TimelineEvents/RenameClipDialogHeader").InnerText;
                    // DataContext marks the purpose of the input, so the keyboard's result
                    // handling can tell a clip rename from a folder create or rename.
                    keyboard.DataContext = KeyboardInputType.RenameClip;
                    keyboard.IsSpecialCharAllow = false;
                    keyboard.IsSpecialStringAllow = false;
                    // Modal, so the handler returns only after the keyboard closes.
                    keyboard.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
 
        /// <summary>
        /// Creating a folder needs no existing name, so there is no precondition and Input simply
        /// starts empty.
        /// </summary>
        protected void ExecuteFolderCreate(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                keyboard.Input = string.Empty;
                keyboard.InputLimit = 15;
                keyboard.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/TimelineEvents/CreateFolderDialogHeader").InnerText;
                // CreateFolder in DataContext separates this use of the same keyboard from the two
                // rename flows.
                keyboard.DataContext = KeyboardInputType.CreateFolder;
                keyboard.IsSpecialCharAllow = false;
                keyboard.IsSpecialStringAllow = false;
                keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Renames the current folder. It follows the same flow as a clip rename but gets the name
        /// from CurrentFolder.
        /// </summary>
        protected void ExecuteFolderRename(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The name is taken with ToString on Property. If Property is null this throws,
                // and the exception is only logged.
                string curFolderName = ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.CurrentFolder.Property.ToString();
                // Treats empty and a single space as no folder. For example, " " opens no dialog,
                // but "  " with two spaces would pass.
                if (curFolderName != null && curFolderName != string.Empty && curFolderName != " ")
                {
                    // The old folder name travels in Tag so the rename can identify its target.
                    keyboard.Tag = curFolderName;
                    keyboard.Input = string.Empty;
                    keyboard.InputLimit = 15;
                    keyboard.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/TimelineEvents/RenameFolderDialogHeader").InnerText;
                    keyboard.DataContext = KeyboardInputType.RenameFolder;
                    keyboard.IsSpecialCharAllow = false;
                    keyboard.IsSpecialStringAllow = false;
                    keyboard.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Selects the clip mode with a boolean parsed from the command parameter. A null parameter
        /// gives false.
        /// </summary>
        protected void ExecuteClipModeSelect(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            // Convert.ToBoolean also accepts a string parameter, for example from a XAML
            // CommandParameter.
            msg = this.uiUpdateMessageFactory.SelectClipModeMessage(this, Convert.ToBoolean(args.Parameter));

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        #region EditClip

        /// <summary>
        /// Switches the active edit type among Cut, Build and Join.
        /// </summary>
        protected void ExecuteEditTypeSelect(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            // args.Parameter must be a boxed EditType. Any other type throws InvalidCastException,
            // which this handler does not catch.
            msg = this.uiUpdateMessageFactory.SelectEditTypeMessage(this, (EditType)args.Parameter);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Sets a cut-edit mark of the given MarkType. It has the same unboxing requirement as the
        /// edit-type handler.
        /// </summary>
        protected void ExecuteCutEditMark(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            // Which mark is set depends entirely on the MarkType value in the parameter.
            msg = this.uiUpdateMessageFactory.MarkCutEditMessage(this, (MarkType)args.Parameter);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Moves to a cut-edit mark, again chosen by the MarkType parameter.
        /// </summary>
        protected void ExecuteCutEditGoTo(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.GoToCutEditMessage(this, (MarkType)args.Parameter);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Queues a request to change the current clip. No argument is taken from the command.
        /// </summary>
        protected void ExecuteCurrentClipChange(object sender, ExecutedRoutedEventArgs args)
        {
            UIUpdateMessage msg;

            msg = this.uiUpdateMessageFactory.ChangeCurrentClipMessage(this);

            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Trims the loaded clip in place after a confirmation. Only the Cut edit type does any
        /// work here.
        /// </summary>
        protected void ExecuteTrimClip(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // With no clip loaded on the selected channel, the handler does nothing and shows
                // no message.
                if (ImageStorePlayBackModel.Instance.IsSelectedChannelLoadedWithClip())
                {
                    // Unboxing the parameter here is covered by the catch, unlike in
                    // ExecuteEditTypeSelect.
                    EditType editType = (EditType)args.Parameter;
                    // The name is resolved before the switch, so it is the clip that was loaded
                    // when the command arrived.
                    string loadedClip = ImageStorePlayBackModel.Instance.ValidateLoadedClipName(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.LoadedClipName);
                    
                    switch (editType)
                    {
                        #region Cut

                        // Validation uses the model's cut marks, but the trim itself uses the
                        // page's CutEdit_MarkInPos_Params and CutEdit_MarkOutPos_Params values.
                        case EditType.Cut:
                            // If ValidateMarkPoint rejects the pair, the handler ends with no
                            // dialog.
                            if (ImageStorePlayBackModel.Instance.ValidateMarkPoint(ImageStorePlayBackModel.Instance.MarkInPosForCut, ImageStorePlayBackModel.Instance.MarkOutPosForCut))
                            {
                                string msgHeader = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                                string msgText = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/TrimClipIsIrreversible").InnerText;

                                // A Yes/No box warns that the trim cannot be undone.
                                CustomControls.Dialog_Box dlgBox = new CustomControls.Dialog_Box(msgHeader, msgText, MessageBoxButton.YesNo);
                                // OnOverwriteClipConfirmed is attached before the box opens, so it
                                // can respond to the user's click while the box is open.
                                dlgBox.DialogBoxClicked += new CustomControls.Dialog_Box.DialogBoxEventHandler(OnOverwriteClipConfirmed);
                                dlgBox.MMS_Icon = CustomControls.DialogBoxIcon.Confirmation;
                                // Owning the box by the main window and keeping it topmost keeps
                                // it above the other page dialogs.
                                dlgBox.Owner = System.Windows.Application.Current.MainWindow;
                                dlgBox.Topmost = true;
                                dlgBox.ShowDialog();

                                
                               // The answer is read back from the box's Tag as a Windows Forms
                               // DialogResult once the modal box closes. If Tag is null or holds
                               // another type, the unbox throws and the catch logs it.
                               if((System.Windows.Forms.DialogResult)dlgBox.Tag == System.Windows.Forms.DialogResult.Yes)
                               {
                                    // Only an explicit Yes starts the trim. TrimClipThread
                                    // receives the clip name plus the in and out times as the
                                    // page's Value1 strings.
                                    TrimClipThread(loadedClip,this.CutEdit_MarkInPos_Params.Value1, this.CutEdit_MarkOutPos_Params.Value1);
                               }
                            }
                            break;

                        #endregion

                        #region Build
                        // Build and Join are accepted but do nothing in this handler.
                        case EditType.Build:
                            break;
                        #endregion

                        #region Join
                        case EditType.Join:
                            break;
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Collects subclip names for the chosen edit type, with defaults built by
        /// ClipNameConverter plus localized suffixes. The subclips are created later by whatever
        /// handles the keyboards' results, which the Tag identifies.
        /// </summary>
        protected void ExecuteCreateSubclip(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The unboxing sits inside the try, so a wrong parameter type is logged.
                EditType editType = (EditType)args.Parameter;

                switch (editType)
                {
                    case EditType.Cut:
                        // The cut path needs a clip loaded on the selected channel. Otherwise an
                        // error message is shown.
                        if (ImageStorePlayBackModel.Instance.IsSelectedChannelLoadedWithClip())
                        {
                            // The converter's inputs are the loaded clip name and the VTR
                            // interface protocol, in that order.
                            object[] input = { ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.LoadedClipName.Property, ImageStorePlayBackModel.Instance.MasterExtDevice.VtrIfProtocol.Property };
                            DevicePages.ClipNameConverter inputConverter = new DevicePages.ClipNameConverter();
                            // Only the multi-value Convert path is used, with null target type,
                            // parameter and culture. Convert.ToString turns a null result into an
                            // empty string.
                            string newSubclipName = Convert.ToString(inputConverter.Convert(input, null, null, null));

                            // Both keyboards are created even when only keyboard1 will be shown.
                            CreateKeyboard2();
                            CreateKeyboard1();
                            // A non-empty split position means the clip is cut into two parts. An
                            // empty one, which ExecuteSetCutEditMarkSplit allows, leads to a
                            // single subclip between the marks.
                            if (this.CutEdit_SplitPos_Params.Value1 != string.Empty)
                            {
                                // The second part defaults to the base name plus the localized _b
                                // suffix, and its limit is 50 characters rather than the 15 used
                                // for renames.
                                keyboard2.Input = newSubclipName + Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/_b").InnerText;
                                keyboard2.InputLimit = 50;
                                keyboard2.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/NameSecondSubclip").InnerText;
                                keyboard2.Tag = editType;
                                // Show is non-modal, so both keyboards are open at the same time
                                // and the handler returns without waiting for either.
                                keyboard2.Show();

                                keyboard1.Input = newSubclipName + Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/_a").InnerText;
                                keyboard1.InputLimit = 50;
                                keyboard1.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/NameFirstSubclip").InnerText;
                                keyboard1.Tag = editType;
                                // keyboard1 is shown after keyboard2.
                                keyboard1.Show();
                            }
                            else
                            {
                                // For a single subclip, the in and out marks must pass validation,
                                // otherwise no keyboard appears.
                                if (ImageStorePlayBackModel.Instance.ValidateMarkPoint(ImageStorePlayBackModel.Instance.MarkInPosForCut, ImageStorePlayBackModel.Instance.MarkOutPosForCut))
                                {
                                    keyboard1.Input = newSubclipName + Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/_a").InnerText;
                                    keyboard1.InputLimit = 50;
                                    keyboard1.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/NameSubclip").InnerText;
                                    keyboard1.Tag = editType;
                                    // Here the keyboard is modal, unlike in the two-part split
                                    // path above.
                                    keyboard1.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            // The same NoClipSelectedErrMsg text is used by all three edit types.
                            ImageStorePlayBackModel.Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/NoClipSelectedErrMsg").InnerText);
                        }
                        break;

                    // The build path works on MasterBuildVideoClip rather than on the clip loaded
                    // on the channel.
                    case EditType.Build:
                        // An empty name or the literal "NO MEDIA" both count as no clip.
                        if (ImageStorePlayBackModel.Instance.MasterBuildVideoClip != string.Empty && ImageStorePlayBackModel.Instance.MasterBuildVideoClip != "NO MEDIA")
                        {
                            if (ImageStorePlayBackModel.Instance.ValidateMarkPoint(ImageStorePlayBackModel.Instance.MarkInPosForBuild, ImageStorePlayBackModel.Instance.MarkOutPosForBuild))
                            {
                                object[] input = { ImageStorePlayBackModel.Instance.MasterBuildVideoClip, ImageStorePlayBackModel.Instance.MasterExtDevice.VtrIfProtocol.Property };
                                DevicePages.ClipNameConverter inputConverter = new DevicePages.ClipNameConverter();
                                // The default name is derived from the build clip, with the
                                // protocol as the second converter input.
                                string newSubclipName2 = Convert.ToString(inputConverter.Convert(input, null, null, null));

                                CreateKeyboard1();
                                keyboard1.Input = newSubclipName2 + Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/_a").InnerText;
                                keyboard1.InputLimit = 50;
                                keyboard1.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/NameSubclip").InnerText;
                                keyboard1.Tag = editType;
                                keyboard1.ShowDialog();
                            }
                        }
                        else
                        {
                            ImageStorePlayBackModel.Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/NoClipSelectedErrMsg").InnerText);
                        }
                        break;

                    // Join needs both join slots filled but does no mark validation.
                    case EditType.Join:

                        // Both MasterJoinClip1 and MasterJoinClip2 must be neither empty nor "NO
                        // MEDIA".
                        if (ImageStorePlayBackModel.Instance.MasterJoinClip1 != string.Empty && ImageStorePlayBackModel.Instance.MasterJoinClip1 != "NO MEDIA" &&
                            ImageStorePlayBackModel.Instance.MasterJoinClip2 != string.Empty && ImageStorePlayBackModel.Instance.MasterJoinClip2 != "NO MEDIA")
                        {
                            // The default name comes from the clip loaded on the channel, not from
                            // either join clip.
                            object[] input = { ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.LoadedClipName.Property, ImageStorePlayBackModel.Instance.MasterExtDevice.VtrIfProtocol.Property };
                            DevicePages.ClipNameConverter inputConverter = new DevicePages.ClipNameConverter();
                            string newSubclipName3 = Convert.ToString(inputConverter.Convert(input, null, null, null));

                            CreateKeyboard1();
                            keyboard1.Input = newSubclipName3 + Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/_a").InnerText;
                            keyboard1.InputLimit = 50;
                            keyboard1.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/NameSubclip").InnerText;
                            keyboard1.Tag = editType;
                            keyboard1.ShowDialog();
                        }
                        else
                        {
                            // Any other EditType value matches no case and does nothing.
                            ImageStorePlayBackModel.Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/NoClipSelectedErrMsg").InnerText);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Opens the keypad for the cut-edit mark-in. Unlike time-code entry it needs a loaded
        /// clip, and it binds Value1 instead of Field1.
        /// </summary>
        protected void ExecuteSetCutEditMarkIn(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (ImageStorePlayBackModel.Instance.IsSelectedChannelLoadedWithClip())
                {
                    CreateClipsKeypad();
                    MMS_Parameter_Group_Event params1 = args.OriginalSource as MMS_Parameter_Group_Event;

                    clipsKeypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Control/MarkInPoint").InnerText;
                    clipsKeypad.CharLimit = 12;
                    clipsKeypad.IsSpecialCharAllow = true;
                    clipsKeypad.IsKnobValue = false;
                    // Empty input is refused, so a mark-in cannot be cleared from this keypad.
                    clipsKeypad.IsAllowEmptyInput = false;
                    // The keypad starts from the group's current Value1, so an existing mark can
                    // be edited.
                    clipsKeypad.Input = params1.Value1;
                    clipsKeypad.Tag = ClipKeypadInputType.CutEditMarkIn;
                    clipsKeypad.Name = params1.Name;

                    clipsKeypad.IsCalculateTrimInPage = true;
                    this.keypadSrcParameterGroup = params1;
                    // This listens to Value1Changed, not Field1Changed, because the cut-edit marks
                    // hold their time in Value1.
                    this.keypadSrcParameterGroup.Value1Changed += new MMS_Parameter_Group_Event.KnobValueEventHandler(OnClipsKeypadTextIputUpdated);

                    clipsKeypad.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Mark-out counterpart of ExecuteSetCutEditMarkIn, with the same loaded-clip guard and
        /// Value1 binding.
        /// </summary>
        protected void ExecuteSetCutEditMarkOut(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (ImageStorePlayBackModel.Instance.IsSelectedChannelLoadedWithClip())
                {
                    CreateClipsKeypad();
                    MMS_Parameter_Group_Event params1 = args.OriginalSource as MMS_Parameter_Group_Event;

                    clipsKeypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/MarkOutPoint").InnerText;
                    clipsKeypad.CharLimit = 12;
                    clipsKeypad.IsSpecialCharAllow = true;
                    clipsKeypad.IsKnobValue = false;
                    // Like mark-in, the mark-out keypad refuses empty input.
                    clipsKeypad.IsAllowEmptyInput = false;
                    clipsKeypad.Input = params1.Value1;
                    clipsKeypad.Tag = ClipKeypadInputType.CutEditMarkOut;
                    clipsKeypad.Name = params1.Name;

                    clipsKeypad.IsCalculateTrimInPage = true;
                    this.keypadSrcParameterGroup = params1;
                    this.keypadSrcParameterGroup.Value1Changed += new MMS_Parameter_Group_Event.KnobValueEventHandler(OnClipsKeypadTextIputUpdated);

                    clipsKeypad.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sets the split point that ExecuteCreateSubclip checks to decide between one subclip and
        /// two.
        /// </summary>
        protected void ExecuteSetCutEditMarkSplit(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (ImageStorePlayBackModel.Instance.IsSelectedChannelLoadedWithClip())
                {
                    CreateClipsKeypad();
                    MMS_Parameter_Group_Event params1 = args.OriginalSource as MMS_Parameter_Group_Event;

                    clipsKeypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/MarkSplitPoint").InnerText;
                    clipsKeypad.CharLimit = 12;
                    clipsKeypad.IsSpecialCharAllow = true;
                    clipsKeypad.IsKnobValue = false;
                    // This is the only mark keypad that accepts empty input. Clearing the split
                    // value sends a later subclip creation down the single-subclip path.
                    clipsKeypad.IsAllowEmptyInput = true;
                    clipsKeypad.Input = params1.Value1;
                    clipsKeypad.Tag = ClipKeypadInputType.CutEditMarkSplit;
                    clipsKeypad.Name = params1.Name;

                    clipsKeypad.IsCalculateTrimInPage = true;
                    this.keypadSrcParameterGroup = params1;
                    this.keypadSrcParameterGroup.Value1Changed += new MMS_Parameter_Group_Event.KnobValueEventHandler(OnClipsKeypadTextIputUpdated);

                    clipsKeypad.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sets the thumbnail mark through the same keypad flow as the other cut-edit marks.
        /// </summary>
        protected void ExecuteSetCutEditMarkThumb(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (ImageStorePlayBackModel.Instance.IsSelectedChannelLoadedWithClip())
                {
                    CreateClipsKeypad();
                    MMS_Parameter_Group_Event params1 = args.OriginalSource as MMS_Parameter_Group_Event;

                    clipsKeypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/MarkThumbPoint").InnerText;
                    clipsKeypad.CharLimit = 12;
                    clipsKeypad.IsSpecialCharAllow = true;
                    clipsKeypad.IsKnobValue = false;
                    // Empty input is refused for the thumbnail mark, so a value must always be
                    // entered.
                    clipsKeypad.IsAllowEmptyInput = false;
                    clipsKeypad.Input = params1.Value1;
                    clipsKeypad.Tag = ClipKeypadInputType.CutEditMarkThumb;
                    clipsKeypad.Name = params1.Name;

                    clipsKeypad.IsCalculateTrimInPage = true;
                    this.keypadSrcParameterGroup = params1;
                    this.keypadSrcParameterGroup.Value1Changed += new MMS_Parameter_Group_Event.KnobValueEventHandler(OnClipsKeypadTextIputUpdated);

                    clipsKeypad.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #endregion
    }
}
