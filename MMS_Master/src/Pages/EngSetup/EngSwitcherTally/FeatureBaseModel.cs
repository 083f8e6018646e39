/*
 * Base for the selectable tally feature options: bindable Index, Name, IsEnabled and IsChecked,
 * each raising a change notification only when its value actually changes, plus the
 * SetValue/UpdateValue pair that writes an option to the frame and reads it back.
 * CalcEnableBaseModel sends both calls to a relay, LDK camera colour or MV colour variant, chosen
 * by the parent's current tally system.
 */
using System;
using UIShared.ViewModel;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public abstract class FeatureBaseModel : ModelBase
    {
        int index;
        string name;
        bool isEnabled;
        bool isChecked;
        /// <summary>
        /// Subclasses must assign this before SetValue or UpdateValue run, because both read their
        /// indexes from it.
        /// </summary>
        protected EngSwitcherTallyVM parent;

        public abstract void SetValue();
        public abstract void UpdateValue();

        /// <summary>
        /// The equality check keeps repeated assignments from raising PropertyChanged again; the
        /// string passed must match the property name for bindings to update.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set 
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public int Index
        {
            get { return index; }
            set
            {
                if (index != value)
                {
                    index = value;
                    OnPropertyChanged("Index");
                }
            }
        }

        public string Name
        {
            get { return name; }
            set 
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }
    }

    public abstract class CalcEnableBaseModel : FeatureBaseModel
    {
        public abstract void SetColorValue();
        public abstract void SetRelayValue();
        public abstract void SetMVColorValue();

        public abstract void UpdateRelayValue();
        public abstract void UpdateColorValue();
        public abstract void UpdateMVColorValue();

        /// <summary>
        /// When CurrentTallySystem is none of the three handled systems, nothing is written.
        /// </summary>
        public override void SetValue()
        {
            if (parent.CurrentTallySystem == TallySystem.Relay)
            {
                SetRelayValue();
            }
            else if (parent.CurrentTallySystem == TallySystem.LDKCamera)
            {
                SetColorValue();
            }
            else if (parent.CurrentTallySystem == TallySystem.MVTally)
            {
                SetMVColorValue();
            }
        }

        /// <summary>
        /// Reads back using the same system routing as SetValue, so the option reflects the store
        /// it writes to.
        /// </summary>
        public override void UpdateValue()
        {
            if (parent.CurrentTallySystem == TallySystem.Relay)
            {
                UpdateRelayValue();
            }
            else if (parent.CurrentTallySystem == TallySystem.LDKCamera)
            {
                UpdateColorValue();
            }
            else if (parent.CurrentTallySystem == TallySystem.MVTally)
            {
                UpdateMVColorValue();
            }
        }
    }
}
