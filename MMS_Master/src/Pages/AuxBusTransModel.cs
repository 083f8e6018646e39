/*
 * Models the aux transition controls: the chosen transition mode, a rate shown as text, and a
 * transition lock that only Mix and Wipe allow. AuxBusTransModel owns one AuxControlModel per
 * mode. Each control listens for AuxTransMode changes and checks itself when its own mode is
 * current, and its SetValue pushes that mode back into the model. Setting the mode runs
 * UpdateTransition, which enables the lock for Mix or Wipe and clears it for Cut. Turning the lock
 * off forces Cut.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using MMS_Master.Localization;
using UIShared.ViewModel;
using MMS_Master.Pages.SourceOps;


namespace MMS_Master.Pages
{
    public class AuxBusTransModel : ModelBase
    {
        private readonly SourceOpsAuxBus_ViewModel parent;
        private bool auxBusTransEnabled = false;
        private bool isTransLockOn = false;
        private AuxTrans auxTransMode = AuxTrans.None;
        /// <summary>
        /// Starts as the localized OFF text; the rate is kept as display text, not as a number.
        /// </summary>
        private string auxTransRate = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/OFF").InnerText;
        private bool isTransLockEnabled = false;

        // a cheesy way to encapsulate the enum
        public List<AuxControlModel> AuxControls { get; private set; }

        public AuxBusTransModel(SourceOpsAuxBus_ViewModel parent)
        {
            Debug.Assert(parent != null, "Invalid AuxBusTransModel parent");

            // Controls exist for Cut, Mix and Wipe only. The initial mode None matches none of
            // them, so all three start unchecked until a mode is set.
            AuxControls = new List<AuxControlModel>
                {
                    new AuxControlModel(AuxTrans.Cut, this, parent),
                    new AuxControlModel(AuxTrans.Mix, this, parent),
                    new AuxControlModel(AuxTrans.Wipe, this, parent)
                };
            this.parent = parent;
        }

        public bool AuxBusTransEnabled
        {
            get => this.auxBusTransEnabled;

            set
            {
                if (this.auxBusTransEnabled != value)
                {
                    this.auxBusTransEnabled = value;
                    this.OnPropertyChanged("AuxBusTransEnabled");
                }
            }
        }

        public bool IsTransLockOn
        {
            get => this.isTransLockOn;

            set
            {
                if (this.isTransLockOn != value)
                {
                    this.isTransLockOn = value;
                    // Turning the lock off falls back to Cut. The field is already false at this
                    // point, so when that mode change reruns UpdateTransition, its write to
                    // IsTransLockOn changes nothing and the recursion stops.
                    if (!this.isTransLockOn)
                    {
                        this.AuxTransMode = AuxTrans.Cut;
                    }
                    this.OnPropertyChanged("IsTransLockOn");
                }
            }
        }

        public AuxTrans AuxTransMode
        {
            get => this.auxTransMode;

            set
            {
                if (this.auxTransMode != value)
                {
                    // The field is stored before UpdateTransition so the nested property sets see
                    // the new mode. Any lock notifications therefore fire before the AuxTransMode
                    // notification.
                    this.auxTransMode = value;
                    this.UpdateTransition();
                    this.OnPropertyChanged("AuxTransMode");
                }
            }
        }

        public string AuxTransRate
        {
            get => this.auxTransRate;

            set
            {
                if (this.auxTransRate != value)
                {
                    this.auxTransRate = value;
                    this.OnPropertyChanged("AuxTransRate");
                }
            }
        }

        public bool IsTransLockEnabled
        {
            get => this.isTransLockEnabled;
            set
            {
                if (this.isTransLockEnabled != value)
                {
                    this.isTransLockEnabled = value;
                    this.OnPropertyChanged("IsTransLockEnabled");
                }
            }
        }

        private void UpdateTransition()
        {
            // Example: going from Wipe with the lock on to Cut disables the lock and switches it
            // off. Going from Mix to Wipe leaves the lock state as it was.
            IsTransLockEnabled = this.AuxTransMode == AuxTrans.Mix || this.AuxTransMode == AuxTrans.Wipe;
            IsTransLockOn = this.AuxTransMode != AuxTrans.Cut && this.IsTransLockOn;
        }
    }

    public class AuxControlModel : ModelBase
    {
        private AuxBusTransModel parent;
        private bool isChecked = false;
        private SourceOpsAuxBus_ViewModel gParent;

        public bool IsChecked
        {
            get => this.isChecked;

            set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }

        #region Data Items

        public AuxTrans Type { get; private set; }

        #endregion

        public AuxControlModel(AuxTrans type, AuxBusTransModel parent, SourceOpsAuxBus_ViewModel gParent)
        {
            this.Type = type;
            this.parent = parent;
            this.gParent = gParent;
            this.parent.PropertyChanged += this.OnAuxBusTransPropertyChanged;
        }

        private void OnAuxBusTransPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only AuxTransMode changes matter. When the mode is Cut, Mix or Wipe exactly one
            // control ends checked, and when it is None none does.
            if (e.PropertyName.Equals("AuxTransMode"))
            {
                this.IsChecked = (this.Type == this.parent.AuxTransMode);
            }
        }

        public void SetValue()
        {
            // Goes through the model's setter, so choosing the mode that is already current
            // changes nothing and raises no events.
            this.parent.AuxTransMode = this.Type;
        }
    }
}
