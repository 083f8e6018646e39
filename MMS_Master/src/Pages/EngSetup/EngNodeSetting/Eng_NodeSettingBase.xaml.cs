using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages.UserSetups;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
	/// <summary>
	/// Engineering frame, suite and nodes page: the suite names on the node setting view model, and
	/// one tab per node setting sub-view (NodeSettingPage), each created when its tab is first
	/// chosen and released when another tab or page is shown.
	/// </summary>
	public partial class Eng_NodeSettingBase : PageBase
	{
		private EngNodeSetting_ViewModel viewModel;
		private SWR_Keyboard_Input keyboard;
		private PageBase currentPage;
		private Dictionary<NodeSettingPage, IPageContainer> childPages = new Dictionary<NodeSettingPage, IPageContainer>();

		public Eng_NodeSettingBase()
		{
			try
			{
				InitializeComponent();
				viewModel = new EngNodeSetting_ViewModel();
				PageModel = viewModel;
				DataContext = viewModel;
				viewModel.Subscribe();

				childPages[NodeSettingPage.PCUConfiguration] = new PageContainer<Eng_PCUConfig>();
				childPages[NodeSettingPage.ControlSurfaces] = new PageContainer<Eng_ControlSurface>();
				childPages[NodeSettingPage.RemoteAuxIP] = new PageContainer<Eng_AuxIP>();
				childPages[NodeSettingPage.RemoteAuxLogicalMap] = new PageContainer<Eng_AuxLogicalMap>();
				childPages[NodeSettingPage.RemoteAuxButtonMap] = new PageContainer<Eng_AuxButtonMap>();
				childPages[NodeSettingPage.ModIPConfig] = new PageContainer<ModIPConfig>();

				// The same keyboard and limit as the suite names of the control surface page.
				keyboard = new SWR_Keyboard_Input();
				keyboard.InputLimit = 22;
				keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
				keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
				keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Name").InnerText;
				keyboard.Owner = Application.Current.MainWindow;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Shows the sub-view of the chosen tab; the frame, suite and nodes tab has none.
		/// </summary>
		private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				// Selection changes of controls inside the hosted pages bubble up here too.
				if (e.OriginalSource != NodeSettingTabControl || childPages.Count == 0)
					return;
				CleanUpTab();
				TabItem tab = NodeSettingTabControl.SelectedItem as TabItem;
				IPageContainer container;
				if (tab != null && childPages.TryGetValue((NodeSettingPage)tab.Tag, out container))
				{
					PageBase page;
					if (container.GetPage(out page))
					{
						page.Resubscribe();
					}
					else
					{
						tab.Content = page;
					}
					page.Visibility = Visibility.Visible;
					currentPage = page;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void CleanUpTab()
		{
			if (currentPage != null)
			{
				currentPage.CleanUpResources();
				currentPage.Visibility = Visibility.Collapsed;
				currentPage = null;
			}
		}

		private void OnSuiteNameCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			SuiteNameModel model = e.Parameter as SuiteNameModel;
			if (model != null)
			{
				keyboard.Input = model.SuiteName;
				// Leaving the keyboard without Enter counts as a cancel.
				keyboard.Tag = false;
				keyboard.ShowDialog();
				if ((bool)keyboard.Tag)
				{
					model.SetSuiteName(keyboard.Input.ToString());
				}
			}
		}

		private void Keyboard_Enter(object sender, object value)
		{
			keyboard.Tag = true;
			keyboard.Visibility = Visibility.Collapsed;
		}

		private void Keyboard_Cancel(object sender)
		{
			keyboard.Tag = false;
		}

		public override void CleanUpResources()
		{
			try
			{
				viewModel.Unsubscribe();
				if (currentPage != null)
				{
					currentPage.CleanUpResources();
				}
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public override void Resubscribe()
		{
			try
			{
				viewModel.Subscribe();
				if (currentPage != null)
				{
					currentPage.Resubscribe();
				}
				base.Resubscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
