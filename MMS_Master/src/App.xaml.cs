using System;
using System.Windows;
using System.Windows.Media;
using CsLib;
using LogNut;
using MMS_Master.DataProvider;
using MMS_Master.Localization;

namespace MMS_Master
{
    /// <summary>
    /// The menu program. At start it shows the splash screen and opens the main window, which
    /// connects to the frame and the panel (MMS_Window1.InitializeSystem) and closes the splash
    /// once it has rendered.
    /// </summary>
    public partial class App : GvApp
    {
        /// <summary>
        /// The width of the display the menu fills.
        /// </summary>
        public static double DisplayWidth
        {
            get { return SystemParameters.PrimaryScreenWidth; }
        }

        /// <summary>
        /// The height of the display the menu fills; 800 and 768 pick the navigation frame art.
        /// </summary>
        public static double DisplayHeight
        {
            get { return SystemParameters.PrimaryScreenHeight; }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            try
            {
                SplashScreen.SetTitleString(ProductName);
                SplashScreen.SetVersionString(SystemResources.GetMenuVersion());
                SplashScreen.BeginDisplay();

                MMS_Window1 mainWindow = new MMS_Window1();
                MainWindow = mainWindow;
                mainWindow.Show();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                SplashScreen.EndDisplay();
                MessageBox.Show(ex.Message);
                Shutdown(1);
            }
        }

        /// <summary>
        /// The application's brush under the key (the window sets the theme's colours at start);
        /// the colour given when the key holds no brush.
        /// </summary>
        public static SolidColorBrush GetSolidColorBrushResource(string key, string defaultColor)
        {
            SolidColorBrush brush = null;
            if (Current != null)
            {
                brush = Current.TryFindResource(key) as SolidColorBrush;
            }
            if (brush == null)
            {
                brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(defaultColor));
            }
            return brush;
        }

        /// <summary>
        /// Puts the language text under the resource key "lang" of the element, as pages do in
        /// PageBase.InitializeLanguage, so that its XAML binds to it once loaded.
        /// </summary>
        public static void LoadLangResource(FrameworkElement element)
        {
            try
            {
                MMS_XmlDataProvider dataProvider = MMS_XmlDataProvider.The;
                dataProvider.Document = LocalizationMgr.Instance.Document;
                element.Resources["lang"] = dataProvider;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The application's part of closing, after the window has closed the frame and panel:
        /// the splash screen goes away if the window closes before it ever rendered.
        /// </summary>
        public static void PrepareForClose()
        {
            SplashScreen.EndDisplay();
        }
    }
}
