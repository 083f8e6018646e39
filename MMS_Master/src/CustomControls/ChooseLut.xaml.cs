using System.Collections.Generic;
using System.Windows;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Offers one button per LUT name. Picking one sets SelectedLutName and LutSelectionIndex (its
    /// 0-based position) and closes the box; Cancel leaves SelectedLutName null.
    /// </summary>
    public partial class ChooseLut : Window
    {
        public ChooseLut(List<string> lutNames)
        {
            InitializeComponent();
            LutSelectionIndex = -1;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            for (int i = 0; i < lutNames.Count; i++)
            {
                MMS_Button button = new MMS_Button();
                button.Content = lutNames[i];
                button.Tag = i;
                button.Click += OnLutClick;
                lutButtons.Children.Add(button);
            }
        }

        public string SelectedLutName { get; private set; }

        public int LutSelectionIndex { get; private set; }

        private void OnLutClick(object sender, RoutedEventArgs e)
        {
            MMS_Button button = (MMS_Button)sender;
            LutSelectionIndex = (int)button.Tag;
            SelectedLutName = button.Content as string;
            Close();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
