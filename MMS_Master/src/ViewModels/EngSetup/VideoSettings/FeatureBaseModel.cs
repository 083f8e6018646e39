/*
 * Base class for the selectable features of the video settings screen, giving them
 * change-notifying IsChecked and IsEnabled flags. Subclasses set qz to the owning view model and
 * implement SetValue to apply their selection.
 */
using System.Windows;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    public abstract class FeatureBaseModel : UIShared.ViewModel.ModelBase
    {
        /// <summary>
        /// Owning view model, assigned by each subclass constructor.
        /// </summary>
        protected VideoSettingsVM qz;
        private bool isChecked;
        private bool isEnabled;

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

        /// <summary>
        /// Returns true unless a subclass overrides it.
        /// </summary>
        public virtual bool DisplayWarningMessage()
        {
            return true;
        }

        public abstract void SetValue();
    }
}
