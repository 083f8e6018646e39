/*
 * Holds the shared aux bus transition mode, rate and lock, plus Cut, Mix and Wipe AuxControlModel
 * buttons that show and set that mode. A button's SetValue writes its type into AuxTransMode. The
 * mode setter recomputes whether the lock may be used, then raises a change, and each button
 * handles that change by checking itself when its type matches. Turning the lock off forces the
 * mode to Cut.
 */
using System;
using System.Collections.Generic;
using MMS_Master.Localization;
using MMS_Master.Pages.SourceOps;
using MMS_Master.ViewModels.SourceOps;
using System.ComponentModel;
using UIShared.ViewModel;


namespace MMS_Master.Models.SourceOps
{
    public class AuxBusTransitionModel : ModelBase
    {
        #region Public Properties

        private SourceOpsAuxBusVM parent;

        public List<AuxControlModel> AuxControls { get; private set; }

        private bool _isAuxBusTransEnabled = false;
        private bool isTransLockOn = false;
        private AuxTrans auxTransMode = AuxTrans.None;
        /// <summary>
        /// Starts as the localized OFF text looked up in the localization table.
        /// </summary>
        private string auxTransRate = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/OFF").InnerText;
        private bool isTransLockEnabled = false;
        #endregion

        #region Constructor
        public AuxBusTransitionModel(SourceOpsAuxBusVM parent)
        {
            // Each control subscribes to this model's PropertyChanged in its own constructor, so
            // all three are listening before any mode is set.
            AuxControls = new List<AuxControlModel>() { new AuxControlModel(AuxTrans.Cut, this, parent), new AuxControlModel(AuxTrans.Mix, this, parent), new AuxControlModel(AuxTrans.Wipe, this,parent) };
            this.parent = parent;
        }
        #endregion

        public bool IsAuxBusTransEnabled
        {
            get { return _isAuxBusTransEnabled; }
            set
            {
                if (_isAuxBusTransEnabled == value) return;
                _isAuxBusTransEnabled = value;
                OnPropertyChanged("IsAuxBusTransEnabled");
            }
        }
        public bool IsTransLockOn
        {
            get { return isTransLockOn; }
            // When the lock turns off, the mode is switched to Cut before IsTransLockOn is raised,
            // so listeners see the AuxTransMode change first.
            set
            {
                if (isTransLockOn != value)
                {
                    isTransLockOn = value;
                    if (!isTransLockOn)
                    {
                        AuxTransMode = AuxTrans.Cut;
                    }
                    OnPropertyChanged("IsTransLockOn");
                }
            }
        }

        public AuxTrans AuxTransMode
        {
            get { return auxTransMode; }
            set
            {
                if (auxTransMode != value)
                {
                    auxTransMode = value;
                    // UpdateTransition runs before AuxTransMode is raised, so IsTransLockEnabled
                    // and the lock already fit the new mode when listeners react.
                    UpdateTransition();
                    OnPropertyChanged("AuxTransMode");
                }
            }
        }
        public string AuxTransRate
        {
            get { return auxTransRate; }
            set
            {
                if (auxTransRate != value)
                {
                    auxTransRate = value;
                    OnPropertyChanged("AuxTransRate");
                }
            }
        }
        public bool IsTransLockEnabled
        {
            get { return isTransLockEnabled; }
            set
            {
                if (isTransLockEnabled != value)
                {
                    isTransLockEnabled = value;
                    OnPropertyChanged("IsTransLockEnabled");
                }
            }
        }
        /// <summary>
        /// Enables the lock for Mix or Wipe only. It also clears the lock when the mode is the
        /// default AuxTrans value. For any other mode the lock is disabled, but IsTransLockOn keeps
        /// its value.
        /// </summary>
        private void UpdateTransition()
        {
            // Transition Lock is only valid when Mix or Wipe
            IsTransLockEnabled = (AuxTransMode == AuxTrans.Mix ||
                                  AuxTransMode == AuxTrans.Wipe);
            IsTransLockOn = AuxTransMode != default(AuxTrans) && IsTransLockOn;
        }
    }

    public class AuxControlModel : ModelBase
    {
        AuxBusTransitionModel parent;
        private SourceOpsAuxBusVM gParent;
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
        public AuxTrans Type { get; private set; }

        private bool isChecked = false;

        public AuxControlModel(AuxTrans type, AuxBusTransitionModel parent, SourceOpsAuxBusVM gParent)
        {
            Type = type;
            this.parent = parent;
            this.gParent = gParent;
            this.parent.PropertyChanged += OnAuxBusTransPropertyChanged;
        }

        /// <summary>
        /// Recomputed on every mode change: the control whose Type equals the new mode becomes
        /// checked and the rest unchecked.
        /// </summary>
        void OnAuxBusTransPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("AuxTransMode"))
            {
                IsChecked = Type == parent.AuxTransMode;
            }
        }
        
        /// <summary>
        /// Goes through the AuxTransMode setter, so choosing the mode that is already active
        /// changes nothing and raises no event.
        /// </summary>
        public void SetValue()
        {
            parent.AuxTransMode = Type;
        }
    }
}
