/*
 * Wraps one observable widget collection, which ModuleList fills per ME group or for misc and
 * empties in ClearStates.
 */
using System.Collections.ObjectModel;

namespace Devices
{
	public class WidgetList
	{
		private ObservableCollection<Widget> widgets = new ObservableCollection<Widget>();
		public ObservableCollection<Widget> Widgets
		{
			get { return widgets; }
		}

		public void Add(Widget widget)
		{
			widgets.Add(widget);
		}

		public void Clear()
		{
			widgets.Clear();
		}
    }
}
