/*
 * Builds four suite buttons in the constructor, each tagged with its suite number. A click copies
 * that tag into SuiteNumber and raises DialogBoxClicked, leaving the owner to close the box.
 * Cancel closes it and leaves SuiteNumber unchanged.
 */
using System.Windows;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Picks the suite (0 to 3) of an aux panel. Picking one sets SuiteNumber and raises
    /// DialogBoxClicked; the owner closes the box.
    /// </summary>
    public partial class ChooseSuiteOrSurface2 : Window
    {
        private const int SuiteCount = 4;

        public event RoutedEventHandler DialogBoxClicked;

        public ChooseSuiteOrSurface2()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            for (short suite = 0; suite < SuiteCount; suite++)
            {
                MMS_Button button = new MMS_Button();
                button.Content = "Suite " + (suite + 1);
                // The tag is a boxed short, which matches the unboxing cast in OnChoiceClick; a
                // boxed int there would throw.
                button.Tag = suite;
                button.Click += OnChoiceClick;
                choiceButtons.Children.Add(button);
            }
        }

        public short SuiteNumber { get; set; }

        private void OnChoiceClick(object sender, RoutedEventArgs e)
        {
            SuiteNumber = (short)((MMS_Button)sender).Tag;
            DialogBoxClicked?.Invoke(this, e);
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
