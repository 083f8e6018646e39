using System.Windows;
using System.Windows.Controls;

namespace KSP.Views
{
	/// <summary>
	/// Interaction logic for SplashScreen.xaml
	/// </summary>
	public partial class SplashScreen : Window
	{
		#region constructor and destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SplashScreen"/> class.
		/// </summary>
		public SplashScreen()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Updates the status.
		/// </summary>
		/// <param name="status">The status.</param>
		public void UpdateStatus(string status)
		{
			// The status text is set directly on the label, so this must be called on the window's
			// UI thread, as WPF requires.
			this.lblStatus.Content = status;
		}
		#endregion constructor and destructors
	}
}
