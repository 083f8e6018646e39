using System.Windows;
using System.Windows.Controls;

namespace MMS_Main_Nav_Temp
{
	/// <summary>
	/// Interaction logic for Editor_Form.xaml
	/// </summary>
	public partial class Editor_Form : UserControl
	{
		/// <summary>
		/// Only runs InitializeComponent. This file adds no fields or behaviour.
		/// </summary>
		public Editor_Form()
		{
			this.InitializeComponent();
		}
	}
}
