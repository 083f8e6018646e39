/*
 * Updater.cs is the heart of the application and is responsible for taking all the
 * known K-Frame systems connected to the network and transfering their update files.
 */

using System;
using System.Threading;

using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;

using LogNut;
using K_FrameUpdate.Jobs;

using System.ComponentModel; // Needed for OnPropertyChanged
using System.Runtime.CompilerServices; // Needed for OnPropertyChanged

using CsNetworkDeviceAgent;
using CsLib;

namespace K_FrameUpdate
{
    /// <summary>
    /// Builds the jobs for the selected devices, runs them device by device, then reboots each
    /// device whose jobs all succeeded. Progress callbacks are raised from worker threads.
    /// </summary>
    public class Updater : SystemResourcesBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // Job results are added to the _resultQueue once each job has run,
        // to keep track of statistics as well as logging the results.
        private ConcurrentQueue<BaseJob> _resultQueue { get; set; }

        /// <summary>
        /// A struct, so every progress callback receives a copy of the status as it stood at that
        /// moment.
        /// </summary>
        private UpdateStatus _status = new UpdateStatus 
        { 
            State = UpdateState.Unprepared, 
            toTransfer = 0, 
            transferred = 0 ,
            completedJobs = 0,
            totalJobs = 0
        };

        private const int IMAGESTORE_REBOOT_TIME_MS = 30000; // 30 secs
        /// <summary>
        /// RebootDevices searches job result strings for this text to tell whether an OS update ran
        /// on the Image Store. It has to match the text that job reports.
        /// </summary>
        public string OS_UPDATE_RESULT_STR = "Untaring new OS image to root";

        // The updater, when it is created, will gather the jobs it needs to perform its updates
        // the done method will run when enumerating jobs is complete
        // ex:
        //    List<Tuple<DeviceProperties, DeviceUpdateProcedure>> devices = this.GetEnabledDevicesAndUpdateProcedures();
        //    Updater updater = new Updater(updateProgress, devices);
        //    updater.EnumerateJobs(done);
        //
        public Updater(Action<UpdateStatus, string> updateProgressCallback, List<Tuple<DeviceProperties, DeviceUpdateProcedure>> devices)
        {
            // Initialize some critical member variables
            _workList = new List<Tuple<DeviceProperties, DeviceUpdateProcedure>>();
            _deviceJobBuckets = null;
            _resultQueue = new ConcurrentQueue<BaseJob>();

            _updateProgressCallback = updateProgressCallback;
            foreach (var device in devices)
            {
                var deviceProps = device.Item1;
                var updateProcedure = device.Item2;

                _workList.Add(Tuple.Create(deviceProps, updateProcedure));
            }
        }

        // Runs the enumerated jobs, reboots the updated devices and reports the result
        public void PerformUpdate()
        {
            LogManager.Log(String.Format("\nTotal to transfer: {0}", FileSize.Format(_status.toTransfer)));

            // Run the jobs
            RunJobs();

            // reset the devices if all jobs are complete
            RebootDevices();

            // Finish up
            string resultText = "Completed Update, result unknown.";

            // completedJobs grows only for successful jobs in EnqueueResult. Jobs skipped after a
            // device's first failure never add to it, so any failure leaves it below totalJobs.
            if (_status.completedJobs == _status.totalJobs)
            {
                resultText = String.Format("Success, all {0} operations completed!", _status.completedJobs);
                _status.State = UpdateState.Success;
            }
            else
            {
                resultText = String.Format("Failure, {0} of {1} operations completed!", _status.completedJobs, _status.totalJobs);
                _status.State = UpdateState.Failure;
            }
                
            _status.Text = resultText;
            UpdateProgress(resultText);
        }
        
        Thread _enumerateJobsThread;
        // Non-blocking version of EnumerateJobsFn
        public void EnumerateJobs(Action callback)
        {
            _enumerateJobsThread = new Thread(() =>
            {
                EnumerateJobsFn();

                callback();
            });
            _enumerateJobsThread.Start();
        }

        /// <summary>
        /// Pairs a device with its ordered jobs. The reboot pass reads each job's Result after the
        /// run.
        /// </summary>
        struct DeviceJobBucket
        {
            public DeviceProperties prop;
            public IEnumerable<BaseJob> jobs;
        }

