using System.Windows.Controls;

namespace MMS_Master.Pages.ME
{
	/// <summary>
	/// The red, green and blue functions of a colour corrector, shown by the M/E and eDPM RGB
	/// correction pages.
	/// </summary>
	public partial class ColorCorrectorControl : UserControl
	{
		public ColorCorrectorControl()
		{
			InitializeComponent();
		}

		private void OnKnobValueSet(object sender, object Value)
		{
			KnobPropertyHelper.OnKnobValueSet(sender, Value);
		}
	}
}
