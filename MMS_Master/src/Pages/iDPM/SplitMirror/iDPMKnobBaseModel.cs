/*
 * View model for one knob on the split-mirror knob panel, holding its title, value range, step,
 * visibility and the device property it shows. Each setter raises PropertyChanged through
 * ModelBase so bound controls refresh, and most raise it only when the value actually changes.
 * Parameter models such as iDPMCurveParamModel fill in these fields when a parameter is selected.
 */
using System.Windows;
using Devices;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.SplitMirror
{
    public class iDPMKnobBaseModel : ModelBase
    {
        #region Fields

        private iDPMSplitMirror_ViewModel parent;

        /// <summary>
        /// The device property the knob edits; it is replaced whenever a parameter rebinds the
        /// knobs.
        /// </summary>
        private IProperty prop;

        #endregion Fields

        #region Public Properties

        private string title;

        public string Title
        {
            get { return title; }
            set
            {
                // Comparing before assigning avoids a change notification when the same title is
                // set again.
                if (title != value)
                {
                    title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        private double valueMax;

        public double ValueMax
        {
            get { return valueMax; }
            set
            {
                // The range is stored as given; nothing here checks that ValueMin stays below
                // ValueMax.
                if (valueMax != value)
                {
                    valueMax = value;
                    OnPropertyChanged("ValueMax");
                }
            }
        }

        private double valueMin;

        public double ValueMin
        {
            get { return valueMin; }
            set
            {
                if (valueMin != value)
                {
                    valueMin = value;
                    OnPropertyChanged("ValueMin");
                }
            }
        }

        private double interval;

        public double Interval
        {
            get { return interval; }
            set
            {
                // The step size the knob moves by; the curve parameter sets it to 1.
                if (interval != value)
                {
                    interval = value;
                    OnPropertyChanged("Interval");
                }
            }
        }

        public IProperty Prop
        {
            get { return prop; }
            set
            {
                // Unlike the other setters, this one raises PropertyChanged even when the same
                // property object is assigned again, so a rebind always reaches the view.
                prop = value;
                OnPropertyChanged("Prop");
            }
        }

        /// <summary>
        /// Starts collapsed, so a knob stays hidden until something sets it to Visible.
        /// </summary>
        private Visibility isVisible = Visibility.Collapsed;

        public Visibility IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }
        #endregion Public Properties

        #region Constructor
        /// <summary>
        /// Only stores the parent; no event subscription is made here.
        /// </summary>
        public iDPMKnobBaseModel(iDPMSplitMirror_ViewModel parent)
        {
            this.parent = parent;
            
        } 
        #endregion Constructor
    }
}
