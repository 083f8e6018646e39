/*
 * Holds the install options page state that XAML binds to: a copy of the shared software option
 * list, the selected slot as a string, the code text shown for entry, and labels and visibility
 * that depend on the system model. The list is never edited in place; UpdateSWOptionReportList
 * swaps in a new collection and raises PropertyChanged, so bindings on SWOptionReportList receive
 * a new object. UpdateSystemModel maps the switcher model to a display name and sets the ME
 * controller visibility.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using LogNut;
using MMS_Master.Properties;
using SoftwareOptItem = Devices.ListSoftwareOpt.SoftwareOptItem;

namespace MMS_Master.Pages.EngSetup.EngInstallOptions
{
    public class Eng_InstallOptions_ViewModel : PageModelBase
    {
        #region Member data
        private string replaceInstallCode = "";
        private ObservableCollection<SoftwareOptItem> swOptionReportList;
        #endregion
        public Eng_InstallOptions_ViewModel() : base()
        {
            try
            {
                // Starts as an empty, non-null collection, so if the shared list is unavailable
                // the page still has a collection to bind to.
                SWOptionReportList = new ObservableCollection<SoftwareOptItem>();
                InitializeSWOptionReportList();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        #region Observable Properties
        public ObservableCollection<SoftwareOptItem> SWOptionReportList
        {
            get { return swOptionReportList; }
            set
            {
                try
                {
                    swOptionReportList = value;
                    // PropertyChanged is raised even when the same collection is assigned again.
                    OnPropertyChanged("SWOptionReportList");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        public string DisplayMEOrVPE
        {
            // Both this property and HideForSlapshot depend on IsSlapshot; neither raises
            // PropertyChanged in this class.
            get { return IsSlapshot ? Resources.NUMBER_OF_FULL_VPES_ALLOWED : Resources.NUMBER_OF_FULL_MES_ALLOWED; }
        }

        public Visibility HideForSlapshot
        {
            get
            {
                return IsSlapshot ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        private string systemType;

        public String SystemType
        {
            get { return systemType; }
            set
            {
                systemType = value;
                OnPropertyChanged("SystemType");
            }
        }

        private string masterOptionGroup;

        public string MasterOptionGroup
        {
            get { return masterOptionGroup; }
            set
            {
                masterOptionGroup = value;
                OnPropertyChanged("MasterOptionGroup");
            }
        }

        public string ReplaceInstallCode
        {
            get { return replaceInstallCode; }
            set
            {
                replaceInstallCode = value;
                OnPropertyChanged("ReplaceInstallCode");
            }
        }

        public bool IsExtrasOn
        {
            get { return MMS_Window_Model.GetInstance().IsExtrasOn; }
        }

        private System.Windows.Visibility _IsSupportMEController = System.Windows.Visibility.Visible;
        public System.Windows.Visibility IsSupportMEController
        {
            get { return _IsSupportMEController; }
            set
            {
                // Equal values return early, so no change notification is raised.
                if (_IsSupportMEController == value) return;
                _IsSupportMEController = value;
                OnPropertyChanged("IsSupportMEController");
            }
        }
        #endregion Observable Properties

        #region private help functions
        private void InitializeSWOptionReportList()
        {
            UpdateSWOptionReportList();
        }

        public void UpdateSWOptionReportList()
        {
            try
            {
                // The as cast yields null when ItemList has any other type, and the current
                // collection is then kept. On success the items are copied into a new collection,
                // so later changes to the shared list appear only after the next update.
                List<SoftwareOptItem> _swOptionReportList = SystemResources.Frame.ListCollection.SoftwareOptions.ItemList as List<SoftwareOptItem>;
                if (_swOptionReportList != null) SWOptionReportList = new ObservableCollection<SoftwareOptItem>(_swOptionReportList); 
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void UpdateSystemModel(SharedEnums.E_SystemModel systemModel)
        {
            // When the frame's SystemModel property is null, SystemType keeps its old value, but
            // the ME controller visibility below is still updated.
            if (SystemResources.Frame.SystemSwitcher_Global.SystemModel.Property != null)
            {
                switch(systemModel)
                {
                    case SharedEnums.E_SystemModel.eKayenneXUSB2:
                    case SharedEnums.E_SystemModel.eKayenneXUSB3:
                        SystemType = MMS_Master.Properties.Resources.KAYENNE;
                        break;
                    case SharedEnums.E_SystemModel.eKarreraXUSB2:
                    case SharedEnums.E_SystemModel.eKarreraXUSB3:
                        SystemType = MMS_Master.Properties.Resources.KARRERA;
                        break;
                    case SharedEnums.E_SystemModel.eVSeries:
                        SystemType = MMS_Master.Properties.Resources.V_SERIES;
                        break;
                    case SharedEnums.E_SystemModel.eKarrera2M1ME:
                        SystemType = MMS_Master.Properties.Resources.GV_KFRAME_X;
                        break;
                    case SharedEnums.E_SystemModel.eKarrera2M1MEPlus:
                        SystemType = MMS_Master.Properties.Resources.GV_KFRAME_X_PLUS;
                        break;
                    // Any model without its own case is displayed as Karrera.
                    default:
                        SystemType = MMS_Master.Properties.Resources.KARRERA;
                        break;
                }
            }

            //	Show ME Controller #1/#2
            IsSupportMEController = SystemResources.Frame.ResourceModel.IsSupportMEController 
				? System.Windows.Visibility.Visible 
				: System.Windows.Visibility.Collapsed;
        }
        #endregion private help functions
    }
}
