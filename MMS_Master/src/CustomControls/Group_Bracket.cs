using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace MMS_Tabs
{
    /// <summary>
    /// The bracket drawn over a group of buttons: a line along the top with its ends turned down.
    /// </summary>
    public class Group_Bracket : UserControl
    {
        public Group_Bracket()
        {
            Path bracket = new Path
            {
                Stroke = Brushes.Gray,
                StrokeThickness = 2,
                Stretch = Stretch.Fill,
                Data = Geometry.Parse("M0,10 L0,0 L100,0 L100,10")
            };
            this.MinHeight = 8;
            this.Content = bracket;
        }
    }
}
