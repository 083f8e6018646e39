/*
 * Runs the soft panel as a single-instance WPF application that also starts and manages a separate
 * menu process. Startup takes a named mutex, reads app.config settings with registry or fixed
 * fallbacks, shows a splash screen, builds the main window and starts the menu, then starts a
 * dispatcher timer that passes one frame event per tick to the main window. While this app is
 * active the menu window is kept on top. On exit the app saves delegation state, detaches the
 * window, closes the frame and closes the menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Configuration;

using Devices.ksp;
using CplClient;
using CsLib;
using KSP.Utility;
using KSP.Views;
using System.Threading;
using LogNut;
using System.Diagnostics.CodeAnalysis;

namespace KSP
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	/// 
	[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", MessageId = "System.Collections.Generic.List`1<CsLib.Version>.#")]
	[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", MessageId = "System.Collections.Generic.List`1<Devices.Modules.CPLCommunicationsModule>.#")]
	[SuppressMessage("Microsoft.Design", "CA1041:ProvideObsoleteAttributeMessage")]
	public partial class App : Application
	{
		#region private data members

		private KSPMainWindow mainWindow = null;
		private MenuManager menuManager = null;
		private DispatcherTimer updateTimer = null;
		private Configuration config = null;

		private string host;
		/// <summary>
		/// Dispatcher timer interval in milliseconds, read by ReadConfig and 100 when the setting
		/// is absent or unreadable.
		/// </summary>
		private int updateFrequency;
		private bool killMenuOnExit;
		private string menuProcessName;
		private string menuPath;
		private int iMenuCheckCounter = 0;

		private string builtBy;
		private string gitHash;
		private string gitBranch;
		private string buildNumber;
		/// <summary>
		/// Held in a static field so the named mutex handle stays open, and the name stays taken,
		/// for the life of the process.
		/// </summary>
		private static Mutex mutex = null;

		#endregion private data members

		#region private events

		/// <summary>
		/// Fires when this app gains focus, so the menu window is raised above other windows again.
		/// </summary>
		private void App_Activated(object sender, EventArgs e)
		{
			// Re-Assert Menu Dominance
			if (this.menuManager != null)
			{
				this.menuManager.SetMenuTopMost(true);
			}
		}

		/// <summary>
		/// Fires when focus goes to another application, so the menu no longer covers that
		/// application's windows.
		/// </summary>
		private void App_Deactivated(object sender, EventArgs e)
		{
			if (this.menuManager != null)
			{
                // Hide Menu
				this.menuManager.SetMenuTopMost(false);
			}
		}

		private void App_Startup(object sender, StartupEventArgs e)
		{
			Guid appGuid = this.GetApplicationGuid();

			// An entry assembly without a GuidAttribute gives Guid.Empty, and then no
			// single-instance check is made at all.
			if (appGuid != Guid.Empty)
			{
				bool createdNew;
				// The Local\ prefix scopes the name to the current session, so two logged-on users
				// can each run one instance; createdNew is false when another process already
				// holds this name.
				mutex = new Mutex(false, @"Local\" + appGuid.ToString(), out createdNew);

				if (createdNew == false)
				{
					ShowTopMostMessage("An instance of the K-Frame Soft Panel is already running on this computer.");
					this.Shutdown();
					return;
				}
			}

			// Created before ReadConfig and CreateMainWindows because CreateMainWindows starts the
			// menu through it and only does so when it is non-null.
			this.menuManager = new MenuManager();

			// Must run before the timer is built, since the interval comes from updateFrequency,
			// and before CreateMainWindows, which needs menuPath and menuProcessName.
			ReadConfig();

			KSP.Views.SplashScreen info = new KSP.Views.SplashScreen();
			info.ShowInTaskbar = false;
			info.Show();

			try
			{
				info.UpdateStatus("Starting menu...");
				CreateMainWindows();
				// Attached only after the main window exists, so App_Exit can rely on mainWindow;
				// if CreateMainWindows throws, this handler is never attached.
				this.Exit += new ExitEventHandler(App_Exit);

				this.updateTimer = new DispatcherTimer();
				// At the default of 100 ms there are ten ticks per second; each tick handles one
				// event, so a backlog of five events takes about half a second to drain.
				this.updateTimer.Interval = TimeSpan.FromMilliseconds(this.updateFrequency);
				this.updateTimer.Tick += new EventHandler(updateTimer_Tick);
				this.updateTimer.Start();

				info.Close();
			}
			catch (Exception exc)
			{
				info.Close();
				LogNut.LogManager.LogException(exc);
				ShowTopMostMessage("Error stating application: '" + exc.GetBaseException().Message + "'. Application cannot initialize.");
				this.Shutdown();
			}
		}

		private void App_Exit(object sender, ExitEventArgs e)
		{
			//save the last delegate settings
			this.mainWindow.SaveLastDelegation(string.Empty, string.Empty);

			//close/cleanup
			this.mainWindow.UnsubscribeToSoftwareOptionsList();
			this.mainWindow.UnSubscribeToSystemPropChanged();
			this.mainWindow.ShutdownKeyboardInput();

			// Runs after the window has dropped its subscriptions and keyboard input, so the
			// window stops listening before the frame connection is closed.
			Frame.Close();

			//close the menu application
			if ( this.menuManager != null )
			{
				// The configured killMenuOnExit flag, true by default, is passed through to
				// control how the menu process is closed.
				this.menuManager.CloseMenu(this.killMenuOnExit);
			}
		}
		
		#endregion private events

		#region public properties

		/// <summary>
		/// Gets the menu manager.
		/// </summary>
		/// <value>The menu manager.</value>
		public MenuManager MenuManager
		{
			get
			{
				return this.menuManager;
			}
		}

		public string Host { get { return host; } }

		/// <summary>
		/// Gets the main delegation window.
		/// </summary>
		/// <value>The main delegation window.</value>
		public KSPMainWindow MultiWindow
		{
			get
			{
				return this.mainWindow;
			}
		}

		public Devices.Frame Frame
		{
			get
			{
				// Every access returns the shared frame singleton rather than a copy held by this
				// class.
				return Devices.Frame.Instance;
			}
		}

		#endregion public properties

		#region public methods

		/// <summary>
		/// Shuts down the application.
		/// </summary>
		public void CloseApplication()
		{
			if ( this.updateTimer != null )
			{
				this.updateTimer.Stop();
			}

			Shutdown();
		}

		#endregion public methods

		#region private methods

		/// <summary>
		/// Gives the message box a zero-size, borderless, topmost owner so it appears above other
		/// windows even when no main window exists yet. MessageBox.Show blocks until dismissed, and
		/// the owner is closed afterwards.
		/// </summary>
		public void ShowTopMostMessage(string message)
		{
			Window w = new Window();
			w.Topmost = true;
			w.Width = 0;
			w.Height = 0;
			w.WindowStyle = WindowStyle.None;
			w.Show();

			MessageBox.Show(w, message, "IxmeZo K-Frame KSP", MessageBoxButton.OK, MessageBoxImage.Hand);
			w.Topmost = false;
			w.Close();
		}

		private void updateTimer_Tick(object sender, EventArgs e)
		{
			this.iMenuCheckCounter++;

			// Takes at most one queued event per tick, and EMPTY means nothing is pending. Events
			// are dropped rather than delivered while mainWindow is null.
			CPLStateEventType eventType = Frame.KSPCplManager.GetNextEvent();
			if (eventType != CPLStateEventType.EMPTY  &&  this.mainWindow != null)
			{
				this.mainWindow.HandleEvent(eventType);
			}
		}

		#region private methods

		private void ReadConfig()
		{
			try
			{
				this.config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

				// A missing or empty host setting falls back to the frame address stored in the
				// registry.
				if (this.config.AppSettings.Settings.AllKeys.Contains("host") && this.config.AppSettings.Settings["host"].Value != string.Empty)
				{
					host = this.config.AppSettings.Settings["host"].Value;
				}
				else
				{
					host = GvRegistry.FrameIPAddress;
				}

				if (this.config.AppSettings.Settings.AllKeys.Contains("updateFrequency"))
				{
					// This key has no empty-value check, so an empty or non-numeric value makes
					// int.Parse throw and sends control to the catch block.
					this.updateFrequency = int.Parse(this.config.AppSettings.Settings["updateFrequency"].Value);
				}
				else
				{
					// default to 100 milliseconds.
					this.updateFrequency = 100;
				}

				if ( this.config.AppSettings.Settings.AllKeys.Contains("menuPath") &&  this.config.AppSettings.Settings["menuPath"].Value != string.Empty )
				{
					this.menuPath = this.config.AppSettings.Settings["menuPath"].Value;
				}
				else
				{
					this.menuPath = CsLib.GvRegistry.GvMenuPath;
				}

				if ( this.config.AppSettings.Settings.AllKeys.Contains("menuProcessName") )
				{
					// A key present with an empty value is kept as empty, which later makes
					// CreateMainWindows report that the menu cannot be found and close the
					// application.
					this.menuProcessName = this.config.AppSettings.Settings["menuProcessName"].Value;
				}
				else
				{
					this.menuProcessName = "K-Frame_Menu";
				}

				if ( this.config.AppSettings.Settings.AllKeys.Contains("killMenuOnExit") )
				{
					// Must be "True" or "False" (case-insensitive) or bool.Parse throws into the
					// catch block.
					this.killMenuOnExit = bool.Parse(this.config.AppSettings.Settings["killMenuOnExit"].Value);
				}
				else
				{
					this.killMenuOnExit = true;
				}

				// get the build variables for printing purposes
				if (this.config.AppSettings.Settings.AllKeys.Contains("BuiltBy") && this.config.AppSettings.Settings["BuiltBy"].Value != string.Empty)
				{
					this.builtBy = this.config.AppSettings.Settings["BuiltBy"].Value;
				}

				if (this.config.AppSettings.Settings.AllKeys.Contains("GitHash") && this.config.AppSettings.Settings["GitHash"].Value != string.Empty)
				{
					this.gitHash = this.config.AppSettings.Settings["GitHash"].Value;
				}

				if (this.config.AppSettings.Settings.AllKeys.Contains("GitBranch") && this.config.AppSettings.Settings["GitBranch"].Value != string.Empty)
				{
					this.gitBranch = this.config.AppSettings.Settings["GitBranch"].Value;
				}

				if (this.config.AppSettings.Settings.AllKeys.Contains("BuildNumber") && this.config.AppSettings.Settings["BuildNumber"].Value != string.Empty)
				{
					this.buildNumber = this.config.AppSettings.Settings["BuildNumber"].Value;
				}

				Console.WriteLine(string.Format("Version: '{0}'", SystemResources.GetKSPVersion()));
				Console.WriteLine(string.Format("Username: '{0}'", this.builtBy));

				Console.WriteLine(string.Format("git hash: '{0}'", this.gitHash));
				Console.WriteLine(string.Format("git branch: '{0}'", this.gitBranch));
				Console.WriteLine(string.Format("build number: '{0}'", this.buildNumber));

				// These two registry values are set only when every setting above was read without
				// an exception.
				GvRegistry.IsSuppressingSplashScreen = true;
				GvRegistry.KSPAppName = Process.GetCurrentProcess().ProcessName;
			}
			catch (Exception exc)
			{
				// Any exception replaces all five runtime settings with fixed defaults, including
				// values already read successfully. Build fields already read keep their values,
				// and the rest stay null.
				LogNut.LogManager.LogError("Error loading configurations properties from the application configuration file: " + exc.GetBaseException().Message);
				host = "127.0.0.1";
				updateFrequency = 100;
				killMenuOnExit = true;
                menuPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\IxmeZo\\K-Frame Menu\\";
				menuProcessName = "K-Frame_Menu";
			}
		}

		private Guid GetApplicationGuid()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			// Only the first GuidAttribute found is used. Passing true for inherit has no effect
			// for assemblies, so this reads the attribute declared on the entry assembly.
			object[] attributes = entry.GetCustomAttributes(typeof(GuidAttribute), true);

			if (attributes.Length > 0)
			{
				GuidAttribute guidAttribute = (GuidAttribute)attributes[0];
				return new Guid(guidAttribute.Value);
			}

			return Guid.Empty;
		}

		private void CreateMainWindows()
		{
			this.mainWindow = new KSPMainWindow();
			this.mainWindow.Left = 0;
			this.mainWindow.Top = 0;
			// The window is placed at the screen origin with a fixed size of 1920 by 1080.
			this.mainWindow.Width = 1920;
			this.mainWindow.Height = 1080;

			// Both values come from ReadConfig. An empty string for either one stops the menu from
			// being started.
			if (this.menuProcessName != string.Empty  && this.menuPath != string.Empty)
			{
				if (this.menuManager != null)
				{
					this.menuManager.StartMenu(this.menuPath, this.menuProcessName);

					// change the title to KSP Version
					this.mainWindow.Title = "IxmeZo KSP " + SystemResources.GetKSPVersion();
				}
			}
			else
			{
				this.ShowTopMostMessage("Could not determine the location of the K-Frame Menu Installation. Please make sure this product is installed.");
				CloseApplication();
			}

			this.mainWindow.Show();
		}

		#endregion private methods
		#endregion private methods
	}
}