        List<Tuple<DeviceProperties, DeviceUpdateProcedure>> _workList;
        List<DeviceJobBucket> _deviceJobBuckets;

        // We enumerate jobs one device at a time. The resultant file sizes
        // and number of files are added to the final status to be displayed in the ui
        public void EnumerateJobsFn()
        {
            // Assume not prepared, the sum of the enumerated jobs will add
            // up all the sizes to transfer
            _status.toTransfer = 0;
            _status.transferred = 0;

            string installerVersion;
            try
            {
                // The version is only logged, so any failure to read it just shows "Unknown".
                installerVersion = SystemResourcesBase.GetVersionFromFile("Version");
            }
            catch (Exception)
            {
                // Not sure what kind of failures could occur...
                installerVersion = "Unknown";
            }

            // Compile all the jobs and total some statistics, log the files we'll be transferring
            List<DeviceJobBucket> deviceJobBuckets = new List<DeviceJobBucket>();
            foreach (var device in _workList)
            {
                DeviceJobBucket wrapper;
                var deviceProps = device.Item1;
                var updateProcedure = device.Item2;

                UpdateProgress(String.Format("Preparing update files for {0} system: {1}...", deviceProps.DeviceType, deviceProps.DeviceAlias));
                
                // retrieve the jobs from the updaters
                LogManager.Log("Installer's Application Version        = " + installerVersion.ToString());
                LogManager.Log("Detected Installed Application Version = " + deviceProps.SoftwareVersion);

                var jobs = updateProcedure.EnumerateJobs(deviceProps, this.EnqueueResult);

                if (jobs == null)
                {
                    // jobs will be null if a directory file does not exist, exit early and display result
                    _status.Text = "";
                    _status.State = UpdateState.Failure;
                    UpdateProgress("Error: The installer is missing one or more files needed to update the selected device. Refer to logs.");
                    return;
                }

                wrapper.prop = deviceProps;
                wrapper.jobs = jobs;
                // For example, a device with 10 jobs adds 10 to totalJobs. toTransfer sums job
                // sizes, and directory-cleaning jobs count 1 each.
                _status.totalJobs += jobs.Count();
                _status.toTransfer += jobs.Sum(j => j.Size);

                deviceJobBuckets.Add(wrapper);
            }

            _deviceJobBuckets = deviceJobBuckets;
            _status.State = UpdateState.Confirm;
            _status.Text = "Ready to update.";
            UpdateProgress(String.Format("Update will perform {0} operations ({1} to transfer).", _status.totalJobs, FileSize.Format(_status.toTransfer)));
        }

