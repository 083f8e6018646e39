/*
 * View model for one of the red, green and blue correctors on an aux bus. For gain, lift, gamma,
 * white and black, each instance stores a display string and a number side by side, plus a
 * correction flag and a graph flag. It listens to its parent view model and sets IsChecked when
 * the parent's SelectedRGBCorrector equals its own index. A set of these models with different
 * indexes therefore acts like radio buttons driven from the parent. Every public setter notifies
 * only when the value actually changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using UIShared.ViewModel;


namespace MMS_Master.Pages
{
    public class RGBCorrectionModel : ModelBase
    {
        private readonly SourceOpsAuxBus_ViewModel parent;
        private bool isCorrectionOn;
        private bool isCCGraphActive = false;

        private string gainDisplay;
        /// <summary>
        /// Each number starts at 0.1 and each display string starts null. Nothing here derives one
        /// from the other, so whoever updates a number must also update its display text.
        /// </summary>
        private double gainDouble = 0.1;

        private string liftDisplay;
        private double liftDouble = 0.1;

        private string gammaDisplay;
        private double gammaDouble = 0.1;

        private string whiteDisplay;
        private double whiteDouble = 0.1;

        private string blackDisplay;
        private double blackDouble = 0.1;

        // index into the array of Red,Green,Blue correctors
        private int rgbIndex;

        /// <summary>
        /// Index 0 starts checked before any parent event arrives, so that corrector shows as
        /// selected even before the parent announces SelectedRGBCorrector. Subscribing makes the
        /// parent's event hold a reference to this model.
        /// </summary>
        public RGBCorrectionModel(int index, SourceOpsAuxBus_ViewModel parent)
        {
            Debug.Assert(parent != null, "Invalid RGBCorrectionModel parent");
            RGBIndex = index;
            this.parent = parent;
            this.parent.PropertyChanged += this.OnParentPropertyChanged;
            IsChecked = (index == 0);
        }

        public int RGBIndex
        {
            get => this.rgbIndex;
            private set => this.rgbIndex = value;
        }

        public bool IsCorrectionOn
        {
            get => this.isCorrectionOn;
            set
            {
                if (this.isCorrectionOn != value)
                {
                    this.isCorrectionOn = value;
                    this.OnPropertyChanged("IsCorrectionOn");
                }
            }
        }

        public bool IsCCGraphActive
        {
            get => this.isCCGraphActive;
            set
            {
                if (this.isCCGraphActive != value)
                {
                    this.isCCGraphActive = value;
                    this.OnPropertyChanged("IsCCGraphActive");
                }
            }
        }

        public string GainDisplay
        {
            get => this.gainDisplay;
            set
            {
                // Strings compare by content, so assigning an equal string that was built
                // elsewhere raises no notification.
                if (this.gainDisplay != value)
                {
                    this.gainDisplay = value;
                    this.OnPropertyChanged("GainDisplay");
                }
            }
        }

        public double GainDouble
        {
            get => this.gainDouble;
            set
            {
                // Doubles are compared exactly, so a value that differs only in its last digit
                // still counts as a change and notifies.
                if (this.gainDouble != value)
                {
                    this.gainDouble = value;
                    this.OnPropertyChanged("GainDouble");
                }
            }
        }

        public string LiftDisplay
        {
            get => this.liftDisplay;
            set
            {
                if (this.liftDisplay != value)
                {
                    this.liftDisplay = value;
                    this.OnPropertyChanged("LiftDisplay");
                }
            }
        }

        public double LiftDouble
        {
            get => this.liftDouble;
            set
            {
                if (this.liftDouble != value)
                {
                    this.liftDouble = value;
                    this.OnPropertyChanged("LiftDouble");
                }
            }
        }

        public string GammaDisplay
        {
            get => this.gammaDisplay;
            set
            {
                if (this.gammaDisplay != value)
                {
                    this.gammaDisplay = value;
                    this.OnPropertyChanged("GammaDisplay");
                }
            }
        }

        public double GammaDouble
        {
            get => this.gammaDouble;
            set
            {
                if (this.gammaDouble != value)
                {
                    this.gammaDouble = value;
                    this.OnPropertyChanged("GammaDouble");
                }
            }
        }

        public string WhiteDisplay
        {
            get => this.whiteDisplay;
            set
            {
                if (this.whiteDisplay != value)
                {
                    this.whiteDisplay = value;
                    this.OnPropertyChanged("WhiteDisplay");
                }
            }
        }

        public double WhiteDouble
        {
            get => this.whiteDouble;
            set
            {
                if (this.whiteDouble != value)
                {
                    this.whiteDouble = value;
                    this.OnPropertyChanged("WhiteDouble");
                }
            }
        }

        public string BlackDisplay
        {
            get => this.blackDisplay;
            set
            {
                if (this.blackDisplay != value)
                {
                    this.blackDisplay = value;
                    this.OnPropertyChanged("BlackDisplay");
                }
            }
        }

        public double BlackDouble
        {
            get => this.blackDouble;
            set
            {
                if (this.blackDouble != value)
                {
                    this.blackDouble = value;
                    this.OnPropertyChanged("BlackDouble");
                }
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to SelectedRGBCorrector, matched by exact ordinal name. Instances with
            // distinct indexes compare the same parent value, so at most one of them ends checked.
            if (e.PropertyName.Equals("SelectedRGBCorrector", StringComparison.Ordinal))
            {
                IsChecked = (this.RGBIndex == this.parent.SelectedRGBCorrector);
            }
        }

        private bool isChecked;

        public bool IsChecked
        {
            get => this.isChecked;
            // Private setter: the checked state comes only from the constructor and from the
            // parent's SelectedRGBCorrector, never from the view.
            private set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }
    }
}
