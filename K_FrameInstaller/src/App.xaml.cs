/*
 * Configures LogNut logging as soon as the application object is constructed, before any window
 * opens. It picks an output folder by operating system, then sets the file name and the size-based
 * rolling limits from the application settings.
 */
using K_FrameInstaller.Properties;
using LogNut;
using System;
using System.Windows;

namespace K_FrameInstaller
{
    public partial class App : Application
    {
        public App()
        {
            InitializeLogger();
        }

        // Initializes the logger.
        private void InitializeLogger()
        {
            LogManager.IsInDesignMode = false;
            
            // Windows 7 gets its own log folder, and every other Windows version uses the default
            // path.
            if (DepAudit.SoftwareDetectorHelper.IsWin7())
            {
                LogManager.DefaultFileOutputFolder = K_FrameInstaller.Properties.AppSettings.LOG_PATH_WIN7;
            }
            else
            {
                LogManager.DefaultFileOutputFolder = K_FrameInstaller.Properties.AppSettings.LOG_PATH_DEFAULT;
            }
            Console.WriteLine(String.Format(" Logging to {0}", LogManager.DefaultFileOutputFolder));
            LogManager.DefaultFileOutputFilename = K_FrameInstaller.Properties.AppSettings.LOG_FILENAME;
            // Files roll by size, and the next two settings bound the file size and the number of
            // backups kept.
            LogManager.FileRollingMode = RollingMode.SizeBackup;
            LogManager.MaximumFileSize = K_FrameInstaller.Properties.Settings.Default.MAX_LOG_FILE_SIZE;
            LogManager.MaxSizeRollBackups = K_FrameInstaller.Properties.Settings.Default.MAX_NUM_LOG_FILES;
        }
    }
}