        /// <summary>
        /// The worker thread is joined right away, so this call is synchronous. Devices update one
        /// after another, and jobs run in phase order.
        /// </summary>
        private void RunJobs()
        {
            _status.State = UpdateState.Updating;
            LogManager.Log(String.Format("Running {0} jobs", _status.totalJobs));

            Thread runThread = new Thread(() =>
            {
                foreach (var bucket in _deviceJobBuckets)
                {
                    // Log all the jobs about to execute
                    UpdateProgress(String.Format("Updating device {0}: {1} @ {2}", bucket.prop.DeviceType, bucket.prop.DeviceAlias, bucket.prop.DeviceIPAddress));

                    // blockingly update single devices
                    foreach (var job in bucket.jobs)
                    {
                        //  BaseJob.Run calls EnqueueResult after the job has run, in attempt to flush
                        //  the results out earlier.
                        //
                        //  Enqueuing asyncronously helps keep the ui responsive when there are lots of updates
                        //  but for larger transfers, multiple asyncronous jobs clogged up the network and made progress
                        //  abysmal to the point of it being a failure.
                        if (!job.Run(null))
                        {
                            // Leaves only this device's job loop. Its remaining jobs never run and
                            // keep Result false, and the next device still runs.
                            break;
                        }
                    }
                }
            });

            runThread.Start();
            runThread.Join();
        }
        /// <summary>
        /// Reboots in a fixed order: Image Store, then Frame, then Tako panels, then Kayenne
        /// panels. A device reboots only if every one of its jobs has Result true. The Image Store
        /// and Frame loops stop at the first matching bucket. The panel loops handle every matching
        /// bucket.
        /// </summary>
        private void RebootDevices()
        {
            foreach (var bucket in _deviceJobBuckets)
            {
                // First check for the image store
                bool rebootImageStore = true;
                bool performedOSUpdate = false;
                // The Image Store and the Frame are matched on DeviceName text, while panels are
                // matched on ClassId.
                if (bucket.prop.DeviceName == "Image Store")
                {
                    foreach (var job in bucket.jobs)
                    {
                        if(job.ResultString() != null)
                        {
                            if (job.ResultString().Contains(OS_UPDATE_RESULT_STR))
                            {
                                performedOSUpdate = true;
                            }
                        }
                        // Result indicates if any of the previous jobs failed.
                        if (!job.Result)
                        {
                            rebootImageStore = false;
                            break;
                        }
                    }

                    var prop = bucket.prop;
                    if (rebootImageStore)
                    {
                        // Reboot commands are built without a result callback, so they never count
                        // toward the job totals, and their results are not checked.
                        var rebootJob = new SshJob(prop.DeviceIPAddress, 1, "reboot", null, null);
                        rebootJob.Run(null);
                        UpdateProgress(String.Format("Rebooting {0}: {1} @ {2}", prop.DeviceName, prop.DeviceAlias, prop.DeviceIPAddress));
                        
                        // Only wait when other devices are updated after the image store
                        if(_deviceJobBuckets.Count > 1 && performedOSUpdate)
                        {
                            this.UpdateProgress("Image Store had an OS Update perform. Giving Image Store 30 secs\nto complete update before continuing with Frame...");
                        
                            // We must wait 30 seconds for OS update to complete
                            Thread.Sleep(IMAGESTORE_REBOOT_TIME_MS);
                        }
                    }
                    else
                    {
                        // This Device DID NOT restart. It failed!
                        UpdateProgress(String.Format("Updating {0}: {1} @ {2} Failed!", prop.DeviceName, prop.DeviceAlias, prop.DeviceIPAddress));
                    }
                    break;
                }
            }

            foreach (var bucket in _deviceJobBuckets)
            {
                bool rebootFrame = true;
                if (bucket.prop.DeviceName == "Frame")
                {
                    foreach (var job in bucket.jobs)
                    {
                        // Result indicates if any of the previous jobs failed.
                        if (!job.Result)
                        {
                            rebootFrame = false;
                            break;
                        }
                    }

                    var prop = bucket.prop;
                    if (rebootFrame)
                    {
                        // Reset the frame
                        var job = new SshJob(prop.DeviceIPAddress, 1, "echo \"K-Frame Installer resetting Frame now...\" > /dev/console", null, null);
                        job.Run(null);

                        var rebootJob = new SshJob(prop.DeviceIPAddress, 1, "reboot", null, null);
                        rebootJob.Run(null);
                        UpdateProgress(String.Format("Rebooting {0}: {1} @ {2}", prop.DeviceType, prop.DeviceAlias, prop.DeviceIPAddress));
                    }
                    else
                    {
                        // This Device DID NOT restart. It failed!
                        UpdateProgress(String.Format("Updating {0}: {1} @ {2} Failed!", prop.DeviceType, prop.DeviceAlias, prop.DeviceIPAddress));
                    }
                    break;
                }
            }


            // Reboot Tako Panel
            foreach (var bucket in _deviceJobBuckets)
            {
                if (bucket.prop.ClassId == EClassId.TakoPanel || bucket.prop.ClassId == EClassId.TakoPanelRev2)
                {
                    bool rebootDevice = true;
                    foreach (var job in bucket.jobs)
                    {
                        // Result indicates if any of the previous jobs failed.
                        if (!job.Result)
                        {
                            rebootDevice = false;
                            break;
                        }
                    }

                    var prop = bucket.prop;
                    if (rebootDevice)
                    {
                        // nohup and & background the reboot so the Telnet command can return
                        // before the panel goes down.
                        var rebootJob = new TelnetJob(prop.DeviceIPAddress, 1, "nohup reboot &", null, null, null);
                        rebootJob.Run(null);

                        UpdateProgress(String.Format("Rebooting {0}: {1} @ {2}", prop.DeviceType, prop.DeviceAlias, prop.DeviceIPAddress));
                    }
                    else
                    {
                        // This Device DID NOT restart. It failed!
                        UpdateProgress(String.Format("Updating {0}: {1} @ {2} Failed!", prop.DeviceType, prop.DeviceAlias, prop.DeviceIPAddress));
                    }
                }
            }

            // Reboot Kayenne Panel
            foreach (var bucket in _deviceJobBuckets)
            {
                // Rev1 and Rev2 Kayenne panels reboot over Telnet and Rev3 over SSH, matching the
                // transport each uses in Panel_UpdateProcedure.
                if (bucket.prop.ClassId == EClassId.KayennePanel || bucket.prop.ClassId == EClassId.KayennePanelRev2)
                {
                    bool rebootDevice = true;
                    foreach (var job in bucket.jobs)
                    {
                        // Result indicates if any of the previous jobs failed.
                        if (!job.Result)
                        {
                            rebootDevice = false;
                            break;
                        }
                    }

                    var prop = bucket.prop;
                    if (rebootDevice)
                    {
                        var rebootJob = new TelnetJob(prop.DeviceIPAddress, 1, "nohup reboot &", null, null, null);
                        rebootJob.Run(null);

                        UpdateProgress(String.Format("Rebooting {0}: {1} @ {2}", prop.DeviceType, prop.DeviceAlias, prop.DeviceIPAddress));
                    }
                    else
                    {
                        // This Device DID NOT restart. It failed!
                        UpdateProgress(String.Format("Updating {0}: {1} @ {2} Failed!", prop.DeviceType, prop.DeviceAlias, prop.DeviceIPAddress));
                    }
                }
                else if (bucket.prop.ClassId == EClassId.KayennePanelRev3)
                {
                    bool rebootDevice = true;
                    foreach (var job in bucket.jobs)
                    {
                        // Result indicates if any of the previous jobs failed.
                        if (!job.Result)
                        {
                            rebootDevice = false;
                            break;
                        }
                    }

                    var prop = bucket.prop;
                    if (rebootDevice)
                    {
                        var job = new SshJob(prop.DeviceIPAddress, 1, "echo \"Kayenne V3 PCU Installer resetting Panel now...\" > /dev/console", null, null);
                        job.Run(null);

                        var rebootJob = new SshJob(prop.DeviceIPAddress, 1, "reboot", null, null);
                        rebootJob.Run(null);

                        UpdateProgress(String.Format("Rebooting {0}: {1} @ {2}", prop.DeviceType, prop.DeviceAlias, prop.DeviceIPAddress));
                    }
                    else
                    {
                        // This Device DID NOT restart. It failed!
                        UpdateProgress(String.Format("Updating {0}: {1} @ {2} Failed!", prop.DeviceType, prop.DeviceAlias, prop.DeviceIPAddress));
                    }
                }
            }
            
            return;
        }

