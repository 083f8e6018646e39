/*
 * Exposes, for one level type (ME1 to ME4, PGM or EDPM), a primary and a secondary EMEM level
 * taken from the timeline view model's Levels list, and resolves from their SubLevels the
 * sub-level models that a page binds to. Single sub-level getters pick the enum value for the
 * current level type, call FindModel on the primary or secondary SubLevels, and return the first
 * or second match. List getters merge primary and secondary entries by slot or position, depending
 * on split mode read from the frame's ME Mode property. Assigning either level hooks frame list,
 * collection and Mode events; each event queues an InvalidateMessage whose UpdateUI re-raises
 * change notifications for the computed properties. InitEmemLevel must run before the sub-level
 * getters are read, because they dereference both level fields directly.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Linq;
using System.Windows.Input;
using CsLib;
using Devices;
using Devices.CplParameters;
using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using System.Collections.Specialized;

using MMS_Master.Pages;
using MMS_Master.Pages.EMEMTimeline;

namespace MMS_Master.ViewModels
{
    public class EMEMEnablesViewModel : PageModelBase
    {
        #region Private Members - Explicit Properties

        /// <summary>
        /// Level type this instance serves. Every getter branches on it, as do InitEmemLevel and
        /// GetMEModeProperty. The constructor overwrites this default.
        /// </summary>
        private EEMEMLevelType _EMEMLevelType = EEMEMLevelType.EELT_ME1;
        /// <summary>
        /// Base display name that NamePrimary and NameSecondary extend. The constructor replaces it
        /// for each listed level type, so this value only remains for a type outside that list.
        /// </summary>
        private String _name = "ME ";

        /// <summary>
        /// Backing field for the lazily created toggle command.
        /// </summary>
        private ICommand _toggleLevelsEnableCommand;

        /// <summary>
        /// Primary level model, chosen from the timeline Levels by InitEmemLevel. Most single
        /// sub-level getters read from it, and the EmemLevel setter manages its event
        /// subscriptions.
        /// </summary>
        private EmemLevelModel _EmemLevel;
        /// <summary>
        /// Secondary level model. It supplies the split-mode and "2"/"Sec" sub-levels, and it is
        /// the parent used for any sub-level whose IsMESecLevel is true.
        /// </summary>
        private EmemLevelModel _EmemLevel_Secondary;



        #endregion

        /// <summary>
        /// Chains to the typed constructor with ME1, so the name becomes "ME1". Both level fields
        /// stay null until InitEmemLevel is called.
        /// </summary>
        public EMEMEnablesViewModel()
            : this(EEMEMLevelType.EELT_ME1)
        {
        }

        #region Public Properties

        /// <summary>
        /// Identify which EMEM Level this VM corresponds to
        /// </summary>
        public EEMEMLevelType EMEMLevelType
        {
            get { return _EMEMLevelType; }
            set
            {
                // Skips the notification when the value is unchanged. A new type does not re-pick
                // the level models or refresh the sub-level properties; only InitEmemLevel and the
                // invalidation path do that.
                if (_EMEMLevelType == value)
                    return;
                _EMEMLevelType = value;
                OnPropertyChanged("EMEMLevelType");
            }
        }

        /// <summary>
        /// The display name for the corresponding EMEM Level
        /// </summary>
        private String Name
        {
            get { return _name; }
            set 
            {
                // NamePrimary and NameSecondary are computed from Name, so they are notified here
                // as well; otherwise bindings to them would keep the old text.
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                    OnPropertyChanged("NamePrimary");
                    OnPropertyChanged("NameSecondary");
                }
            }
        }

        /// <summary>
        /// The display name for the corresponding primary EMEM Level
        /// </summary>
        public String NamePrimary
        {
            // For example, Name "ME2" gives "ME2 Pri".
            get {return Name + " Pri";}
        }

        /// <summary>
        /// The display name for the corresponding secondary EMEM Level
        /// </summary>
        public String NameSecondary
        {
            // For example, Name "PGM" gives "PGM Sec".
            get { return Name + " Sec"; }
        }


        /// <summary>
        /// True when this level's ME Mode device property holds MEMODE_SPLIT_SCREEN. When
        /// GetMEModeProperty returns null (EDPM has no ME index), it returns true, so EDPM always
        /// takes the split-mode branches in the getters that check this.
        /// </summary>
        public bool IsSplitMode
        {
            get
            {
                var meModeProperty = GetMEModeProperty();
                if (meModeProperty == null) return true;
                // The stored value is converted to Int16, widened to int and mapped onto
                // eMEModeType through Enum.ToObject. GetMEModeProperty is looked up a second time
                // here rather than reusing the local.
                int modeValue = Convert.ToInt16(GetMEModeProperty().Property);
                eMEModeType modeType = (eMEModeType)Enum.ToObject(typeof(eMEModeType), modeValue);
                return (modeType == eMEModeType.MEMODE_SPLIT_SCREEN);
            }
        }

        /// <summary>
        /// Toggles whether the EMEM Level is enabled or disabled
        /// </summary>
        public System.Windows.Input.ICommand ToggleLevelsEnableCommand
        {
            get
            {
                // Created on first access and cached, so every binding shares one RelayCommand
                // that routes to ExecuteToggleLevelsEnableCommand.
                if (_toggleLevelsEnableCommand == null)
                    _toggleLevelsEnableCommand = new RelayCommand(ExecuteToggleLevelsEnableCommand);
                return _toggleLevelsEnableCommand;
            }
        }

        /// <summary>
        /// Gets or sets the Primary EMEM Level.
        /// In order to wire up events to know host restore has completed on the ME Mode properties that are owned by the
        /// SubLevelLists.
        /// </summary>
        public EmemLevelModel EmemLevel
        {
            get { return _EmemLevel; }
            set
            {
                // Unsubscribe events
                if (_EmemLevel == value) return;
                // Detaches from the previous level's frame lists and collections before replacing
                // it, so the old level stops queuing invalidations for this view model. The
                // equality check above prevents handlers from being added twice for the same
                // model.
                if (_EmemLevel != null)
                {
                    UnsubscribeSubLevelList(_EmemLevel);
                }

                // The field is assigned before the change notification and before subscribing.
                // Handlers that compare against _EmemLevel therefore already see the new level.
                _EmemLevel = value;
                OnPropertyChanged("EmemLevel");

                // Subscribe events
                if (_EmemLevel != null)
                {
                    // Hooks the frame lists for this level, together with the ME Mode property.
                    // Both setters call this, so after InitEmemLevel the Mode handler is
                    // registered once per assigned level.
                    SubscribeSubLevelList(_EmemLevel);
                }

            }
        }

        /// <summary>
        /// Gets or sets the Secondary EMEM Level.
        /// In order to wire up events to know host restore has completed on the ME Mode properties that are owned by the
        /// SubLevelLists.
        /// </summary>
        public EmemLevelModel EmemLevel_Secondary
        {
            get { return _EmemLevel_Secondary; }
            set
            {
                // Unsubscribe events
                if (_EmemLevel_Secondary == value) return;
                // Same replace sequence as the primary setter, applied to the secondary level.
                if (_EmemLevel_Secondary != null)
                {
                    UnsubscribeSubLevelList(_EmemLevel_Secondary);
                }

                _EmemLevel_Secondary = value;
                OnPropertyChanged("EmemLevel_Secondary");

                if (_EmemLevel_Secondary != null)
                {
                    // The secondary subscription also registers propMode_PropertyChanged,
                    // alongside the one added through the primary setter.
                    SubscribeSubLevelList(_EmemLevel_Secondary);
                }
            }
        }

        /// <summary>
        /// Returns the primary level's first AB sub-level for the current type, or null. EDPM falls
        /// into the empty else branch, so match stays null and the result is null.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_AB
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    // ME1 uses the unprefixed enum value, and the other types use their
                    // ME2/ME3/ME4/PGM-prefixed values. The same five-way mapping recurs in each
                    // single sub-level getter below.
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_SECONDARY_AB);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_SECONDARY_AB);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_SECONDARY_AB);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_SECONDARY_AB);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_SECONDARY_AB);
                }
                else
                {
                }

                // A missing or empty match list gives null, which the binding sees as no
                // sub-level.
                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// In split mode, returns the secondary level's first AB sub-level. Otherwise, returns the
        /// second AB match from the primary level. For example, if the primary holds two AB entries
        /// and the level is not split, the second entry is shown as CD.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_CD
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                // For EDPM, IsSplitMode is true, but no branch below matches, so the result ends
                // as null.
                if (IsSplitMode)
                {
                    if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                    {
                        match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_SECONDARY_AB);
                    }
                    else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                    {
                        match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_SECONDARY_AB);
                    }
                    else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                    {
                        match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_SECONDARY_AB);
                    }
                    else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                    {
                        match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_SECONDARY_AB);
                    }
                    else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                    {
                        match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_SECONDARY_AB);
                    }
                    else
                    {
                    }
                    // With no match, control falls through to the final return null rather than
                    // trying the primary level.
                    if (match != null && match.Count >= 1)
                        return match[0];
                }
                else
                {
                    if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                    {
                        match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_SECONDARY_AB);
                    }
                    else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                    {
                        match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_SECONDARY_AB);
                    }
                    else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                    {
                        match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_SECONDARY_AB);
                    }
                    else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                    {
                        match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_SECONDARY_AB);
                    }
                    else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                    {
                        match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_SECONDARY_AB);
                    }
                    else
                    {
                    }
                    // Needs at least two matches. With a single AB sub-level on the primary, the
                    // result is null.
                    if (match != null && match.Count >= 2)
                        return match[1];
                }
                return null;
            }
        }


        /// <summary>
        /// First utility sub-level (U1 enum values) of the primary level, or null.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_U1
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_U1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_U1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_U1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_U1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_U1);
                }
                else
                {
                }

                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }
                    
        /// <summary>
        /// Uses the same U1 enum values but reads the secondary level. Split mode is not checked,
        /// so a secondary U1 is returned even when the ME is not split.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_U2
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_U1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_U1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_U1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_U1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_U1);
                }
                else
                {
                }

                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// First transition-pattern sub-level of the primary level, or null.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_Tran1
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_TRANS_PATT1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_TRANS_PATT1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_TRANS_PATT1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_TRANS_PATT1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_TRANS_PATT1);
                }
                else
                {
                }

                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// First transition-pattern sub-level of the secondary level, or null. No split-mode check
        /// is made.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_Tran2
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_TRANS_PATT1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_TRANS_PATT1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_TRANS_PATT1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_TRANS_PATT1);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_TRANS_PATT1);
                }
                else
                {
                }

                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// First wipe-pattern-parameter sub-level of the primary level. ME1 uses
        /// EEST_WIPE1_PATT_PARAMS; the other types use their DWIPE1_PATTERN_PARAMS values.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_WipeP1
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_WIPE1_PATT_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_DWIPE1_PATTERN_PARAMS);
                }
                else
                {
                }


                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// Same lookup as WipeP1 but takes index 1. For example, with two matching wipe entries,
        /// WipeP1 gets the first and WipeP2 the second; with one entry, WipeP2 is null.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_WipeP2
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_WIPE1_PATT_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_DWIPE1_PATTERN_PARAMS);
                }
                else
                {
                }

                if (match != null && match.Count >= 2)
                    return match[1];
                else
                    return null;
            }
        }
        /// <summary>
        /// First wipe-pattern-parameter sub-level of the secondary level, using the same enum
        /// mapping as WipeP1.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_WipeS1
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_WIPE1_PATT_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_DWIPE1_PATTERN_PARAMS);
                }
                else
                {
                }

                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// Second wipe-pattern-parameter match on the secondary level; null when fewer than two
        /// exist.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_WipeS2
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_WIPE1_PATT_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_DWIPE1_PATTERN_PARAMS);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_DWIPE1_PATTERN_PARAMS);
                }
                else
                {
                }

                if (match != null && match.Count >= 2)
                    return match[1];
                else
                    return null;
            }
        }

        /// <summary>
        /// First global-setup sub-level of the primary level, or null.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_Global
        {
            get
            {
                IList<EmemSubLevelModel> match = null;
                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_GLOBAL_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_GLOBAL_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_GLOBAL_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_GLOBAL_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_GLOBAL_SETUP);
                }
                else
                {
                }


                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// First global-setup sub-level of the secondary level, or null.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_Global_Sec
        {
            get
            {
                IList<EmemSubLevelModel> match = null;
                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_GLOBAL_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_GLOBAL_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_GLOBAL_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_GLOBAL_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_GLOBAL_SETUP);
                }
                else
                {
                }


                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// First global-motion-setup sub-level of the primary level, or null.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_2DPMGlobal
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_GLOBAL_MOTION_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_GLOBAL_MOTION_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_GLOBAL_MOTION_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_GLOBAL_MOTION_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_GLOBAL_MOTION_SETUP);
                }
                else
                {
                }

                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// First global-motion-setup sub-level of the secondary level, or null.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_2DPMGlobal_Sec
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_GLOBAL_MOTION_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_GLOBAL_MOTION_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_GLOBAL_MOTION_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_GLOBAL_MOTION_SETUP);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_GLOBAL_MOTION_SETUP);
                }
                else
                {
                }


                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// Builds a new eight-slot keyer collection on every read, merging primary and secondary
        /// keyer sub-levels through CombinePriSecList. For EDPM, no branch assigns the match lists,
        /// so they stay empty and all eight slots are Empty placeholders.
        /// </summary>
        public ObservableCollection<EmemSubLevelModel> EmemSubLevel_Keyer
        {
            get
            {
                List<EmemSubLevelModel> _keyer_list_pri = null;
                List<EmemSubLevelModel> _keyer_list_sec = null;
                ObservableCollection<EmemSubLevelModel> _keyer_lst_final = new ObservableCollection<EmemSubLevelModel>();
                IList<EmemSubLevelModel> match_pri = new List<EmemSubLevelModel>();
                IList<EmemSubLevelModel> match_sec = new List<EmemSubLevelModel>();

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_KEYER);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_KEYER);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_KEYER);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_KEYER);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_KEYER);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_KEYER);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_KEYER);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_KEYER);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_KEYER);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_KEYER);
                }


                // The matches are copied into List instances because CombinePriSecList relies on
                // List.Find.
                _keyer_list_pri = new List<EmemSubLevelModel>(match_pri);
                _keyer_list_sec = new List<EmemSubLevelModel>(match_sec);

                // Fills the new collection in place; the collection is then returned as the
                // property value.
                CombinePriSecList(_keyer_list_pri, _keyer_list_sec, _keyer_lst_final);

                if (_keyer_lst_final != null)
                    return _keyer_lst_final;
                else
                    return null;
            }
        }

        /// <summary>
        /// Eight-slot collection of keyer-wipe sub-levels, built the same way as EmemSubLevel_Keyer
        /// and rebuilt on every read.
        /// </summary>
        public ObservableCollection<EmemSubLevelModel> EmemSubLevel_KeyWipes
        {
            get
            {
                List<EmemSubLevelModel> _wipe_list_pri = null;
                List<EmemSubLevelModel> _wipe_list_sec = null;
                ObservableCollection<EmemSubLevelModel> _wipes_lst_final = new ObservableCollection<EmemSubLevelModel>();
                IList<EmemSubLevelModel> match_pri = new List<EmemSubLevelModel>();
                IList<EmemSubLevelModel> match_sec = new List<EmemSubLevelModel>();

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_KEYER_WIPES);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_KEYER_WIPES);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_KEYER_WIPES);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_KEYER_WIPES);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_KEYER_WIPES);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_KEYER_WIPES);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_KEYER_WIPES);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_KEYER_WIPES);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_KEYER_WIPES);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_KEYER_WIPES);
                }


                _wipe_list_pri = new List<EmemSubLevelModel>(match_pri);
                _wipe_list_sec = new List<EmemSubLevelModel>(match_sec);

                // Slot order follows EmemSubLevelID 0 to 7, not the order FindModel returned.
                CombinePriSecList(_wipe_list_pri, _wipe_list_sec, _wipes_lst_final);

                if (_wipes_lst_final != null)
                    return _wipes_lst_final;
                else
                    return null;
            }
        }

        /// <summary>
        /// Eight-slot collection built from the PERSONALITY sub-level types of both levels, merged
        /// like the keyer list.
        /// </summary>
        public ObservableCollection<EmemSubLevelModel> EmemSubLevel_iDPM
        {
            get
            {
                List<EmemSubLevelModel> _idpm_list_pri = null;
                List<EmemSubLevelModel> _idpm_list_sec = null;
                ObservableCollection<EmemSubLevelModel> _idpm_lst_final = new ObservableCollection<EmemSubLevelModel>();
                IList<EmemSubLevelModel> match_pri = new List<EmemSubLevelModel>();
                IList<EmemSubLevelModel> match_sec = new List<EmemSubLevelModel>();

                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PERSONALITY);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PERSONALITY);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_PERSONALITY);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_PERSONALITY);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_PERSONALITY);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_PERSONALITY);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_PERSONALITY);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_PERSONALITY);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_PERSONALITY);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_PERSONALITY);
                }


                _idpm_list_pri = new List<EmemSubLevelModel>(match_pri);
                _idpm_list_sec = new List<EmemSubLevelModel>(match_sec);

                CombinePriSecList(_idpm_list_pri, _idpm_list_sec, _idpm_lst_final);

                if (_idpm_lst_final != null)
                    return _idpm_lst_final;
                else
                    return null;
            }
        }

        /// <summary>
        /// Eight-slot collection built from the DPM sub-level types of both levels, merged like the
        /// keyer list.
        /// </summary>
        public ObservableCollection<EmemSubLevelModel> EmemSubLevel_2DPM
        {
            get
            {

                List<EmemSubLevelModel> _dpm_list_pri = null;
                List<EmemSubLevelModel> _dpm_list_sec = null;
                ObservableCollection<EmemSubLevelModel> _dpm_lst_final = new ObservableCollection<EmemSubLevelModel>();
                IList<EmemSubLevelModel> match_pri = new List<EmemSubLevelModel>();
                IList<EmemSubLevelModel> match_sec = new List<EmemSubLevelModel>();


                if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_DPM);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_DPM);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_DPM);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME2_DPM);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_DPM);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME3_DPM);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_DPM);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_ME4_DPM);
                }
                else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                {
                    match_pri = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_DPM);
                    match_sec = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_PGM_DPM);
                }


                _dpm_list_pri = new List<EmemSubLevelModel>(match_pri);
                _dpm_list_sec = new List<EmemSubLevelModel>(match_sec); ;

                CombinePriSecList(_dpm_list_pri, _dpm_list_sec, _dpm_lst_final);

                if (_dpm_lst_final != null)
                    return _dpm_lst_final;
                else
                    return null;
            }
        }
                
        /// <summary>
        /// Appends exactly eight entries to match_final, one for each EmemSubLevelID from 0 to 7. A
        /// primary entry with that ID wins. Otherwise, in split mode, a secondary entry with that
        /// ID is used. Otherwise EmemSubLevelModel.Empty keeps the slot position. For example,
        /// primary IDs 0 and 1 plus secondary ID 2 give [p0, p1, s2, Empty x5] when split, and [p0,
        /// p1, Empty x6] when not. IDs outside 0 to 7 are dropped, and for duplicate IDs Find
        /// returns the first.
        /// </summary>
        private void CombinePriSecList(List<EmemSubLevelModel> match_pri, List<EmemSubLevelModel> match_sec, ObservableCollection<EmemSubLevelModel> match_final)
        {
            for (int i = 0; i <= 7; i++)
            {
                EmemSubLevelModel pri_model = match_pri.Find((x) => x.EmemSubLevelID == i);
                if (pri_model != null)
                {
                    match_final.Add(pri_model);
                }
                else
                {
                    // Simplification of MEMode is now independent, we can assume
                    // universal support of ME level splitting once we get EMEMs. Any splits with key/wipes/2dps/idpm
                    // have been detected through subLevelLists that are independent of emem state.
                    if (IsSplitMode)
                    {
                        // IsSplitMode is re-read for each slot that lacks a primary entry, so each
                        // such slot reads the ME Mode property again.
                        EmemSubLevelModel sec_model = match_sec.Find((x) => x.EmemSubLevelID == i);
                        if (sec_model != null)
                        {
                            match_final.Add(sec_model);
                            // Skips the Empty add below, so each ID contributes exactly one entry.
                            continue;
                        }
                    }

                    // The placeholder keeps the collection at eight entries, so UI positions stay
                    // aligned with sub-level IDs.
                    match_final.Add(EmemSubLevelModel.Empty);
                }
            }
        }


        /// <summary>
        /// Used only for the EDPM type: the first EEST_EDPM sub-level of the primary level. Every
        /// other type returns null.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_EDPM1
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_EDPM)
                {
                    match = _EmemLevel.SubLevels.FindModel(eEMemSublevelType.EEST_EDPM);
                }
                else
                {
                }
                
                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// Used only for the EDPM type: the first EEST_EDPM sub-level of the secondary level, or
        /// null.
        /// </summary>
        public EmemSubLevelModel EmemSubLevel_EDPM2
        {
            get
            {
                IList<EmemSubLevelModel> match = null;

                if (EMEMLevelType == EEMEMLevelType.EELT_EDPM)
                {
                    match = _EmemLevel_Secondary.SubLevels.FindModel(eEMemSublevelType.EEST_EDPM);
                }
                else
                {
                }

                if (match != null && match.Count >= 1)
                    return match[0];
                else
                    return null;
            }
        }


        /// <summary>
        /// Builds the list of assignable sub-levels, primary entries first and then secondary
        /// entries when split, with Empty entries removed. Each read creates a new collection.
        /// </summary>
        public ObservableCollection<EmemSubLevelModel> EmemSubLevel_Assignables
        {
            get
            {
                List<EmemSubLevelModel> _assignment_List = new List<EmemSubLevelModel>();

                if (EMEMLevelType == EEMEMLevelType.EELT_EDPM)
                {
                    // For EDPM, every primary sub-level except the EEST_EDPM ones counts as
                    // assignable.
                    foreach (EmemSubLevelModel emeslm in _EmemLevel.SubLevels)
                    {
                        if (emeslm.EmemSubLevelType == eEMemSublevelType.EEST_EDPM)
                        {
                            continue;
                        }

                        _assignment_List.Add(emeslm);
                    }

                    // Add in Secondaries section
                    if (IsSplitMode)
                    {
                        // IsSplitMode is always true for EDPM, because it has no Mode property, so
                        // the secondary entries are always added here.
                        foreach (EmemSubLevelModel emeslm in _EmemLevel_Secondary.SubLevels)
                        {
                            if (emeslm.EmemSubLevelType == eEMemSublevelType.EEST_EDPM)
                            {
                                continue;
                            }

                            _assignment_List.Add(emeslm);
                        }
                    }
                }
                else
                {
                    // Other types treat the first NumberOfEmemSubLevels entries of SubLevels as
                    // fixed and take the rest by position. For example, with 20 sub-levels and 12
                    // fixed ones, indices 12 to 19 give 8 assignables. If the count is not above
                    // the fixed number, the loop adds nothing.
                    int primaryAssignableSubLevelCount = _EmemLevel.SubLevels.Count - SystemResources.Frame.ResourceModel.NumberOfEmemSubLevels;

                    for (int i = 0; i < primaryAssignableSubLevelCount; i++)
                    {
                        _assignment_List.Add(_EmemLevel.SubLevels[(SystemResources.Frame.ResourceModel.NumberOfEmemSubLevels) + i]);
                    }

                    // Add in Secondaries section
                    if (IsSplitMode)
                    {
                        // Same positional split applied to the secondary level, only in split
                        // mode.
                        int secondaryAssignableSubLevelCount = _EmemLevel_Secondary.SubLevels.Count - SystemResources.Frame.ResourceModel.NumberOfEmemSubLevels;

                        for (int i = 0; i < secondaryAssignableSubLevelCount; i++)
                        {
                            _assignment_List.Add(_EmemLevel_Secondary.SubLevels[(SystemResources.Frame.ResourceModel.NumberOfEmemSubLevels) + i]);
                        }
                    }
                }

                // Drops Empty entries while keeping the primary-then-secondary order that the
                // carat checks rely on.
                ObservableCollection<EmemSubLevelModel> _assignment_lst_ob = new ObservableCollection<EmemSubLevelModel>(_assignment_List.FindAll((x) => !x.IsEmpty));

                return _assignment_lst_ob;
            }
        }

        /// <summary>
        /// True when there are at least seven assignables and the seventh (index 6) belongs to the
        /// primary level. For example, seven primary entries give true; three primary entries
        /// followed by four secondary ones fall through to the definable-list check. Calling this
        /// getter rebuilds EmemSubLevel_Assignables.
        /// </summary>
        public bool IsPrimaryCaratVisible
        {
            get
            {
                var assnSubLevels = EmemSubLevel_Assignables;
                if (assnSubLevels != null && assnSubLevels.Count >= 7 && assnSubLevels[6].IsMESecLevel == false)
                {
                    return true;
                }
                else
                {
                    // check the primary definable sub level list
                    var priSubLevels = _EmemLevel.EMemLevel.DefinableSubLevelList.ItemList;
                    // Fallback: true when any primary definable sub-level has its EMemLevel
                    // property set. The property value is cast directly to bool.
                    if (priSubLevels != null && priSubLevels.Count() > 0)
                    {
                        if (priSubLevels.Any((x) => (bool)x.SubLevelDefine.EMemLevel.Property))
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True when there are at least seven assignables and the last one belongs to the secondary
        /// level. Otherwise, it falls back to the secondary level's definable sub-level list.
        /// </summary>
        public bool IsSecondaryCaratVisible
        {
            get
            {
                var assnSubLevels = EmemSubLevel_Assignables;
                if (assnSubLevels != null && assnSubLevels.Count >= 7 && assnSubLevels[assnSubLevels.Count - 1].IsMESecLevel == true)
                {
                    return true;
                }
                else
                {
                    // check the secondary definable sub level list
                    var secSubLevels = _EmemLevel_Secondary.EMemLevel.DefinableSubLevelList.ItemList;
                    // Same check as the primary fallback, applied to the secondary level's
                    // definable items.
                    if (secSubLevels != null && secSubLevels.Count() > 0)
                    {
                        if (secSubLevels.Any((x) => (bool)x.SubLevelDefine.EMemLevel.Property))
                            return true;
                    }
                }
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Sets the level type through the property, which raises its notification, and then picks
        /// the display name. No level models are resolved here; the owner must call InitEmemLevel
        /// before sub-level getters are read.
        /// </summary>
        public EMEMEnablesViewModel(EEMEMLevelType eMEMLevelType)
        {
            EMEMLevelType = eMEMLevelType;
            if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                Name = "ME1";
            else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                Name = "ME2";
            else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                Name = "ME3";
            else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                Name = "ME4";
            else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                Name = "PGM";
            else if (EMEMLevelType == EEMEMLevelType.EELT_EDPM)
                Name = "EDPM";
        }

        /// <summary>
        /// Binds the primary and secondary level models from fixed indices into the timeline
        /// Levels: 0, 1, 2 for ME1 to ME3, 4 for ME4 and 3 for PGM, each with its secondary 25
        /// positions later; EDPM uses 31 and 32. Assigning through the properties also subscribes
        /// events. A type outside this list leaves both levels null.
        /// </summary>
        public void InitEmemLevel()
        {
            if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
            {
                EmemLevel = EmemTimelineViewModel.Instance.Levels[0];
                EmemLevel_Secondary = EmemTimelineViewModel.Instance.Levels[25];
            }
            else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
            {
                EmemLevel = EmemTimelineViewModel.Instance.Levels[1];
                EmemLevel_Secondary = EmemTimelineViewModel.Instance.Levels[26];
            }
            else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
            {
                EmemLevel = EmemTimelineViewModel.Instance.Levels[2];
                EmemLevel_Secondary = EmemTimelineViewModel.Instance.Levels[27];
            }
            else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
            {
                // ME4 uses index 4 and PGM uses index 3. This is the same ordering
                // GetMEModeProperty uses for the frame ME array.
                EmemLevel = EmemTimelineViewModel.Instance.Levels[4];
                EmemLevel_Secondary = EmemTimelineViewModel.Instance.Levels[29];
            }
            else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
            {
                EmemLevel = EmemTimelineViewModel.Instance.Levels[3];
                EmemLevel_Secondary = EmemTimelineViewModel.Instance.Levels[28];
            }
            else if (EMEMLevelType == EEMEMLevelType.EELT_EDPM)
            {
                EmemLevel = EmemTimelineViewModel.Instance.Levels[31];
                EmemLevel_Secondary = EmemTimelineViewModel.Instance.Levels[32];
            }
        }

        /// <summary>
        /// Finds the frame level whose EMemLevelID equals the model's ID and routes its list-ready
        /// events, list property changes and the model's own collection changes into the
        /// invalidation handlers. Only the first matching frame level is hooked, because of the
        /// break.
        /// </summary>
        private void SubscribeSubLevelList(EmemLevelModel model)
        {
            // Subscribe
            foreach (var item in SystemResources.Frame.Levels)
            {
                if (model.EmemLevelID == item.EMemLevelID)
                {
                    item.SubLevelList.ListReady += new EventHandler(SubLevelList_ListReady);
                    // PropertyChanged can reuse the EventArgs-based handler, because delegate
                    // parameter contravariance accepts PropertyChangedEventArgs.
                    item.SubLevelList.PropertyChanged += new PropertyChangedEventHandler(SubLevelList_ListReady);
                    model.SubLevels.CollectionChanged += new NotifyCollectionChangedEventHandler(SubLevels_CollectionChanged);

                    item.DefinableSubLevelList.ListReady += new EventHandler(OnDefinableSubLevelListReady);
                    item.DefinableSubLevelList.PropertyChanged += new PropertyChangedEventHandler(OnDefinableSubLevelListReady);
                    model.DefinableSubLevels.CollectionChanged += new NotifyCollectionChangedEventHandler(DefinableSubLevels_CollectionChanged);

                    break;
                }
            }
            // The Mode property is hooked even when no frame level matched. It is resolved from
            // EMEMLevelType, not from the model.
            var modeProp = GetMEModeProperty();
            if (modeProp != null) modeProp.PropertyChanged += propMode_PropertyChanged;
        }

        /// <summary>
        /// Mirrors SubscribeSubLevelList. Removing a newly constructed delegate works because
        /// delegates compare equal when they share a target and method.
        /// </summary>
        private void UnsubscribeSubLevelList(EmemLevelModel model)
        {
            // Unsubscribe
            foreach (var item in SystemResources.Frame.Levels)
            {
                if (model.EmemLevelID == item.EMemLevelID)
                {
                    item.SubLevelList.ListReady -= new EventHandler(SubLevelList_ListReady);
                    item.SubLevelList.PropertyChanged -= SubLevelList_ListReady;
                    model.SubLevels.CollectionChanged -= SubLevels_CollectionChanged;

                    item.DefinableSubLevelList.ListReady -= new EventHandler(OnDefinableSubLevelListReady);
                    item.DefinableSubLevelList.PropertyChanged -= new PropertyChangedEventHandler(OnDefinableSubLevelListReady);
                    model.DefinableSubLevels.CollectionChanged -= new NotifyCollectionChangedEventHandler(DefinableSubLevels_CollectionChanged);
                    break;
                }
            }
            // The Mode property is resolved again from the current EMEMLevelType, using the same
            // lookup as when subscribing.
            var modeProp = GetMEModeProperty();
            if (modeProp != null) modeProp.PropertyChanged -= propMode_PropertyChanged;
        }

        /// <summary>
        /// Does not raise notifications directly. It queues an InvalidateMessage on UIUpdater, so
        /// InvalidateEx runs when that queue is processed rather than inside the event handler.
        /// </summary>
        private void Invalidate()
        {
            UIUpdater.Instance.MessageQueue.Add(new InvalidateMessage(this));
        }

        /// <summary>
        /// Raises PropertyChanged for every computed property, so bindings re-read them and the
        /// collection getters rebuild. A new computed property must be added here, or it will not
        /// refresh after frame events.
        /// </summary>
        private void InvalidateEx()
        {
            OnPropertyChanged("NamePrimary");
            OnPropertyChanged("NameSecondary");
            OnPropertyChanged("EmemLevel");
            OnPropertyChanged("EmemLevel_Secondary");
            OnPropertyChanged("EmemSubLevel_AB");
            OnPropertyChanged("EmemSubLevel_CD");
            OnPropertyChanged("EmemSubLevel_U1");
            OnPropertyChanged("EmemSubLevel_U2");
            OnPropertyChanged("EmemSubLevel_Tran1");
            OnPropertyChanged("EmemSubLevel_Tran2");
            OnPropertyChanged("EmemSubLevel_WipeP1");
            OnPropertyChanged("EmemSubLevel_WipeP2");
            OnPropertyChanged("EmemSubLevel_WipeS1");
            OnPropertyChanged("EmemSubLevel_WipeS2");
            OnPropertyChanged("EmemSubLevel_Global");
            OnPropertyChanged("EmemSubLevel_Global_Sec");
            OnPropertyChanged("EmemSubLevel_2DPMGlobal");
            OnPropertyChanged("EmemSubLevel_2DPMGlobal_Sec");
            OnPropertyChanged("EmemSubLevel_Keyer");
            OnPropertyChanged("EmemSubLevel_KeyWipes");
            OnPropertyChanged("EmemSubLevel_iDPM");
            OnPropertyChanged("EmemSubLevel_2DPM");
            OnPropertyChanged("EmemSubLevel_EDPM1");
            OnPropertyChanged("EmemSubLevel_EDPM2");
            OnPropertyChanged("EmemSubLevel_Assignables");
            OnPropertyChanged("IsPrimaryCaratVisible");
            OnPropertyChanged("IsSecondaryCaratVisible");
            OnPropertyChanged("IsSplitMode");
        }

        /// <summary>
        /// Maps the level type to an index in the frame's ME array: ME1 0, ME2 1, ME3 2, PGM 3, ME4
        /// 4. It returns that ME's Mode as a DeviceProperty, or null when the type has no index or
        /// Mode is not a DeviceProperty.
        /// </summary>
        private DeviceProperty GetMEModeProperty()
        {
            int meModeIndex = -1;
            if (EMEMLevelType == EEMEMLevelType.EELT_ME1)
                meModeIndex = 0;
            else if (EMEMLevelType == EEMEMLevelType.EELT_ME2)
                meModeIndex = 1;
            else if (EMEMLevelType == EEMEMLevelType.EELT_ME3)
                meModeIndex = 2;
            else if (EMEMLevelType == EEMEMLevelType.EELT_ME4)
                meModeIndex = 4;
            else if (EMEMLevelType == EEMEMLevelType.EELT_PGM)
                meModeIndex = 3;

            // no ME like EDPM
            if (meModeIndex == -1) return null;

            // ME is indexed directly, so the index must lie within the frame's ME array.
            return SystemResources.Frame.ME[meModeIndex].Mode as DeviceProperty;
        }

        #region Private Methods

        /// <summary>
        /// Command entry point. Anything that is not an IChangeableEmemLevel is ignored. For a
        /// sub-level, the parent is first enabled if needed. U1-type sub-levels are then switched
        /// through the level's SubLevelList utility-bus setter, and all other sub-levels toggle
        /// themselves. Level models go to ToggleLevel.
        /// </summary>
        private void ExecuteToggleLevelsEnableCommand(Object obj)
        {
            var ememLvlSetting = obj as IChangeableEmemLevel;

            if (ememLvlSetting != null)
            {
                var subLevelSetting = obj as EmemSubLevelModel;

                if (subLevelSetting != null)
                {
                    // Runs first so that, when the parent level was disabled, the parent is
                    // enabled and all its sub-levels are cleared before the clicked one is changed
                    // below.
                    TurnOnEMEMLevelTurnOffSubLevelsIfOneSubLevelIsToBeTurnOn(subLevelSetting);

                    switch (subLevelSetting.EmemSubLevelType)
                    {
                        case eEMemSublevelType.EEST_U1:
                        case eEMemSublevelType.EEST_ME2_U1:
                        case eEMemSublevelType.EEST_ME3_U1:
                        case eEMemSublevelType.EEST_PGM_U1:
                        case eEMemSublevelType.EEST_ME4_U1:

                            EmemLevelModel model;
                            // IsMESecLevel decides which level's SubLevelList receives the
                            // utility-bus call.
                            if (subLevelSetting.IsMESecLevel)
                            {
                                // Secondary
                                model = EmemLevel_Secondary;
                            }
                            else
                            {
                                // Primary
                                model = EmemLevel;
                            }
                            if (model != null)
                            {
                                // Passes the negation of the sub-level's current enabled state;
                                // for example, a currently enabled U1 leads to
                                // setEnableUtilityBus(false).
                                model.EMemLevel.SubLevelList.setEnableUtilityBus(!subLevelSetting.IsEnabledInEmem);
                            }
                            break;

                        default:
                            // All non-utility sub-levels switch their own state through the
                            // interface.
                            ememLvlSetting.ToggleEnabledState();
                            break;
                    }


                }
                else
                {
                    // Selection of Emem LEVEL
                    ToggleLevel(ememLvlSetting);
                }
            }
        }

        /// <summary>
        /// For a level model, all its sub-levels are enabled first if the level is about to be
        /// turned on, and then the level's own state is toggled.
        /// </summary>
        private void ToggleLevel(IChangeableEmemLevel ememLevel)
        {
            if (ememLevel is EmemSubLevelModel)
            {
                TurnOnEMEMLevelTurnOffSubLevelsIfOneSubLevelIsToBeTurnOn(ememLevel);
            }
            else
            {
                TurnOnSubLevelsIfEmemLevelIsToBeTurnOn(ememLevel);
            }
            
            // Toggles after the preparatory step, so the sub-level states are already set when the
            // level changes.
            ememLevel.ToggleEnabledState();
        }

        /// <summary>
        /// Changes the enabled state on all sub level parameters when the actual ememLevel parameter
        /// is to be enabled.
        /// </summary>
        /// <param name="ememLevel"></param>
        private void TurnOnSubLevelsIfEmemLevelIsToBeTurnOn(IChangeableEmemLevel ememLevel)
        {
            // This method applies only to level models; sub-levels are handled by the
            // parent-enabling method.
            if (ememLevel is EmemSubLevelModel)
                return;

            var model = ememLevel as EmemLevelModel;

            // If we're going to enable the Emem level then just go ahead and turn
            // on all the sub levels.
            if (!model.IsEnabledInEmem)
            {
                // Only when the level is currently disabled: every sub-level is set on before the
                // level itself is toggled, so enabling a level starts with all its sub-levels
                // included.
                foreach (var subLevel in model.SubLevels)
                {
                    subLevel.SetIsEnabledInEmem(true);
                }
            }
        }

        /// <summary>
        /// If the ememLevel is a sub level setting whose parent emem level is not enabled,
        /// the parent emem level is enabled and all of its sub levels are disabled.
        /// </summary>
        /// <param name="ememLevel"></param>
        private void TurnOnEMEMLevelTurnOffSubLevelsIfOneSubLevelIsToBeTurnOn(IChangeableEmemLevel ememLevel)
        {
            // Applies only to sub-levels; level models return without change.
            if (!(ememLevel is EmemSubLevelModel))
                return;

            var model = ememLevel as EmemSubLevelModel;

            EmemLevelModel parentLevel;
            if(model.IsMESecLevel)
            {
                // Turning on a Secondary, use the secondary level.
                parentLevel = EmemLevel_Secondary;
            } 
            else
            {
                // Turning on a Primary, use the primary level.
                parentLevel = EmemLevel;
            }
           
            // Acts only when the parent is disabled. If the parent is already enabled, sibling
            // states are left as they are.
            if (!parentLevel.IsEnabledInEmem)
            {
                parentLevel.SetIsEnabledInEmem(true);
                // If the selected one is going to be enabled then turn off the rest
                foreach (var subLevel in parentLevel.SubLevels)
                {
                    // The loop also clears the clicked sub-level, leaving the caller's toggle to
                    // set its final state.
                    subLevel.SetIsEnabledInEmem(false);
                }
            }
        }

        #endregion
    
        #region Event Handlers

        /// <summary>
        /// Receives both ListReady and PropertyChanged from sub-level lists. It queues an
        /// invalidation only for lists whose level ID matches the primary or secondary level, and
        /// it dereferences both level fields.
        /// </summary>
        private void SubLevelList_ListReady(object sender, EventArgs e)
        {
            var subLevelList = sender as ListSubLevel;
            if (subLevelList == null) return;

            if (subLevelList.EMemLevelID == _EmemLevel.EmemLevelID || subLevelList.EMemLevelID == _EmemLevel_Secondary.EmemLevelID)
                Invalidate();
        }

        /// <summary>
        /// Any change to the model's SubLevels collection can alter every sub-level getter, so the
        /// whole view model is invalidated.
        /// </summary>
        private void SubLevels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// A Mode change flips IsSplitMode, which changes the CD choice, the slot merging and the
        /// assignables, so everything is invalidated.
        /// </summary>
        private void propMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Same ID filter as SubLevelList_ListReady, applied to definable sub-level lists; these
        /// drive the carat fallbacks.
        /// </summary>
        private void OnDefinableSubLevelListReady(object sender, EventArgs e)
        {
            var definableSubLevelList = sender as ListDefinableSubLevel;
            if (definableSubLevelList == null) return;

            if (definableSubLevelList.EMemLevelID == _EmemLevel.EmemLevelID || definableSubLevelList.EMemLevelID == _EmemLevel_Secondary.EmemLevelID)
                Invalidate();
        }
        /// <summary>
        /// Changes to the model's definable collection also trigger a full invalidation.
        /// </summary>
        private void DefinableSubLevels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Invalidate();
        }

        #endregion

        #region Messaging

        /// <summary>
        /// Queue message that holds the view model. UIUpdater calls UpdateUI, which runs
        /// InvalidateEx; being nested gives it access to that private method.
        /// </summary>
        public class InvalidateMessage : UIModelUpdateMessage<EMEMEnablesViewModel>
        {
            public InvalidateMessage(EMEMEnablesViewModel parent)
            {
                this.Model = parent;
            }
            public override void UpdateUI()
            {
                // Model is set in the constructor, so it always refers to the view model that
                // queued the message.
                Model.InvalidateEx();
            }
        }

        #endregion
    }
}
