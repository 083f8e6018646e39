/*
 * Represents one RGB colour corrector entry: a checked flag tied to the parent's selected
 * corrector, an on flag, a graph-active flag, and five adjustments (gain, lift, gamma, white,
 * black). Each adjustment is held as a display string and a double. The constructor subscribes to
 * the parent's PropertyChanged, and each SelectedRGBCorrector change re-derives IsChecked by
 * comparing RGBIndex with the parent's selection. The other properties are change-notifying
 * holders set from outside.
 */
using System.ComponentModel;
using MMS_Master.ViewModels.SourceOps;
using UIShared.ViewModel;

namespace MMS_Master.Models.SourceOps
{
    public class RGBModel : ModelBase
    {
        #region Private Members
        SourceOpsAuxBusVM parent;
        private bool isCorrectionOn;
        private bool isCCGraphActive = false; // Set the default to Inactive until bus selected is proved otherwise
        private string gainDisplay;
        private string liftDisplay;
        private string gammaDisplay;
        private string whiteDisplay;
        private string blackDisplay;
        /// <summary>
        /// All five adjustment doubles start at 0.1 and their display strings start null. Neither
        /// form is derived from the other here, so callers must update both.
        /// </summary>
        private double gainDouble = 0.1;
        private double liftDouble = 0.1;
        private double gammaDouble = 0.1;
        private double whiteDouble = 0.1;
        private double blackDouble = 0.1;
        private bool isChecked;
        #endregion//Private Members

        #region Constructor
        /// <summary>
        /// The model with index 0 starts checked regardless of the parent's current selection,
        /// until the next SelectedRGBCorrector change.
        /// </summary>
        public RGBModel(int index, SourceOpsAuxBusVM parent)
        {
            RGBIndex = index;
            this.parent = parent;
            // Through this subscription the parent holds a reference to this model.
            parent.PropertyChanged += OnParentPropertyChanged;
            IsChecked = index == 0;
        }
        #endregion//Constructor

        #region Public Properties

        /// <summary>
        /// Fixed at construction and compared with the parent's SelectedRGBCorrector to decide
        /// IsChecked.
        /// </summary>
        public int RGBIndex { get; private set; }

        /// <summary>
        /// A plain flag that is stored and raised on change; this class neither reads it nor links
        /// it to the adjustment values.
        /// </summary>
        public bool IsCorrectionOn
        {
            get { return isCorrectionOn; }
            set
            {
                if (isCorrectionOn != value)
                {
                    isCorrectionOn = value;
                    OnPropertyChanged("IsCorrectionOn");
                }
            }
        }

        public bool IsCCGraphActive
        {
            get { return isCCGraphActive; }
            set
            {
                if (isCCGraphActive != value)
                {
                    isCCGraphActive = value;
                    OnPropertyChanged("IsCCGraphActive");
                }
            }
        }

        /// <summary>
        /// Display text and GainDouble are separate properties; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string GainDisplay
        {
            get { return gainDisplay; }
            set
            {
                if (gainDisplay != value)
                {
                    gainDisplay = value;
                    OnPropertyChanged("GainDisplay");
                }
            }
        }

        public double GainDouble
        {
            get
            {
                return gainDouble;
            }
            set
            {
                // Doubles are compared with !=, so an equal value raises no event, while NaN never
                // equals itself and raises a change on every assignment.
                if (gainDouble != value)
                {
                    gainDouble = value;
                    OnPropertyChanged("GainDouble");
                }
            }
        }

        public string LiftDisplay
        {
            get { return liftDisplay; }
            set
            {
                if (liftDisplay != value)
                {
                    liftDisplay = value;
                    OnPropertyChanged("LiftDisplay");
                }
            }
        }

        public double LiftDouble
        {
            get
            {
                return liftDouble;
            }
            set
            {
                if (liftDouble != value)
                {
                    liftDouble = value;
                    OnPropertyChanged("LiftDouble");
                }
            }
        }

        public string GammaDisplay
        {
            get { return gammaDisplay; }
            set
            {
                if (gammaDisplay != value)
                {
                    gammaDisplay = value;
                    OnPropertyChanged("GammaDisplay");
                }
            }
        }

        public double GammaDouble
        {
            get
            {
                return gammaDouble;
            }
            set
            {
                if (gammaDouble != value)
                {
                    gammaDouble = value;
                    OnPropertyChanged("GammaDouble");
                }
            }
        }

        public string WhiteDisplay
        {
            get { return whiteDisplay; }
            set
            {
                if (whiteDisplay != value)
                {
                    whiteDisplay = value;
                    OnPropertyChanged("WhiteDisplay");
                }
            }
        }

        public double WhiteDouble
        {
            get
            {
                return whiteDouble;
            }
            set
            {
                if (whiteDouble != value)
                {
                    whiteDouble = value;
                    OnPropertyChanged("WhiteDouble");
                }
            }
        }

        public string BlackDisplay
        {
            get { return blackDisplay; }
            set
            {
                if (blackDisplay != value)
                {
                    blackDisplay = value;
                    OnPropertyChanged("BlackDisplay");
                }
            }
        }

        /// <summary>
        /// Black is the last of the five adjustments, and like the others its double starts at 0.1.
        /// </summary>
        public double BlackDouble
        {
            get
            {
                return blackDouble;
            }
            set
            {
                if (blackDouble != value)
                {
                    blackDouble = value;
                    OnPropertyChanged("BlackDouble");
                }
            }
        }

        #endregion//Public Properties

        #region Private Methods

       
        /// <summary>
        /// Reacts only to SelectedRGBCorrector, matched by ordinal name; other parent property
        /// changes are ignored.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedRGBCorrector", System.StringComparison.Ordinal))
            {
                // For example, with SelectedRGBCorrector 2, the model with RGBIndex 2 becomes
                // checked and every other model's IsChecked turns false.
                IsChecked = (RGBIndex == parent.SelectedRGBCorrector);
            }
        }

        #endregion//Private Methods

        public bool IsChecked
        {
            get { return isChecked; }
            // The setter is private, so outside code can change the check only by changing the
            // parent's SelectedRGBCorrector.
            private set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
    }
}
