using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using CsLib;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    /// <summary>
    /// View model of the video settings sync panel: the sync choices, the frame status, the video
    /// input chooser and the PTP master lock states shown beside them.
    /// </summary>
    public class VideoSettingsVM : PageModelBase
    {
        /// <summary>
        /// Whether the menu is connected to the frame; the frame status reads it directly.
        /// </summary>
        internal bool _isConnected = MMS_Window_Model.GetInstance().IsConnected;

        private Visibility _bncPanelVisibility = Visibility.Collapsed;
        private ICommand _FeatureModelCmd;

        public VideoSettingsVM()
        {
            SyncPanel = new SyncPanel(this);
        }

        public SyncPanel SyncPanel { get; private set; }

        /// <summary>
        /// Lock state of the primary PTP master, as the PTP page last read it.
        /// </summary>
        public PTPMasterModel.SFPStateText PTPMasterPrimStatus
        {
            get { return PTPVM.Instance.PTPMasterList[0].StatusText; }
        }

        public PTPMasterModel.SFPStateText PTPMasterSecStatus
        {
            get { return PTPVM.Instance.PTPMasterList[1].StatusText; }
        }

        /// <summary>
        /// Visibility of the BNC inputs to choose the video input from.
        /// </summary>
        public Visibility BNCPanelVisibility
        {
            get { return _bncPanelVisibility; }
            set
            {
                if (_bncPanelVisibility != value)
                {
                    _bncPanelVisibility = value;
                    OnPropertyChanged("BNCPanelVisibility");
                }
            }
        }

        /// <summary>
        /// Applies the choice of the FeatureBaseModel passed in; anything else is ignored.
        /// </summary>
        public ICommand FeatureModelCmd
        {
            get
            {
                if (_FeatureModelCmd == null)
                    _FeatureModelCmd = new RelayCommand(ExecuteFeatureModelCmd);
                return _FeatureModelCmd;
            }
        }

        /// <summary>
        /// The frame's sync reference, reference input, sync mode and reference readings that the
        /// sync panel's models read.
        /// </summary>
        private IEnumerable<INotifyPropertyChanged> SyncProperties
        {
            get
            {
                yield return SystemResources.Frame.SystemConfig.ReferenceInput as INotifyPropertyChanged;
                yield return SystemResources.Frame.SystemConfig.ReferenceInputNumber as INotifyPropertyChanged;
                yield return SystemResources.Frame.SystemConfig.SyncVideoMode as INotifyPropertyChanged;
                yield return SystemResources.Frame.SystemConfig.SyncMatchedToVideo as INotifyPropertyChanged;
                yield return SystemResources.Frame.SystemSwitcher.IsRefSignalPresent as INotifyPropertyChanged;
                yield return SystemResources.Frame.SystemSwitcher.IsRefSignalLocked as INotifyPropertyChanged;
            }
        }

        public override void Subscribe()
        {
            _isConnected = MMS_Window_Model.GetInstance().IsConnected;
            MMS_Window_Model.GetInstance().ConnectionChanged += FrameConnectionChanged;
            foreach (INotifyPropertyChanged property in SyncProperties)
                property.PropertyChanged += OnSyncPropertyChanged;
            Update();
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            MMS_Window_Model.GetInstance().ConnectionChanged -= FrameConnectionChanged;
            foreach (INotifyPropertyChanged property in SyncProperties)
                property.PropertyChanged -= OnSyncPropertyChanged;
            base.Unsubscribe();
        }

        /// <summary>
        /// Refreshes the sync choices (each also refreshes the sync rate), the video input and the
        /// frame status from the frame's values.
        /// </summary>
        public override void Update()
        {
            try
            {
                foreach (SynRecModel sync in SyncPanel.SyncList)
                    sync.UpdateValue();
                SyncPanel.SyncRateField.Update();
                SyncPanel.VideoInput.UpdateValue();
                SyncPanel.FrameStatus.Update();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Returns true only when the operator accepts the OK/Cancel caution dialog.
        /// </summary>
        public bool DisplayWarningMessage(string message)
        {
            string caution = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText;
            Dialog_Box dlgBox = new Dialog_Box(caution, message, MessageBoxButton.OKCancel);
            dlgBox.Owner = Application.Current.MainWindow;
            dlgBox.Topmost = true;
            dlgBox.MMS_Icon = DialogBoxIcon.Caution;
            dlgBox.ShowDialog();

            return dlgBox.IsAccepted;
        }

        private void ExecuteFeatureModelCmd(object obj)
        {
            FeatureBaseModel model = obj as FeatureBaseModel;
            if (model == null)
                return;

            model.SetValue();
        }

        private void OnSyncPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Dispatcher.BeginInvoke((Action)Update);
        }

        private void FrameConnectionChanged(object sender, bool isConnected)
        {
            _isConnected = isConnected;
            SyncPanel.FrameStatus.Update();
        }
    }
}
