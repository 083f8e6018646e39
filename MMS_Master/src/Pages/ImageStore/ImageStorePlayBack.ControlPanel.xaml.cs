/*
 * Handles the routed commands of the image store playback page's control panel. Most handlers flip
 * or set a flag on controlPanel.devParams.Current. The rest forward to controlPanel (channel
 * filter, rename) or to controlPanel.playListEditor (trim, subclip, edit marks). Handlers that
 * read e.Parameter.ToString() need a non-null command parameter and choose their branch by exact,
 * case-sensitive string match. Any other parameter value is silently ignored.
 */
namespace MMS_Master.Pages.ImageStore
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using UIShared;
    using Microsoft.Win32;
    using MMS_Master.CustomControls;
    using Parameter_Group;
    using Panel_Control;
    using SharedEnums;

    /// <summary>
    /// Interaction logic for ImageStorePlayBack.xaml
    /// </summary>
    public partial class ImageStorePlayBack : PageBase
    {
        void ExecuteKFToggle(object sender, ExecutedRoutedEventArgs e)
        {
            // A plain toggle: each execution inverts the current value, so two executions restore
            // the original state.
            controlPanel.devParams.Current.keyFrameTriggerEnabled = !controlPanel.devParams.Current.keyFrameTriggerEnabled;
        }

        void ExecutePlay(object sender, ExecutedRoutedEventArgs e)
        {
            // When play is false, enablePlay is forced to true whatever its value. Only while play
            // is true does a repeat execution toggle it. Example: play=false, enablePlay=true
            // stays true; play=true, enablePlay=true becomes false.
            controlPanel.devParams.Current.enablePlay = (!controlPanel.devParams.Current.play) ? true : !controlPanel.devParams.Current.enablePlay;
        }
        void ExecuteStop(object sender, ExecutedRoutedEventArgs e)
        {
            // Same rule as play but keyed on stop. While stop is false, enableStop is forced true;
            // otherwise it toggles.
            controlPanel.devParams.Current.enableStop = (!controlPanel.devParams.Current.stop) ? true : !controlPanel.devParams.Current.enableStop;
        }
        void ExecuteAutoLoadToggle(object sender, ExecutedRoutedEventArgs e)
        {
            controlPanel.devParams.Current.autoLoadElementsEnabled = !controlPanel.devParams.Current.autoLoadElementsEnabled;
        }
        void ExecuteImageViewToggle(object sender, ExecutedRoutedEventArgs e)
        {
            // Any viewMode other than VIEW_BY_CLIPS switches to VIEW_BY_CLIPS. Only VIEW_BY_CLIPS
            // switches to VIEW_BY_EVENTS.
            controlPanel.devParams.Current.viewMode = (controlPanel.devParams.Current.viewMode == ImageStoreViewType.VIEW_BY_CLIPS) ? ImageStoreViewType.VIEW_BY_EVENTS : ImageStoreViewType.VIEW_BY_CLIPS;
        }
        void ExecuteViewTypePanel(object sender, ExecutedRoutedEventArgs e)
        {
           // Any value other than FILE_VIEW becomes FILE_VIEW. Only FILE_VIEW becomes
           // THUMBNAIL_VIEW.
           controlPanel.devParams.Current.clipsViewType = controlPanel.devParams.Current.clipsViewType == ClipsViewType.FILE_VIEW ? ClipsViewType.THUMBNAIL_VIEW : ClipsViewType.FILE_VIEW;
        }
        void ExecuteGoToEnd(object sender, ExecutedRoutedEventArgs e)
        {
            // The force-or-toggle choice is keyed on play, not on a go-to-end state. While play is
            // false, enableGoToEnd is forced true.
            controlPanel.devParams.Current.enableGoToEnd = (!controlPanel.devParams.Current.play) ? true : !controlPanel.devParams.Current.enableGoToEnd;
        }
        void ExecuteAutoScrollToggle(object sender, ExecutedRoutedEventArgs e)
        {
        }
        void ExecuteChooseClip(object sender, ExecutedRoutedEventArgs e)
        {
            // Copies the current thumbnailView into nextView; the current view itself is not
            // changed here.
            controlPanel.devParams.nextView = controlPanel.devParams.Current.thumbnailView;
        }
        void ExecuteClipStoreChannelSelect(object sender, ExecutedRoutedEventArgs e)
        {
            // int.Parse throws FormatException for a non-numeric parameter. For example, a
            // parameter of "3" sets ChannelFilter to 3.
            controlPanel.ChannelFilter = int.Parse(e.Parameter.ToString());
         }
        void ExecuteClipDelete(object sender, ExecutedRoutedEventArgs e)
        {
            // Sets rather than toggles, so repeated executions leave enableDeleteClip true.
            controlPanel.devParams.Current.enableDeleteClip = true;
        }
        void ExecuteClipRename(object sender, ExecutedRoutedEventArgs e)
        {
            // Clip and folder rename share RenameSelectedClip; only the RenameType argument
            // differs.
            controlPanel.RenameSelectedClip(RenameType.CLIP);
        }
        void ExecuteFolderCreate(object sender, ExecutedRoutedEventArgs e)
        {
            // Toggles the folder-creation flag rather than creating a folder directly.
            controlPanel.devParams.Current.createFolderEnabled = !controlPanel.devParams.Current.createFolderEnabled;
        }
        void ExecuteFolderRename(object sender, ExecutedRoutedEventArgs e)
        {
			controlPanel.RenameSelectedClip (RenameType.FOLDER);
        }
        /// <summary>
        /// Edit type selection - Cut/Build
        /// </summary>
        void ExecuteEditTypeSelect(object sender, ExecutedRoutedEventArgs e)
        {
            // With neither mode on, cut is first set true and closeEditMode cleared. The two lines
            // below then flip cut to false and build to true, so the first press from no mode
            // selects Build.
            if (controlPanel.devParams.Current.enableCutClipEdits == false && controlPanel.devParams.Current.enableBuildClipEdits == false)
            {
                controlPanel.devParams.Current.enableCutClipEdits = true;
                controlPanel.devParams.Current.closeEditMode = false;
            }

            // Build is always set to the inverse of the new cut value, so afterwards exactly one
            // of the two is true. Cut=true becomes Build; build-only and both-true also end at cut
            // on or build on respectively: build-only goes to cut=true/build=false, and both-true
            // goes to cut=false/build=true.
            controlPanel.devParams.Current.enableCutClipEdits = !controlPanel.devParams.Current.enableCutClipEdits;
            controlPanel.devParams.Current.enableBuildClipEdits = !controlPanel.devParams.Current.enableCutClipEdits;
        }
        /// <summary>
        /// Clip mode selection
        /// </summary>
        void ExecuteClipModeSelect(object sender, ExecutedRoutedEventArgs e)
        {
            // "Edit" clears both cut and build flags but leaves enableJoinClipEdits and
            // closeEditMode untouched.
            if (String.Compare(e.Parameter.ToString(), "Edit") == 0)
            {
                controlPanel.devParams.Current.enableCutClipEdits = false;
                controlPanel.devParams.Current.enableBuildClipEdits = false;
            }
            else if (String.Compare(e.Parameter.ToString(), "Cut") == 0)
            {
                // Cut, Build and Join each set only their own flag and clear closeEditMode. They
                // do not clear the other modes, so, for example, "Build" after "Cut" leaves both
                // flags true.
                controlPanel.devParams.Current.enableCutClipEdits = true;
                controlPanel.devParams.Current.closeEditMode = false;
            }
            else if (String.Compare(e.Parameter.ToString(), "Build") == 0)
            {
                controlPanel.devParams.Current.enableBuildClipEdits = true;
                controlPanel.devParams.Current.closeEditMode = false;
            }
            else if (String.Compare(e.Parameter.ToString(), "Join") == 0)
            {
                controlPanel.devParams.Current.enableJoinClipEdits = true;
                controlPanel.devParams.Current.closeEditMode = false;
            }
        }

        void ExecuteCutEditMark(object sender, ExecutedRoutedEventArgs e)
        {
        }
        void ExecuteCutEditGoTo(object sender, ExecutedRoutedEventArgs e)
        {
        }
        void ExecuteBuildEditMark(object sender, ExecutedRoutedEventArgs e)
        {
        }
        void ExecuteBuildEditGoTo(object sender, ExecutedRoutedEventArgs e)
        {
        }
        void ExecuteTrimClip(object sender, ExecutedRoutedEventArgs e)
        {
			// The trim, subclip and mark handlers below are pass-throughs. The playListEditor does
			// all the work and uses no command parameter.
			controlPanel.playListEditor.ExecuteTrim ();
        }
        void ExecuteCreateSubclip(object sender, ExecutedRoutedEventArgs e)
        {
			controlPanel.playListEditor.ExecuteSubclip ();
        }
        void ExecuteSetCutEditMarkIn(object sender, ExecutedRoutedEventArgs e)
        {
			controlPanel.playListEditor.ExecuteSetCutEditMarkIn ();
        }
        void ExecuteSetCutEditMarkOut(object sender, ExecutedRoutedEventArgs e)
        {
			controlPanel.playListEditor.ExecuteSetCutEditMarkOut ();
        }
        void ExecuteSetCutEditMarkSplit(object sender, ExecutedRoutedEventArgs e)
        {
			controlPanel.playListEditor.ExecuteSetCutEditMarkSplit ();
        }
        void ExecuteSetCutEditMarkThumb(object sender, ExecutedRoutedEventArgs e)
        {
			controlPanel.playListEditor.ExecuteSetCutEditMarkThumb ();
        }
        void ExecuteSetBuildEditMark(object sender, ExecutedRoutedEventArgs e)
        {
			controlPanel.playListEditor.ExecuteSetBuildEditMark ();
        }
        void ExecuteSetBuildEditMarkAudioKey(object sender, ExecutedRoutedEventArgs e)
        {
			controlPanel.playListEditor.ExecuteSetBuildEditMarkAudioKey ();
        }
        void ExecuteEnableHoldSync(object sender, ExecutedRoutedEventArgs e)
        {
            // "Audio" and "Key" toggle holdSync inside bldEditParams. Any other parameter changes
            // nothing.
            if (String.Compare(e.Parameter.ToString(), "Audio") == 0)
                controlPanel.devParams.Current.bldEditParams.AudioParams.holdSync = !controlPanel.devParams.Current.bldEditParams.AudioParams.holdSync;
            else if (String.Compare(e.Parameter.ToString(), "Key") == 0)
                controlPanel.devParams.Current.bldEditParams.KeyParams.holdSync = !controlPanel.devParams.Current.bldEditParams.KeyParams.holdSync;
        }
        void ExecuteSetHoldSync(object sender, ExecutedRoutedEventArgs e)
        {
            // Unlike the handler above, these toggles live directly on Current
            // (setAudioHoldSync/setKeyHoldSync), not inside bldEditParams.
            if (String.Compare(e.Parameter.ToString(), "Audio") == 0)
                controlPanel.devParams.Current.setAudioHoldSync = !controlPanel.devParams.Current.setAudioHoldSync;
            else if (String.Compare(e.Parameter.ToString(), "Key") == 0)
                controlPanel.devParams.Current.setKeyHoldSync = !controlPanel.devParams.Current.setKeyHoldSync;
        }
        void ExecuteEnableUseAudioFromVideo(object sender, ExecutedRoutedEventArgs e)
        {
            // Toggles whether build edits take audio from the video; the key counterpart follows.
            controlPanel.devParams.Current.bldEditParams.AudioParams.useFromVideoEnabled = !controlPanel.devParams.Current.bldEditParams.AudioParams.useFromVideoEnabled;
        }
        void ExecuteEnableUseKeyFromVideo(object sender, ExecutedRoutedEventArgs e)
        {
            controlPanel.devParams.Current.bldEditParams.KeyParams.useFromVideoEnabled = !controlPanel.devParams.Current.bldEditParams.KeyParams.useFromVideoEnabled;
        }

        void ExecuteRecordElementsSelect(object sender, ExecutedRoutedEventArgs e)
        {
            // Each of the eight lines reassigns its element flag. Only the flag whose name equals
            // the parameter is inverted; the others are written back unchanged. Example: "Key"
            // flips KeyElement only. An unmatched parameter leaves all eight as they were.
            controlPanel.devParams.Current.recParams.VideoElement = (e.Parameter.ToString() == "Video") ? !controlPanel.devParams.Current.recParams.VideoElement : controlPanel.devParams.Current.recParams.VideoElement;
            controlPanel.devParams.Current.recParams.KeyElement = (e.Parameter.ToString() == "Key") ? !controlPanel.devParams.Current.recParams.KeyElement : controlPanel.devParams.Current.recParams.KeyElement;
            controlPanel.devParams.Current.recParams.MattedVideoElement = (e.Parameter.ToString() == "MattedVideo") ? !controlPanel.devParams.Current.recParams.MattedVideoElement : controlPanel.devParams.Current.recParams.MattedVideoElement;
            controlPanel.devParams.Current.recParams.AudioElementOne = (e.Parameter.ToString() == "AudioOne") ? !controlPanel.devParams.Current.recParams.AudioElementOne : controlPanel.devParams.Current.recParams.AudioElementOne;
            controlPanel.devParams.Current.recParams.AudioElementTwo = (e.Parameter.ToString() == "AudioTwo") ? !controlPanel.devParams.Current.recParams.AudioElementTwo : controlPanel.devParams.Current.recParams.AudioElementTwo;
            controlPanel.devParams.Current.recParams.AudioElementThree = (e.Parameter.ToString() == "AudioThree") ? !controlPanel.devParams.Current.recParams.AudioElementThree : controlPanel.devParams.Current.recParams.AudioElementThree;
            controlPanel.devParams.Current.recParams.AudioElementFour = (e.Parameter.ToString() == "AudioFour") ? !controlPanel.devParams.Current.recParams.AudioElementFour : controlPanel.devParams.Current.recParams.AudioElementFour;
            controlPanel.devParams.Current.recParams.VideoKeyCombo = e.Parameter.ToString() == "VideoKeyCombo" ? !controlPanel.devParams.Current.recParams.VideoKeyCombo : controlPanel.devParams.Current.recParams.VideoKeyCombo;
        }
        void ExecuteRecord(object sender, ExecutedRoutedEventArgs e)
        {
            // duration is loaded from TimecodeIn before enableRecord is raised, so the value is
            // already in place when recording is flagged. Repeated executions keep enableRecord
            // true.
            controlPanel.devParams.Current.recParams.duration = controlPanel.devParams.Current.recParams.TimecodeIn;
            controlPanel.devParams.Current.enableRecord = true;
        }
        void ExecuteStripeClip(object sender, ExecutedRoutedEventArgs e)
        {
            // Toggles striping; a second execution turns enableStripeClip back off.
            controlPanel.devParams.Current.enableStripeClip = !controlPanel.devParams.Current.enableStripeClip;
        }

    }
}
