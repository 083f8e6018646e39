using System.Windows.Controls;

namespace MMS_Master.Pages.ME
{
	/// <summary>
	/// The members of a video processor, shown by the M/E and eDPM video processing pages.
	/// </summary>
	public partial class VideoProcessorControl : UserControl
	{
		public VideoProcessorControl()
		{
			InitializeComponent();
		}

		private void OnKnobValueSet(object sender, object Value)
		{
			KnobPropertyHelper.OnKnobValueSet(sender, Value);
		}
	}
}