        // Updates the status text from the current state, logs the result text
        // and passes both on to the progress callback.
        private void UpdateProgress(String resultText)
        {
            switch(_status.State)
            {
            case UpdateState.Unprepared:
                _status.Text = "Enumerating files for update...";
                break;
            case UpdateState.Updating:
                _status.Text = String.Format("Transferred {0} of {1},\n{2} of {3} operations completed.", 
                    FileSize.Format(_status.transferred), FileSize.Format(_status.toTransfer), 
                    _resultQueue.Count, _status.totalJobs);
                break;
            }
            
            LogManager.Log(resultText);
            _updateProgressCallback(_status, resultText);
        }

        // We log the progress as well as keep track of overall progress here :)
        public void EnqueueResult(BaseJob job)
        {
            _resultQueue.Enqueue(job);

            if(job.Result)
            {
                // Log how many operations we've completed and statistics
                _status.completedJobs += 1;
                _status.transferred += job.Size;
            }

            // display the results
            string text = job.ResultString();
            if(text != null && text != "")
            {
                UpdateProgress(text);
            }
        }

        // Callback that reports the progress to the user interface
        private Action<UpdateStatus, String> _updateProgressCallback;
    }

    // We use this struct to communicate the status of the updater
    // to the user interface
    public struct UpdateStatus
    {
        // The current State of the Updater. For example, if updating
        // we want the UI not to accept any up & down arrow events.
        public UpdateState State;

        // The text to update on the visual display.
        public String Text;

        /// <summary>
        /// Byte counts. Directory-cleaning jobs count as 1 byte.
        /// </summary>
        public long transferred;
        public long toTransfer;

        public int completedJobs;
        public int totalJobs;

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
