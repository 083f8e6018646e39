/*
 * Works out the frame's reference sync status and shows it as a localized text and a brush. Update
 * asks GetFrameStatus for a FrameState, looks that state up in stateDic, and copies its text and
 * color into the bindable properties. GetFrameStatus returns NoInput while the parent is
 * disconnected or any frame reading is null. Otherwise it takes the PTP path when the PTP sync
 * option is checked, or else checks reference presence. Both paths hand the lock and rate decision
 * to the nested strategy, which combines the sync-matched flag with the reference-locked flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIShared.ViewModel;
using System.Windows.Media;
using MMS_Master.Pages.EngSetup;
using MMS_Master.Localization;
using MMS_Master.Models.EngSetup;
using EngVideoSetting = MMS_Master.Pages.EngSetup.EngVideoSetting;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    public class FrameStatusModel : ModelBase, IFrameStatusModel
    {
        /// <summary>
        /// The shared view model, read on every status check for its connection flag, the sync
        /// option list and the two PTP master states.
        /// </summary>
        private VideoSettingsVM parent;
        private string text;
        private SolidColorBrush color;
        /// <summary>
        /// Maps each frame state to its display text and brush. The constructor fills it once, and
        /// afterwards it is only read.
        /// </summary>
        private Dictionary<EngVideoSetting.FrameState, FrameStatusClass> stateDic;

        /// <summary>
        /// Gets/sets the status text
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                // Update assigns Text and Color on every call, so this check keeps repeated
                // identical readings from raising PropertyChanged each time.
                if (text != value)
                {
                    text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        /// <summary>
        /// Gets/sets the status color
        /// </summary>
        public SolidColorBrush Color
        {
            get { return color; }
            set
            {
                if (color != value)
                {
                    color = value;
                    OnPropertyChanged("Color");
                }
            }
        }

        #region Strategy Pattern implementation
        interface IStrategy
        {
            EngVideoSetting.FrameState GetFrameStatus();
        }

        /// <summary>
        /// Truth table: matched and locked gives Locked, matched and not locked gives UnLocked, not
        /// matched and locked gives RateMisMatch, and neither gives UnLocked. This is the only
        /// strategy the class assigns.
        /// </summary>
        class FrameStatusModel_Enchilada : IStrategy
        {
            public EngVideoSetting.FrameState GetFrameStatus()
            {
                #region --- if ((Convert.ToBoolean(SystemResources.Frame.SystemConfig.SyncMatchedToVideo.Property))) ---
                // Convert.ToBoolean runs without its own null checks here, because both callers
                // reach the strategy only after GetFrameStatus has ruled out null readings.
                if ((Convert.ToBoolean(SystemResources.Frame.SystemConfig.SyncMatchedToVideo.Property)))
                {
                    if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalLocked.Property))
                    {
                        return EngVideoSetting.FrameState.Locked;
                    }
                    else
                    {
                        return EngVideoSetting.FrameState.UnLocked;
                    }
                }
                #endregion
                else
                {
                    // A locked reference whose rate does not match the video rate is reported as a
                    // rate mismatch, which is shown in yellow rather than red.
                    if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalLocked.Property))
                    {
                        return EngVideoSetting.FrameState.RateMisMatch;
                    }
                    else
                    {
                        return EngVideoSetting.FrameState.UnLocked;
                    }
                }
            }
        }
        #endregion

        private IStrategy _strategy = new FrameStatusModel_Enchilada();
        public FrameStatusModel(VideoSettingsVM parent)
        {
            this.parent = parent;

            // The texts are looked up once here and stored in FrameStatusClass. Update therefore
            // shows whatever localized strings were loaded when the model was built.
            this.stateDic = new Dictionary<EngVideoSetting.FrameState, FrameStatusClass>()
            {
                { EngVideoSetting.FrameState.NoInput, 
                    new FrameStatusClass(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/VideoSettings/NotPresent").InnerText, Brushes.Red) },
                { EngVideoSetting.FrameState.Locked, 
                    new FrameStatusClass(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/VideoSettings/Locked").InnerText, Brushes.Green) },
                { EngVideoSetting.FrameState.UnLocked, 
                    new FrameStatusClass(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/VideoSettings/Unlocked").InnerText, Brushes.Red) },
                { EngVideoSetting.FrameState.RateMisMatch, 
                    new FrameStatusClass(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/VideoSettings/RateMisMatch").InnerText, Brushes.Yellow) }
            };
        }

        public void Update()
        {
            // Every state that GetFrameStatus and FrameStateWithPTP can return has a key in
            // stateDic, so this indexer finds an entry.
            FrameStatusClass statusClass = stateDic[this.GetFrameStatus()];
            Text = statusClass.Text;
            Color = statusClass.Color;
        }

        private EngVideoSetting.FrameState GetFrameStatus()
        {
            #region --- if (!this.parent._isConnected || (SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property == null) || (SystemResources.Frame.SystemSwitcher.IsRefSignalLocked.Property == null) || (SystemResources.Frame.SystemConfig.SyncMatchedToVideo.Property == null)) ---
            // For example, suppose the parent is connected, all three readings are non-null, the
            // PTP option is unchecked, the reference is present, sync does not match and the
            // reference is locked. The strategy then returns RateMisMatch, and Update shows it in
            // yellow.
            if (!this.parent._isConnected ||
                (SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property == null) ||
                (SystemResources.Frame.SystemSwitcher.IsRefSignalLocked.Property == null) ||
                (SystemResources.Frame.SystemConfig.SyncMatchedToVideo.Property == null))
            {
                return EngVideoSetting.FrameState.NoInput;
            }
            #endregion --- if (!this.parent._isConnected || (SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property == null) || (SystemResources.Frame.SystemSwitcher.IsRefSignalLocked.Property == null) || (SystemResources.Frame.SystemConfig.SyncMatchedToVideo.Property == null)) ---
            else
            {
                #region --- if (this.parent.SyncPanel.SyncList.ElementAt(2).IsChecked) ---
                // ElementAt(2) is the third entry of SyncList, which SyncPanel builds as the PTP
                // sync option. The list must hold at least three entries, or ElementAt throws.
                if (this.parent.SyncPanel.SyncList.ElementAt(2).IsChecked)
                {
                    return FrameStateWithPTP();
                }
                #endregion --- if (this.parent.SyncPanel.SyncList.ElementAt(2).IsChecked) ---
                else
                {
                    #region --- if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property)) ---
                    // With a non-PTP reference selected, an absent reference reports NoInput and
                    // never reaches the strategy.
                    if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property))
                    {
                        return _strategy.GetFrameStatus();
                    }
                    #endregion --- if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property)) ---
                    else
                    {
                        return EngVideoSetting.FrameState.NoInput;
                    }
                }
            }
        }

        /// <summary>
        /// Refines the strategy's result using the primary and secondary PTP master states. Locked
        /// on either master trusts the frame readings, and Unlocked on either master keeps the
        /// result from rising above UnLocked.
        /// </summary>
        private EngVideoSetting.FrameState FrameStateWithPTP()
        {
            #region --- if ((this.parent.PTPMasterPrimStatus == SFPStateText.Locked) || (this.parent.PTPMasterSecStatus == SFPStateText.Locked)) ---
            // This branch is tested first, so it wins over the Unlocked branch. For example,
            // primary Locked with secondary Unlocked is judged here, using the same frame
            // readings as a non-PTP reference.
            if ((this.parent.PTPMasterPrimStatus == PTPMasterModel.SFPStateText.Locked) || (this.parent.PTPMasterSecStatus == PTPMasterModel.SFPStateText.Locked))
            {
                #region --- if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property)) ---
                if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property))
                {
                    return _strategy.GetFrameStatus();
                }
                #endregion --- if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property)) ---
                else
                {
                    return EngVideoSetting.FrameState.NoInput;
                }
            }
            #endregion --- if ((this.parent.PTPMasterPrimStatus == SFPStateText.Locked) || (this.parent.PTPMasterSecStatus == SFPStateText.Locked)) ---
            #region --- else if (((this.parent.PTPMasterPrimStatus == SFPStateText.Unlocked) || (this.parent.PTPMasterSecStatus == SFPStateText.Unlocked))) ---
            else if (((this.parent.PTPMasterPrimStatus == PTPMasterModel.SFPStateText.Unlocked) ||
                    (this.parent.PTPMasterSecStatus == PTPMasterModel.SFPStateText.Unlocked)))
            {
                #region --- if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property)) ---
                if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property))
                {
                    #region --- switch (_strategy.GetFrameStatus()) ---
                    // For example, say both masters are Unlocked and the reference is present,
                    // matched and locked. The strategy returns Locked, the default branch turns it
                    // into UnLocked, and Update shows red.
                    switch (_strategy.GetFrameStatus())
                    {
                        #region --- case EngVideoSetting.FrameState.NoInput: ---
                        case EngVideoSetting.FrameState.NoInput:
                            {
                                return EngVideoSetting.FrameState.NoInput;
                            }
                        #endregion --- case EngVideoSetting.FrameState.NoInput: ---
                        #region --- case EngVideoSetting.FrameState.RateMisMatch: ---
                        case EngVideoSetting.FrameState.RateMisMatch:
                            {
                                return EngVideoSetting.FrameState.RateMisMatch;
                            }
                        #endregion --- case EngVideoSetting.FrameState.RateMisMatch: ---
                        // With no locked PTP master the frame is not shown as locked, so a Locked
                        // result from the strategy is reported as UnLocked.
                        default:
                            #region --- case EngVideoSetting.FrameState.Locked, EngVideoSetting.FrameState.UnLocked: ---

                            return EngVideoSetting.FrameState.UnLocked;

                        #endregion --- case EngVideoSetting.FrameState.Locked, EngVideoSetting.FrameState.UnLocked: ---
                    }
                    #endregion --- switch (_strategy.GetFrameStatus()) ---
                }
                #endregion if (Convert.ToBoolean(SystemResources.Frame.SystemSwitcher.IsRefSignalPresent.Property)) ---
                // Reached when the reference signal is absent while a master is Unlocked.
                return EngVideoSetting.FrameState.NoInput;
            }
            #endregion else if (((this.parent.PTPMasterPrimStatus == SFPStateText.Unlocked) || (this.parent.PTPMasterSecStatus == SFPStateText.Unlocked))) ---
            else
            {
                // Every other combination of master states reports NoInput. For example, primary
                // NotPresent with secondary NotPresent fails both tests above.
                return EngVideoSetting.FrameState.NoInput;
            }
        }
    }
}
