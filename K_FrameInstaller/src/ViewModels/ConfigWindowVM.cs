using CsLib;
using K_FrameInstaller.WindowConfig;
using System.Windows.Input;

namespace K_FrameInstaller.ViewModels
{
    /// <summary>
    /// View model of the config window: it changes the main window's options through
    /// IWindowConfig, and steps the display font size within its bounds.
    /// </summary>
    public class ConfigWindowVM : BaseViewModel
    {
        private const int MIN_FONT_SIZE = 10;
        private const int MAX_FONT_SIZE = 24;

        private static ConfigWindowVM _instance;

        private ConfigWindowVM(IWindowConfig windowConfig)
        {
            WindowConfig = windowConfig;
            IncFontSizeCmd = new RelayCommand(o => WindowConfig.DisplayFontSize++, o => WindowConfig.DisplayFontSize < MAX_FONT_SIZE);
            DecFontSizeCmd = new RelayCommand(o => WindowConfig.DisplayFontSize--, o => WindowConfig.DisplayFontSize > MIN_FONT_SIZE);
        }

        /// <summary>
        /// Creates the view model on the first call, for the main window's view model, and returns
        /// the same object afterwards.
        /// </summary>
        public static ConfigWindowVM Instance()
        {
            if (_instance == null)
            {
                _instance = new ConfigWindowVM(MainWindowVM.Instance());
            }
            return _instance;
        }

        public IWindowConfig WindowConfig { get; private set; }

        public ICommand IncFontSizeCmd { get; private set; }
        public ICommand DecFontSizeCmd { get; private set; }
    }
}
