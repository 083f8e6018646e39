using System.Windows;
using MMS_Master.Localization;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Picks the suite and surface of a control surface node, as one number: 2 × suite + surface
    /// (suites 0 to 3, surface 0 for A and 1 for B). Picking one sets SuiteSurfaceType and raises
    /// DialogBoxClicked; the owner closes the box.
    /// </summary>
    public partial class ChooseSuiteOrSurface1 : Window
    {
        private const int SuiteCount = 4;

        public event RoutedEventHandler DialogBoxClicked;

        public ChooseSuiteOrSurface1()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            string[] surfaceNames =
            {
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CustomControl/ChooseSuiteOrSurface1/SurfaceA").InnerText,
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CustomControl/ChooseSuiteOrSurface1/SurfaceB").InnerText
            };
            for (short value = 0; value < 2 * SuiteCount; value++)
            {
                MMS_Button button = new MMS_Button();
                button.Content = "Suite " + (value / 2 + 1) + " " + surfaceNames[value % 2];
                button.Tag = value;
                button.Click += OnChoiceClick;
                choiceButtons.Children.Add(button);
            }
        }

        public short SuiteSurfaceType { get; set; }

        private void OnChoiceClick(object sender, RoutedEventArgs e)
        {
            SuiteSurfaceType = (short)((MMS_Button)sender).Tag;
            DialogBoxClicked?.Invoke(this, e);
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
