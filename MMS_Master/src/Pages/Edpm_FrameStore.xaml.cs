/*
 * Code-behind for a frame store page that turns button clicks into writes on the master channel's
 * KeyStore properties, reached through the eDPMKeyerModel singleton. The constructor and
 * Resubscribe trim the model's assigned channels down to the master channel. Grab buttons write
 * codes 1 to 4 into GrabFill or GrabCut. Toggle buttons carry the target IProperty in their Tag,
 * which the handlers flip or set from a name-to-code mapping. The "use" buttons mark a page valid
 * and write the same selection code into CutSelection and FillSelection. Each handler catches and
 * logs its own exceptions, so a bad sender or Tag only leaves a log entry.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Devices;
using LogNut;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages
{
    public partial class eDPM_FrameStore : eDPMKeyerBasePage
    {
        /// <summary>
        /// Only OnExecuteKeyStoreTBState uses this value, and it overwrites it from the toggle's
        /// Tag before reading it, so nothing from an earlier click affects the result.
        /// </summary>
        private short currentTBState;

        public eDPM_FrameStore()
        {
            try
            {
                InitializeComponent();

                //Force to only one channel - if multi-channel was selected, convert it to a single channel
                if (eDPMKeyerModel.Instance.AssignedChannels.Count > 1)
                {
                    // AssignedChannels is rebuilt by key as the master's DID, so two or more
                    // channels always end up as just the master; a count of 0 or 1 is left alone.
                    eDPMKeyerModel.Instance.AssignedChannels.Clear();
                    eDPMKeyerModel.Instance.AssignedChannels.Add(eDPMKeyerModel.Instance.MasterChannel.DID, eDPMKeyerModel.Instance.MasterChannel);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so constructing the page never throws.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resubscribe - for Dynamic Keyers Change - handled in eDPMKeyerBasePage
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // The same trim as in the constructor runs again on a keyer change, because the
                // assigned channels may have grown since the page was built.
                if (eDPMKeyerModel.Instance.AssignedChannels.Count > 1)
                {
                    eDPMKeyerModel.Instance.AssignedChannels.Clear();
                    eDPMKeyerModel.Instance.AssignedChannels.Add(eDPMKeyerModel.Instance.MasterChannel.DID, eDPMKeyerModel.Instance.MasterChannel);
                }

                // The base call comes after the trim, so anything it reads from AssignedChannels
                // sees at most one entry.
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Event Handlers
        /// <summary>
        /// An empty collection is left as it is; otherwise it is cleared and the master is
        /// re-added, and a null master leaves the collection empty.
        /// </summary>
        private void OnMultiSelectClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                //First clear the list of selected channels
                if (eDPMKeyerModel.Instance.AssignedChannels.Count > 0)
                {
                    eDPMKeyerModel.Instance.AssignedChannels.Clear();
                    //Add the selected one back in
                    if (eDPMKeyerModel.Instance.MasterChannel != null)
                        //Handles changing the "used" channels and firing change propety events for bindings
                        eDPMKeyerModel.Instance.AddAssignedChannel(eDPMKeyerModel.Instance.MasterChannel);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Video - control the Grab button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGrab_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // A sender that is not a Button throws InvalidCastException here, which the catch
                // below logs.
                Button thisButton = (Button)sender;
                // Names are matched exactly, and any other button writes nothing; the codes are
                // the same ones TBStateNameToInt returns, with 1 and 2 for fill and 3 and 4 for
                // cut.
                switch (thisButton.Name)
                {
                    case "_FS1VideoGrab_Button":
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabFill.Property = 1;
                        break;
                    case "_FS2VideoGrab_Button":
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabFill.Property = 2;
                        break;
                    case "_FS1CutOutGrab_Button":
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabCut.Property = 3;
                        break;
                    case "_FS2CutOutGrab_Button":
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabCut.Property = 4;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Video - control the Grab ALL button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVKGrab_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                Button thisButton = (Button)sender;
                // Each page writes its fill code and then its cut code, so FS1 gives GrabFill 1
                // then GrabCut 3, and FS2 gives 2 then 4.
                switch (thisButton.Name)
                {
                    case "_FS1BothGrab_Button_Copy":
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabFill.Property = 1;
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabCut.Property = 3;
                        break;
                    case "_FS2BothGrab_Button_Copy":
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabFill.Property = 2;
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabCut.Property = 4;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Video - general event handler that flips the boolean setting held in a toggle button's Tag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExecuteKeyStoreTB(object sender, RoutedEventArgs e)
        {
            try
            {
                // OriginalSource is used instead of sender, so the toggle that raised the routed
                // event is the one handled; any other source does nothing.
                ToggleButton srcButton = e.OriginalSource as ToggleButton;
                if (srcButton != null)
                {
                    // A Tag that is not an IProperty gives null here, and the following line then
                    // throws NullReferenceException, which is logged.
                    IProperty thisButtonSetting = srcButton.Tag as IProperty;
                    // Convert.ToBoolean treats a null Property as false, so such a setting becomes
                    // true; for example, a stored true is written back as false.
                    bool state = Convert.ToBoolean(thisButtonSetting.Property);
                    thisButtonSetting.Property = !state;
                    // all parameters are set on the model - so nothing else to do...
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Video - Maps the button name to the proper int
        /// </summary>
        /// <param name="TRBName"></param>
        /// <returns></returns>
        private Int16 TBStateNameToInt(string TRBName)
        {
            // Matching is exact and case-sensitive, and any unlisted name gives 0.
            if (TRBName.Equals("_FS1VideoGrab_Button"))
                return 1;
            if (TRBName.Equals("_FS2VideoGrab_Button"))
                return 2;
            if (TRBName.Equals("_FS1CutOutGrab_Button"))
                return 3;
            if (TRBName.Equals("_FS2CutOutGrab_Button"))
                return 4;

            return 0;
        }
        /// <summary>
        /// Video - general event handler to be attached to event the 2 TouchRadioButton for Video State
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExecuteKeyStoreTBState(object sender, RoutedEventArgs e)
        {
            try
            {
                // There is no null check here, so a source that is not a ToggleButton ends in a
                // logged NullReferenceException.
                ToggleButton srcButton = e.OriginalSource as ToggleButton;
                IProperty thisButtonSetting = srcButton.Tag as IProperty;
                // Convert.ToInt16 throws for values that cannot convert or lie outside the short
                // range, and the catch logs it.
                currentTBState = Convert.ToInt16(thisButtonSetting.Property);
                string name = srcButton.Name.ToString();
                // Names that TBStateNameToInt does not list give 0, which is then written as the
                // grab value.
                Int16 Button_State = TBStateNameToInt(name);
                // The branch is picked by a substring of the button name, so a toggle named
                // without "Video" or "Cut" returns without writing anything.
                if (name.Contains("Video"))
                {
                    // Whatever the stored state, the property ends at Button_State. For example,
                    // _FS1VideoGrab_Button with a stored 2 writes GrabFill 0 and then 1, while a
                    // stored 0 skips the reset and writes 1 directly.
                    if (currentTBState != 0)
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabFill.Property = 0;
                    else if (currentTBState == 0)
                        currentTBState = Button_State;

                    eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabFill.Property = Button_State;
                }
                else if (name.Contains("Cut"))
                {
                    // The cut branch works the same way on GrabCut; for example,
                    // _FS2CutOutGrab_Button with a stored 4 writes 0 and then 4.
                    if (currentTBState != 0)
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabCut.Property = 0;
                    else if (currentTBState == 0)
                        currentTBState = Button_State;

                    eDPMKeyerModel.Instance.MasterChannel.KeyStore.GrabCut.Property = Button_State;
                }
                else
                { return; }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Video - Maps the button name to the proper int
        /// </summary>
        /// <param name="TRBName"></param>
        /// <returns></returns>
        private Int16 TRBNameToInt(string TRBName)
        {
            // Video and cut-out buttons share codes: live 7, page 1 gives 3 and page 2 gives 6,
            // matching the selection codes OnUseLiveFrameStoreClick writes. Unlisted names give 0.
            if (TRBName.Equals("_VideoLive_Button"))
                return 7;
            if (TRBName.Equals("_VideoFS1_Button"))
                return 3;
            if (TRBName.Equals("_VideoFS2_Button"))
                return 6;
            if (TRBName.Equals("_CutOutLive_Button"))
                return 7;
            if (TRBName.Equals("_CutOutFS1_Button"))
                return 3;
            if (TRBName.Equals("_CutOutFS2_Button"))
                return 6;

            return 0;
        }
        /// <summary>
        /// Video - general event handler to be attached to event the 3 TouchRadioButton for Video
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExecuteKeyStoreTRB(object sender, RoutedEventArgs e)
        {
            try
            {
                // As in the other toggle handlers, the originating toggle is used without a null
                // check, so a missing source or a non-IProperty Tag ends in a logged exception.
                ToggleButton srcButton = e.OriginalSource as ToggleButton;
                string name = srcButton.Name.ToString();
                Int16 TRB_State = TRBNameToInt(name);

                IProperty thisButtonSetting = srcButton.Tag as IProperty;
                // The target property comes from the Tag, so one handler serves both the fill and
                // the cut radio groups; an unmapped name writes 0.
                thisButtonSetting.Property = TRB_State;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// click handler for the Live, Page 1 or Page 2 button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUseLiveFrameStoreClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // A sender that is not an MMS_Button throws on this cast, which is logged.
                MMS_Button thisButton = (MMS_Button)sender;
                switch (thisButton.Name)
                {
                    case "UseFS1_Button":
                        // The page's fill and cut valid flags are set to true before it is
                        // selected, and the checks only skip writes when a flag is already true; a
                        // Property that is not a boxed bool throws on the cast.
                        if (!(bool)eDPMKeyerModel.Instance.MasterChannel.KeyStore.Page1FillValid.Property)
                            eDPMKeyerModel.Instance.MasterChannel.KeyStore.Page1FillValid.Property = true;
                        if (!(bool)eDPMKeyerModel.Instance.MasterChannel.KeyStore.Page1CutValid.Property)
                            eDPMKeyerModel.Instance.MasterChannel.KeyStore.Page1CutValid.Property = true;
                        // Cut is written before fill, and both get the same code: 3 for page 1, 6
                        // for page 2 and 7 for live.
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.CutSelection.Property = (short)3;
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.FillSelection.Property = (short)3;
                        break;
                    case "UseFS2_Button":
                        if (!(bool)eDPMKeyerModel.Instance.MasterChannel.KeyStore.Page2FillValid.Property)
                            eDPMKeyerModel.Instance.MasterChannel.KeyStore.Page2FillValid.Property = true;
                        if (!(bool)eDPMKeyerModel.Instance.MasterChannel.KeyStore.Page2CutValid.Property)
                            eDPMKeyerModel.Instance.MasterChannel.KeyStore.Page2CutValid.Property = true;
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.CutSelection.Property = (short)6;
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.FillSelection.Property = (short)6;
                        break;
                    case "UseLive_Button":
                        // Live sets no valid flags, only the selection code 7; unlisted button
                        // names change nothing.
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.CutSelection.Property = (short)7;
                        eDPMKeyerModel.Instance.MasterChannel.KeyStore.FillSelection.Property = (short)7;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion
    }
}
