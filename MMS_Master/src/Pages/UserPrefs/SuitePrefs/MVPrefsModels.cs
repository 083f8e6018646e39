using System.Windows;
using UIShared.ViewModel;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// One multiviewer input: where it comes from (origin, source alias or aux bus) and the name
    /// shown for it.
    /// </summary>
    public class MuViewerInputModel : ModelBase
    {
        private string muName = string.Empty;

        public int InputID { get; set; }
        public int Origin { get; set; }
        public int SrcAliasID { get; set; }
        public int AuxBusID { get; set; }

        public string MuName
        {
            get { return muName; }
            set { if (muName != value) { muName = value; OnPropertyChanged("MuName"); } }
        }
    }

    /// <summary>
    /// One multiviewer selector button (MV1..MV4): its label, button style and visibility.
    /// </summary>
    public class MuSource : ModelBase
    {
        private string style;
        private Visibility isVisible = Visibility.Visible;

        public string DisplayName { get; set; }

        public string Style
        {
            get { return style; }
            set { if (style != value) { style = value; OnPropertyChanged("Style"); } }
        }

        public Visibility IsVisible
        {
            get { return isVisible; }
            set { if (isVisible != value) { isVisible = value; OnPropertyChanged("IsVisible"); } }
        }
    }
}
