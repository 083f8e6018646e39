/*
 * Holds the name and visibility of one path control tab header. The view model creates two of them
 * and swaps which one is visible in UpdateAdjustPath. It also renames the second tab after the
 * current light in UpdateLightPathControl. Both setters raise change notification only when the
 * value actually changes.
 */
using System.Windows;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Lighting
{
    public class iDPMLightTabModel : ModelBase
    {
        private string name = null;
        private Visibility isVisible;
        private iDPMLighting_ViewModel parent = null;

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

        public iDPMLightTabModel(string name, iDPMLighting_ViewModel parent)
        {
            this.parent = parent;
            Name = name;
        }
    }
}
