/*
 * Deletes old temp folders on an FTP server from a background queue. AddQueueForTempDelete lists
 * the parent folder of a given path and enqueues every entry whose name holds the same prefix
 * followed by "Old". StartPumpThread starts one background thread that takes paths from the queue
 * and deletes each folder recursively through FTPManager. A manual reset event gates that thread:
 * set means it runs, reset makes it block before its next item. Errors in each step are logged and
 * swallowed, so callers see no exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LogNut;
using System.Threading;
using Devices;

namespace MMS_Master.Pages.FileOps
{
    public class DeleteTempOldThread
    {
        private object objLock = new object();
        private bool threadExited = false;
        /// <summary>
        /// Used both to list directories when queuing and to delete folders on the pump thread.
        /// </summary>
        private FTPManager ftpManager = new FTPManager();

        private ItemQueue<string> itemQueue;        //holds a list of Old temp drive directory
        private Thread pumpThread;
        /// <summary>
        /// Despite its name, this event is signaled to let the pump run. StopPumpThread resets it
        /// and StartPumpThread sets it.
        /// </summary>
        private ManualResetEvent exitEvent;

        //Singleton
        private static DeleteTempOldThread instance = null;

        #region Singleton
        /// <summary> Returns the instance of this class.
        /// </summary> 
        public static DeleteTempOldThread Instance
        {
            get
            {
                // Created lazily on first access. The constructor builds the queue and event but
                // does not start the thread.
                if (instance == null)
                {
                    instance = new DeleteTempOldThread();
                }
                return instance;
            }
        }
        #endregion

        /// <summary> Constructor </summary>
        public DeleteTempOldThread()
        {
            InitializeThreading();
        }

        private void InitializeThreading()
        {
            try
            {
                lock (objLock)
                {
                    itemQueue = new ItemQueue<string>();
                    exitEvent = new ManualResetEvent(false);
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }//InitializeThreading()

        private void PumpThread()
        {
            try
            {

                WaitHandle[] waitHandles = new WaitHandle[] { exitEvent };

                while (true)
                {
                    //blocks the thread while the pump is stopped
                    exitEvent.WaitOne();

                    string filePath;

                    // Each pass handles at most one path, then checks threadExited before looping
                    // again.
                    if (itemQueue.GetFirstItem(out filePath))
                    {
                        ProcessItem(filePath);
                    }
                    else
                    {
                        WaitHandle.WaitAny(waitHandles);
                    }

                    if (threadExited)
                    {
                        StopPumpThread();
                        pumpThread = null;
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }//PumpThread()

        private void ProcessItem(String path)
        {
            try
            {
                // We are going to use lock to prevent multiple thread executions
                lock (objLock)
                {
                    // The lock serializes deletions with queue setup in InitializeThreading, which
                    // takes the same lock.
                    DeleteTempOld(path);
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }//ProcessItem()

        public void StopPumpThread()
        {
            try
            {
                if (pumpThread != null)
                {
                    // Takes effect at the pump's next WaitOne, so a deletion already running
                    // finishes first.
                    exitEvent.Reset();
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }//StopPumpThread()

        public void StartPumpThread()
        {
            try
            {
                if (pumpThread == null)
                {
                    pumpThread = new Thread(PumpThread);
                    // A background thread does not keep the process alive when the application
                    // exits.
                    pumpThread.IsBackground = true;
                    pumpThread.Start();
                    // The new thread blocks at WaitOne until this Set. On later calls the else
                    // branch only resumes a stopped pump.
                    exitEvent.Set();
                }
                else
                {
                    exitEvent.Set();
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }//StartPumpThread()

        #region Add Temp Old to the Queue
        public void AddQueueForTempDelete(string oldTempPath)
        {
            try
            {
                // Example: "/a/bOld2" gives path "/a", folderName "bOld2" and key "b", so every
                // entry in "/a" whose name contains "bOld" is queued. A path with no '/' or no
                // "Old" in its last segment makes Remove throw; that is logged and nothing is
                // queued.
                int index = oldTempPath.LastIndexOf('/');
                string path = oldTempPath.Remove(index);
                String folderName = oldTempPath.Substring(index + 1);
                index = folderName.LastIndexOf("Old", StringComparison.Ordinal);
                String key = folderName.Remove(index);

                FTPManager.FtpFileInfo[] ftpFileInfo = ftpManager.FtpGetListDirectoryDetails(path);
                
                foreach (var file in ftpFileInfo)
                {
                    // Contains matches anywhere in the name, so entries with other text around the
                    // prefix are queued too.
                    if (file.Name.Contains(key + "Old"))
                    {
                        //Dont add to the itemQueue if already there
                        if (!itemQueue.Contains(file.BasePath))
                        {
                            itemQueue.Add(file.BasePath);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }
        #endregion

        #region Main process to deleting Old Temp
        private void DeleteTempOld(string oldTempPath)
        {
            try
            {
                // Runs on the pump thread under objLock. A failed deletion is logged and the pump
                // goes on to the next item.
                ftpManager.FtpDeleteFolderRecursively(oldTempPath);
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }
        #endregion
    }
}
