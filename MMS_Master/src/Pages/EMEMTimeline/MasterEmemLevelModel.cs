/*
 * Mirrors the master EMEM level's state from SystemResources.Frame.MasterEMEMLevel into
 * change-notified properties for the timeline. Update stops the update timer and then reads each
 * device property on its own, skipping any that has no value so the previous model value stays.
 * Durations are formatted using the video frame rate, and the cursor flags are derived from
 * numeric states. UpdateKeyFrames hands the master projected keyframe list to the base class.
 */
using System;
using MMS_Master.Pages.EMEMTimeline;
using CsLib;
using Devices;
using SharedEnums;
using CplClient;

namespace MMS_Master.Pages.EMEMTimeline
{
    public class MasterEmemLevelModel : EmemLevelModelBase
    {
        private double cursorTime;
        private double editCursorTime;
        /// <summary>
        /// Nullable, and it stays null until ForcedDurationOn has been read once.
        /// </summary>
        private bool? isForcedDurationOn;
        /// <summary>
        /// Stays null until the duration and the video mode have both been read.
        /// </summary>
        private string masterDuration;
        private bool isPausedAtCurrentKeyFrame;
        private bool isEditCursorEnabled;
        private bool isConstantDuration;

        #region Public Properties

        /// <summary>
        /// Unlike EmemLevelModel, the text is the bare number with no localized prefix, so a
        /// register of 12 shows as "12".
        /// </summary>
        protected override ushort CurrentRegisterNumber
        {
            set
            {
                if (base.CurrentRegisterNumber != value)
                {
                    base.CurrentRegisterNumber = value;

                    // If 1023 then display a non-numerical value, otherwise display the register number.
                    CurrentRegister = value != 1023 ? value.ToString() : "---";
                }
            }
        }

        public double CursorTime
        {
            get
            {
                return cursorTime;
            }

            private set
            {
                if(cursorTime != value)
                {
                    cursorTime = value;
                    OnPropertyChanged("CursorTime");
                }
            }
        }

        public double EditCursorTime
        {
            get
            {
                return editCursorTime;
            }

            private set
            {
                if(editCursorTime != value)
                {
                    editCursorTime = value;
                    OnPropertyChanged("EditCursorTime");
                }
            }
        }

        public bool? IsForcedDurationOn
        {
            get
            {
                return isForcedDurationOn;
            }

            private set
            {
                if (isForcedDurationOn != value)
                {
                    isForcedDurationOn = value;
                    OnPropertyChanged("IsForcedDurationOn");
                }
            }
        }

        public string MasterDuration
        {
            get
            {
                return masterDuration;
            }

            private set
            {
                if (masterDuration != value)
                {
                    masterDuration = value;
                    OnPropertyChanged("MasterDuration");
                }
            }
        }

        public bool IsPausedAtCurrentKeyFrame
        {
            get
            {
                return isPausedAtCurrentKeyFrame;
            }

            private set
            {
                if(isPausedAtCurrentKeyFrame != value)
                {
                    isPausedAtCurrentKeyFrame = value;
                    OnPropertyChanged("IsPausedAtCurrentKeyFrame");
                }
            }
        }

        public bool IsEditCursorEnabled
        {
            get
            {
                return isEditCursorEnabled;
            }

            private set
            {
                if(isEditCursorEnabled != value)
                {
                    isEditCursorEnabled = value;
                    OnPropertyChanged("IsEditCursorEnabled");
                }
            }
        }

        public bool IsConstantDuration
        {
            get
            {
                return isConstantDuration;
            }

            private set
            {
                if(isConstantDuration != value)
                {
                    isConstantDuration = value;
                    OnPropertyChanged("IsConstantDuration");
                }
            }
        }

        #endregion

        public MasterEmemLevelModel(EmemTimelineAttributes timelineAttributes)
            : base(timelineAttributes)
        {
            // Set once here; nothing in this class changes it afterward.
            IsDelegateEnabled = true;
        }

        #region Public Methods

        public override void Update()
        {
            StopUpdateTimer();

            if(SystemResources.Frame.MasterEMEMLevel.EditCursorTime.Property != null)
            {
                // The property is unboxed as Float and then converted to double; a value of any
                // other type makes the cast throw.
                EditCursorTime = (double)(Float)SystemResources.Frame.MasterEMEMLevel.EditCursorTime.Property;
            }

            if(SystemResources.Frame.MasterEMEMLevel.TimeCursorTime.Property != null)
            {
                CursorTime =  (double)(Float)SystemResources.Frame.MasterEMEMLevel.TimeCursorTime.Property;
            }

            if (SystemResources.Frame.MasterEMEMLevel.CurRegNum.Property != null)
            {
                CurrentRegisterNumber = Convert.ToUInt16(SystemResources.Frame.MasterEMEMLevel.CurRegNum.Property);
            }

            if(SystemResources.Frame.MasterEMEMLevel.ForcedDurationOn.Property != null)
            {
                IsForcedDurationOn = Convert.ToBoolean(SystemResources.Frame.MasterEMEMLevel.ForcedDurationOn.Property);
            }

            // The video mode is checked as well because the formatting uses the frame rate from
            // PageHelper.GetVideoFrameRate. If either value is missing, MasterDuration keeps its
            // previous text.
            if(SystemResources.Frame.MasterEMEMLevel.CurrentEffectDuration.Property != null
                && SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null)
            {
                // CurrentEffectDuration is displayed in seconds.
                var format = new SecFrame((double)(Float)SystemResources.Frame.MasterEMEMLevel.CurrentEffectDuration.Property, PageHelper.GetVideoFrameRate());

                MasterDuration = format.ToString();
            }

            if(SystemResources.Frame.MasterEMEMLevel.KfPauseState.Property != null)
            {
                var state = (eKfPauseState) Convert.ToInt32(SystemResources.Frame.MasterEMEMLevel.KfPauseState.Property);
                // Only the idle and pause states count as paused; every other pause state gives
                // false.
                IsPausedAtCurrentKeyFrame = state == eKfPauseState.KF_IDLE || state == eKfPauseState.KF_PAUSE;
            }

            if(SystemResources.Frame.MasterEMEMLevel.ActiveCursor.Property != null)
            {
                int val = Convert.ToInt32(SystemResources.Frame.MasterEMEMLevel.ActiveCursor.Property);
                // An ActiveCursor value of exactly 1 turns on the edit cursor; any other value,
                // such as 0 or 2, turns it off.
                IsEditCursorEnabled = (val == 1);
            }

            if(SystemResources.Frame.MasterEMEMLevel.ConstantDuration.Property != null)
            {
                IsConstantDuration = Convert.ToBoolean(SystemResources.Frame.MasterEMEMLevel.ConstantDuration.Property);
            }
        }

        public override void UpdateKeyFrames()
        {
            // Uses the master projected list rather than a per-level one, through the base class's
            // keyframe update.
            UpdateKeyFrames(SystemResources.Frame.MasterEMEMLevel.MasterProjectedKfList.ItemList);
        }

        #endregion
    }
}
