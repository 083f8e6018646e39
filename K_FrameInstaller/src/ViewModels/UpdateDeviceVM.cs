/*
 * Runs the update dialog for one or more devices by wrapping an Updater and exposing its progress
 * to the view. OnLoad creates the Updater and enumerates jobs, and when enumeration finishes
 * UpdateReadyCallback tries to start PerformUpdate on a background thread. The Updater reports
 * back through UpdateProgress, which sets Status and queues result text. Reading StatusText moves
 * that queued text into ResultTextList. Closing is refused while an update is in progress;
 * otherwise it runs the completion callback.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using CsLib;
using CsNetworkDeviceAgent;
using K_FrameInstaller.Models;
using K_FrameInstaller.Properties;
using K_FrameUpdate;

namespace K_FrameInstaller.ViewModels
{
    internal class UpdateDeviceVM : BaseViewModel
    {
        /// <summary>
        /// Invoked after every queue flush, which happens on each read of StatusText, so it fires
        /// often and also when no new text arrived.
        /// </summary>
        private Action _updateResultsCallback;
        private Action _updateCompleteCallback;
        private bool _confirmationResult;
        private UpdateStatus _status;
        /// <summary>
        /// Each device's properties paired with its update procedure, in the caller's order; the
        /// Updater is built from this list.
        /// </summary>
        private List<Tuple<DeviceProperties, DeviceUpdateProcedure>> _targetDevices;
        private string _statusText;
        private double _percentComplete;

        public bool ConfirmationResult
        {
            get { return _confirmationResult; }
            set
            {
                if (_confirmationResult != value)
                {
                    _confirmationResult = value;
                    Notify("ConfirmationResult");
                }
            }
        }
        public UpdateStatus Status
        {
            get { return _status; }
            private set
            {
                if (!(_status.Equals(value)))
                {
                    _status = value;

                    // StatusText is copied from the new status, then every property derived from
                    // State is re-announced; the StatusText notification makes bindings re-read
                    // the getter that flushes queued results.
                    StatusText = Status.Text;

                    Notify("Status");
                    Notify("UpdateWindowVisibility");
                    Notify("StatusText");
                    Notify("PercentComplete");
                    Notify("ResultTextList");
                    Notify("UpdateDeviceConfirmBtnEnabled");
                    Notify("UpdateDeviceDoneBtnEnabled");
                }
            }
        }
        public Updater Updater { get; private set; }
        public ObservableCollection<string> ResultTextList { get; set; }
        public ConcurrentQueue<string> ResultTextQueue { get; set; }
        public bool UpdateWindowVisibility
        {
            // The progress part of the window is hidden while eligibility is being checked and
            // while the update waits to be started.
            get { return Status.State != UpdateState.ELIGIBILITY_CHECK && Status.State != UpdateState.CAN_UPDATE; }
        }
        public string TitleText { get; private set; }
        public string StatusText
        {
            get
            {
                // Reading this getter has side effects: it shows the wait cursor during
                // IN_PROGRESS, clears the override in any other state, and drains the result
                // queue.
                if (Status.State == UpdateState.IN_PROGRESS)
                    Mouse.OverrideCursor = Cursors.Wait;
                else
                    Mouse.OverrideCursor = null;

                FlushResultQueue();

                return _statusText;
            }
            private set
            {
                if (_statusText != value)
                {
                    _statusText = value;
                    Notify("StatusText");
                }
            }
        }
        public bool UpdateDeviceConfirmBtnEnabled
        {
            get { return Status.State == UpdateState.CAN_UPDATE; }
        }
        public bool UpdateDeviceDoneBtnEnabled
        {
            get { return Status.State != UpdateState.IN_PROGRESS; }
        }
        public double PercentComplete
        {
            get { return _percentComplete; }
            private set
            {
                if (_percentComplete != value)
                {
                    _percentComplete = value;
                    Notify("PercentComplete");
                    Notify("PercentCompleteText");
                }
            }
        }
        public string PercentCompleteText
        {
            // The cast truncates rather than rounds, so 37.9 shows as "37%".
            get { return string.Format("{0}%", (int)PercentComplete); }
        }

        public UpdateDeviceVM(List<DeviceModel> targetDevices, Action callback, Action updateResults)
        {
            InitializeCommands();
            _targetDevices = new List<Tuple<DeviceProperties, DeviceUpdateProcedure>>();
            foreach (DeviceModel dev in targetDevices)
            {
                _targetDevices.Add(Tuple.Create(dev.Props, dev.UpdateProcedure));
            }

            // targetDevices must hold at least one device, because the title is taken from the
            // first entry: one device shows its alias, several show the first device's group.
            DeviceProperties props = _targetDevices[0].Item1;

            if (_targetDevices.Count == 1)
                TitleText = string.Format("{0}", props.DeviceAlias);
            else
                TitleText = string.Format("{0}", props.DeviceGroup);

            _updateResultsCallback = updateResults;
            _updateCompleteCallback = callback;

            ResultTextList = new ObservableCollection<string>();
            ResultTextQueue = new ConcurrentQueue<string>();

            ConfirmationResult = false;
        }

        public void OnLoad(object sender, RoutedEventArgs e)
        {
            // Updater must exist before either path can start an update, so this load handler has
            // to run first; enumeration reports completion through UpdateReadyCallback.
            Updater = new Updater(UpdateProgress, _targetDevices);
            Updater.EnumerateJobs(UpdateReadyCallback);
        }
        /// <summary>
        /// Shows an error box and returns false when the device has no update procedure or its
        /// hardware revision is exactly "vxworks".
        /// </summary>
        public static bool CheckUpdate(DeviceModel targetDevice)
        {
            if (targetDevice.UpdateProcedure == null)
            {
                GvMessageBox.ShowError(Resources.UPDATE_ERROR_NOT_AVAILABLE);
                return false;
            }

            if (targetDevice.Props.HardwareRevision == "vxworks")
            {
                GvMessageBox.ShowError(Resources.UPDATE_ERROR_INCOMPATIBLE);
                return false;
            }

            return true;
        }
        public static List<string> GetDeviceUpdateWarnings(DeviceModel device)
        {
            List<string> warnings = new List<string>();

            if (warnings.Count != 0)
                warnings.Insert(0, string.Format("{0}", device.TouchViewText));

            return warnings;
        }

        private void UpdateReadyCallback()
        {
            // Starts at once without waiting for the confirm button; UpdateDevice still does
            // nothing unless Status already reports CAN_UPDATE.
            ConfirmationResult = true;
            UpdateDevice();
        }
        private void UpdateProgress(UpdateStatus status, string resultText)
        {
            Status = status;
            // The concurrent queue accepts text from whichever thread the Updater reports on; the
            // UI-bound collection is only touched when StatusText is read.
            ResultTextQueue.Enqueue(resultText);

            switch (Status.State)
            {
                case UpdateState.ELIGIBILITY_CHECK:
                    PercentComplete = 0;
                    break;
                default:
                    // Job fraction plus transfer fraction, divided by 0.02 (that is, times 50),
                    // gives 0–100 when both fractions are at most 1: with 1 of 4 jobs done and 50
                    // of 100 units transferred, (0.25 + 0.5) / 0.02 = 37.5.
                    PercentComplete = ((double)status.completedJobs / (double)status.totalJobs + (double)status.transferred / (double)status.toTransfer) / 0.02;
                    break;
            }
        }
        private void FlushResultQueue()
        {
            string resultText = null;

            while (ResultTextQueue.Count > 0)
            {
                ResultTextQueue.TryDequeue(out resultText);

                // Skips null text passed to UpdateProgress, and the null left behind when
                // TryDequeue finds nothing.
                if (resultText != null)
                {
                    ResultTextList.Add(resultText);
                    resultText = null;
                }
            }

            _updateResultsCallback();
        }

        private void UpdateDevice()
        {
            // Both the ready callback and the confirm button end up here, and nothing starts
            // unless the current state is CAN_UPDATE.
            if (Status.State != UpdateState.CAN_UPDATE)
                return;

            // A background thread keeps the UI responsive and does not keep the process alive once
            // the application shuts down.
            Thread updateThread = new Thread(new ThreadStart(Updater.PerformUpdate))
            {
                IsBackground = true
            };

            updateThread.Start();
        }
        private void CloseUpdateWindow()
        {
            if (Status.State == UpdateState.IN_PROGRESS)
                return;

            // Only the first UpdateDeviceView owned by the main window is closed; the cursor reset
            // and the completion callback happen only if such a window was found.
            foreach (Window window in Application.Current.MainWindow.OwnedWindows)
            {
                if (window is UpdateDeviceView)
                {
                    window.Owner.Activate();
                    window.Close();
                    Mouse.OverrideCursor = null;
                    _updateCompleteCallback();
                    return;
                }
            }
        }

        // relay commands
        public ICommand UpdateDeviceConfirmBtnCmd { get; private set; }
        public ICommand UpdateDeviceDoneBtnCmd { get; private set; }

        private void InitializeCommands()
        {
            UpdateDeviceConfirmBtnCmd = new RelayCommand(ExecuteUpdateDeviceConfirmBtnCmd);
            UpdateDeviceDoneBtnCmd = new RelayCommand(ExecuteUpdateDeviceDoneBtnCmd);
        }
        private void ExecuteUpdateDeviceConfirmBtnCmd(object _obj) { UpdateDevice(); }
        private void ExecuteUpdateDeviceDoneBtnCmd(object _obj) { CloseUpdateWindow(); }
    }
}
