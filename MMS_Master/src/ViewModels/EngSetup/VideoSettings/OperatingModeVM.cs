using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    /// <summary>
    /// View model of the frame operating mode choice: the frame video mode the frame runs and the
    /// link type that decides which modes are offered.
    /// </summary>
    public class OperatingModeVM : PageModelBase
    {
        /// <summary>
        /// How a UHD picture is carried: one link, quad two-sample-interleave or quad square
        /// division.
        /// </summary>
        public enum LinkMode { Single, Quad2SI, QuadSDQS }

        private static readonly object padlock = new object();
        private static OperatingModeVM _instance;

        private eFrameVideoMode selectedFrameMode;
        private LinkMode selectedLinkMode = LinkMode.Single;

        public static OperatingModeVM Instance
        {
            get
            {
                lock (padlock)
                {
                    return _instance ?? (_instance = new OperatingModeVM());
                }
            }
        }

        /// <summary>
        /// One model per frame video mode value from 0 up, so a mode's value is its position.
        /// </summary>
        private OperatingModeVM()
        {
            FrameModes = new List<FrameOperationModel>();
            int last = Enum.GetValues(typeof(eFrameVideoMode)).Cast<int>().Max();
            for (int mode = 0; mode <= last; mode++)
            {
                FrameModes.Add(new FrameOperationModel((eFrameVideoMode)mode, this));
            }
        }

        public List<FrameOperationModel> FrameModes { get; private set; }

        /// <summary>
        /// The frame is a Salsa or a Mocha, as the frame reports its model.
        /// </summary>
        public bool IsSalsaOrMocha
        {
            get { return Devices.Frame.Instance.IsSalsa || Devices.Frame.Instance.IsMocha; }
        }

        /// <summary>
        /// The frame video mode the frame reports.
        /// </summary>
        public eFrameVideoMode SelectedFrameMode
        {
            get { return selectedFrameMode; }
            set
            {
                if (selectedFrameMode == value) return;
                selectedFrameMode = value;
                OnPropertyChanged("SelectedFrameMode");
            }
        }

        public LinkMode SelectedLinkMode
        {
            get { return selectedLinkMode; }
            set
            {
                if (selectedLinkMode == value) return;
                selectedLinkMode = value;
                OnPropertyChanged("SelectedLinkMode");
            }
        }

        public override void Subscribe()
        {
            INotifyPropertyChanged frameMode = SystemResources.Frame.SystemConfig.FrameVideoMode as INotifyPropertyChanged;
            if (frameMode != null) frameMode.PropertyChanged += OnFrameVideoModeChanged;
            OnFrameVideoModeChanged(null, null);
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            INotifyPropertyChanged frameMode = SystemResources.Frame.SystemConfig.FrameVideoMode as INotifyPropertyChanged;
            if (frameMode != null) frameMode.PropertyChanged -= OnFrameVideoModeChanged;
            base.Unsubscribe();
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

        private void OnFrameVideoModeChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                object mode = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
                if (mode != null)
                    SelectedFrameMode = (eFrameVideoMode)Enum.ToObject(typeof(eFrameVideoMode), mode);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
