/*
 * Keeps a local copy of the server's media job list and turns its removals into completed or
 * cancelled notices. OnReceiveJobItemEvent builds jobList from the subscription's begin, add and
 * complete messages and patches it on modify and remove; ProcessJobItem then copies jobList into
 * itemList as JobDispItem rows. The public AddItem, RemoveItem, ModifyItem and ClearItems methods
 * only send requests through listSub.SetJobItem, and jobList changes when the server reports back.
 * jobList stays null until the first ListDataBegin, so anything that reads it before then throws.
 */
using System;
using System.Collections.Generic;
using SharedEnums;
using CplClient;

namespace Devices
{
    /// <summary>
    /// Mirrors the server's media transfer job list and raises completed and cancelled notices once
    /// the list has been sent in full.
    /// </summary>
    public class ListJob : Devices.CplList.ObservableListBase<ListJob.JobDispItem>
    {
        /// <summary>
        /// Plain data row copied field by field from a JobItem by ProcessJobItem. It raises no
        /// change notices, so updated values reach the display only as new rows built by the next
        /// ProcessJobItem.
        /// </summary>
        public class JobDispItem
        {
            uint imageID;
            uint fromImageID;
            uint activity;
            uint state;
            uint lineRate;
            uint frameRate;
            uint elements;
            float progress;
            uint metadata;
            ushort clipLength;
            string path;
            string username;
            string password;
            string description;

            /// <summary>
            /// Server list handles. NextItemHandle is filled from the JobItem's NewDataHandle.
            /// </summary>
            uint itemHandle;
            uint nextItemHandle;
            ushort itemStatus;
            ushort itemSize;

            public uint ImageID
            {
                get { return imageID; }
                set { imageID = value; }
            }

            public uint FromImageID
            {
                get { return fromImageID; }
                set { fromImageID = value; }

            }
            public uint Activity
            {
                get { return activity; }
                set { activity = value; }
            }
            public uint State
            {
                get { return state; }
                set { state = value; }
            }
            public uint LineRate
            {
                get { return lineRate; }
                set { lineRate = value; }
            }
            public uint FrameRate
            {
                get { return frameRate; }
                set { frameRate = value; }
            }
            public uint Elements
            {
                get { return elements; }
                set { elements = value; }
            }
            public float Progress
            {
                get { return progress; }
                set { progress = value; }
            }
            public uint Metadata
            {
                get { return metadata; }
                set { metadata = value; }
            }
            public ushort ClipLength
            {
                get { return clipLength; }
                set { clipLength = value; }
            }
            public string Path
            {
                get { return path; }
                set { path = value; }
            }
            public string Username
            {
                get { return username; }
                set { username = value; }
            }
            public string Password
            {
                get { return password; }
                set { password = value; }
            }
            public string Description
            {
                get { return description; }
                set { description = value; }
            }

            public uint ItemHandle
            {
                get { return itemHandle; }
                set { itemHandle = value; }
            }
            public uint NextItemHandle
            {
                get { return nextItemHandle; }
                set { nextItemHandle = value; }
            }
            public ushort ItemStatus
            {
                get { return itemStatus; }
                set { itemStatus = value; }
            }
            public ushort ItemSize
            {
                get { return itemSize; }
                set { itemSize = value; }
            }
        }

        /// <summary>
        /// Each holds the most recently removed job of its kind. Both are set to null once the
        /// pending notices have been raised at ListDataComplete.
        /// </summary>
        CplClient.JobItem completedItem;
        CplClient.JobItem cancelledItem;
        /// <summary>
        /// Queues of removed jobs whose notices wait for the next ListDataComplete.
        /// </summary>
        List<CplClient.JobItem> pendingCompleted = new List<CplClient.JobItem>();
        List<CplClient.JobItem> pendingCancelled = new List<CplClient.JobItem>();
        /// <summary>
        /// Set only by ModifyItem events, to the list index of the modified job. If no entry
        /// matches, it keeps its previous value.
        /// </summary>
        int currentItemIndex;
        /// <summary>
        /// Raw server items in arrival order. This is the list that ProcessJobItem and the lookup
        /// methods read.
        /// </summary>
        List<CplClient.JobItem> jobList;

        /// <summary>
        /// These events are raised synchronously on whatever thread delivers list messages to
        /// OnReceiveJobItemEvent.
        /// </summary>
        public event JobCompletedDeleg JobCompleted;
        public delegate void JobCompletedDeleg(CplClient.JobItem jobItem);

        public event JobCancelledDeleg JobCancelled;
        public delegate void JobCancelledDeleg(CplClient.JobItem jobItem);

        public event JobListReadyDeleg JobListReady;
        public delegate void JobListReadyDeleg();

        public int CurrentItemIndex
        {
            get { return currentItemIndex; }
            set { currentItemIndex = value; }
        }

        /// <summary>
        /// The ListReady handler rebuilds itemList whenever the base class signals that the list is
        /// complete.
        /// </summary>
        public ListJob(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            listSub.ReceiveJobItemEvent += new CPLListSubscription.ReceiveJobItemHandler(OnReceiveJobItemEvent);
            this.ListReady += new EventHandler(OnJobItemListReady);
        }

        void OnJobItemListReady(object sender, EventArgs e)
        {
            try { ProcessJobItem(); }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        void OnReceiveJobItemEvent(object sender, JobItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // Only the raw list is reset here. itemList keeps its old rows until the next
                    // ProcessJobItem runs.
                    case E_ListItemStatusStates.ListDataBegin:
                        if (jobList != null)
                            jobList.Clear();
                        jobList = new List<JobItem>();
                        break;
                    case E_ListItemStatusStates.ListDataComplete:
                        OnListReady();

                        // Notices deferred during RemoveItem are raised here, after the display
                        // list has been rebuilt, so listeners see the updated list.
                        if (pendingCompleted.Count > 0)  // someone has completed
                        {
                            // The queue is copied and cleared before any listener runs, so the
                            // loop never walks a list that a listener could change. Items that a
                            // listener adds wait for the next ListDataComplete.
                            List<CplClient.JobItem> done = new List<CplClient.JobItem>(pendingCompleted);
                            pendingCompleted.Clear();
                            foreach (CplClient.JobItem item in done)
                            {
                                if (JobCompleted != null)
                                    JobCompleted(item);
                            }
                            completedItem = null;
                        }

                        if (pendingCancelled.Count > 0)
                        {
                            List<CplClient.JobItem> cancelled = new List<CplClient.JobItem>(pendingCancelled);
                            pendingCancelled.Clear();
                            foreach (CplClient.JobItem item in cancelled)
                            {
                                if (JobCancelled != null)
                                    JobCancelled(item);
                            }
                            cancelledItem = null;
                        }
                        // JobListReady is raised on every ListDataComplete, after all deferred
                        // notices, even when there were none.
                        if (JobListReady != null)
                            JobListReady();

                        break;
                    // Items are appended in arrival order, and NewDataHandle is not used for
                    // ordering. The display list is rebuilt only at ListDataComplete.
                    case E_ListItemStatusStates.AddItem:
                        jobList.Add(e.Item);
                        break;
                    case E_ListItemStatusStates.ModifyItem:
                        // The loop is bounded by jobList.Count, so jobs added since the last
                        // ProcessJobItem are found too.
                        for (int i = 0; i < jobList.Count; ++i)
                        {
                            // The loop does not break, so every entry with this handle is
                            // replaced, and CurrentItemIndex ends at the last match.
                            if (jobList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                jobList.RemoveAt(i);
                                jobList.Insert(i, e.Item);
                                this.CurrentItemIndex = i;
                            }
                        }
                        ProcessJobItem();
                        break;
                    case E_ListItemStatusStates.RemoveItem:
                        // Only the first entry with the handle is removed.
                        for (int i = 0; i < jobList.Count; ++i)
                        {
                            // The completed-or-cancelled test reads the stored entry, not e.Item.
                            // A Progress of -1 written locally by ClearItems therefore decides the
                            // outcome whatever the server sends back.
                            if (jobList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                // A Progress of -1 marks a cancelled job. ClearItems sets -1 for
                                // the same reason, so that its removals count as cancellations.
                                if (jobList[i].Progress != -1)  // job completed
                                {
                                    // For example, a completed job with State 301 raises
                                    // JobCompleted here at once, while one with State 300 waits in
                                    // pendingCompleted.
                                    completedItem = jobList[i];

                                    // A completed job with State above 300 raises JobCompleted at
                                    // once. Other completed jobs raise it at the next
                                    // ListDataComplete.
                                    if (completedItem.State > 300)  // If the Job began to Copy, Ingest or Transfer before it was removed, it is considered to have "completed" successfully.
                                    {
                                        if (JobCompleted != null)
                                            JobCompleted(completedItem);
                                    }
                                    else
                                        pendingCompleted.Add(completedItem);
                                    
                                }
                                else
                                {
                                    // Cancelled jobs are always deferred, whatever their State.
                                    cancelledItem = jobList[i];
                                    pendingCancelled.Add(cancelledItem);
                                }
     
                                jobList.RemoveAt(i);
                                break;
                            }
                        }
                        // The display list is rebuilt at once, even when the notice for this
                        // removal is deferred.
                        ProcessJobItem();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clears and refills itemList from jobList. Several fields are renamed on the way: User to
        /// Username, Pass to Password, Desc to Description, NewDataHandle to NextItemHandle. A null
        /// jobList throws, and OnJobItemListReady logs the exception.
        /// </summary>
        void ProcessJobItem()
        {
            this.itemList.Clear();

            foreach (JobItem job in jobList)
            {
                JobDispItem dispItem = new JobDispItem();
                dispItem.ItemHandle = job.ItemHandle;
                dispItem.NextItemHandle = job.NewDataHandle;
                dispItem.ItemSize = job.ItemSize;
                dispItem.ItemStatus = job.ItemStatus;

                dispItem.ImageID = job.ImageID;
                dispItem.FromImageID = job.FromImageID;
                dispItem.Activity = job.Activity;
                dispItem.State = job.State;
                dispItem.LineRate = job.LineRate;
                dispItem.FrameRate = job.FrameRate;
                dispItem.Elements = job.Elements;
                dispItem.Progress = job.Progress;
                dispItem.Metadata = job.Metadata;
                dispItem.ClipLength = job.ClipLength;
                dispItem.Path = job.Path;
                dispItem.Username = job.User;
                dispItem.Password = job.Pass;
                dispItem.Description = job.Desc;

                this.itemList.Add(dispItem);
            }
        }

        /// <summary>
        /// The enum arguments are stored as uint. The new JobItem is not added to jobList and
        /// appears only when the server sends it back.
        /// </summary>
        public void AddItem(uint imageID, uint activity, string imagePath, string username, string password, ushort clipLength, SharedEnums.eElements elements, string description, eRefType lineRate, eVideoFrameRate frameRate, uint metadata, uint fromImageID, uint state)
        {
            CplClient.JobItem jobItem = new CplClient.JobItem();
            jobItem.ItemStatus = (ushort)SharedEnums.E_ListItemStatusStates.AddItem;
            jobItem.ItemHandle = 0;
            jobItem.ItemSize = 0;
            jobItem.NewDataHandle = 0;

            jobItem.ImageID = imageID;
            jobItem.FromImageID = fromImageID;
            jobItem.Activity = activity;
            jobItem.Path = imagePath;
            jobItem.User = username;
            jobItem.Pass = password;
            jobItem.State = state;
            jobItem.Metadata = metadata;
            jobItem.ClipLength = clipLength;
            jobItem.Elements = (uint)elements;
            jobItem.Desc = description;
            jobItem.LineRate = (uint)lineRate;
            jobItem.FrameRate = (uint)frameRate;

            // New jobs always use list number 1 and handle 0. The server assigns the real handle
            // and sends it back as an AddItem.
            listSub.SetJobItem(this.DID, this.LID, 1, jobItem);
        }

        /// <summary>
        /// Jobs are matched by ImageID, and the first match in the list is used. An unknown ImageID
        /// throws.
        /// </summary>
        public void RemoveItem(uint imageID)
        {
            // GetItem returns the object held in jobList itself, so the status change below also
            // alters the local entry before the server replies.
            CplClient.JobItem jobItem = GetItem(imageID);

            if (jobItem != null)
            {
                jobItem.ItemStatus = (ushort)SharedEnums.E_ListItemStatusStates.RemoveItem;
                listSub.SetJobItem(this.DID, this.LID, 1, jobItem);
            }
            else
                throw new Exception();
        }

        /// <summary>
        /// The itemHandle argument is not used, and the job is found by ImageID. An unknown ImageID
        /// causes a null dereference here.
        /// </summary>
        public void ModifyItem(int itemHandle, uint imageID, uint activity, string imagePath, string username, string password)
        {
            // As in RemoveItem, these assignments change the entry inside jobList in place. The
            // displayed row keeps the old values until the next ProcessJobItem.
            CplClient.JobItem jobItem = GetItem(imageID);
            jobItem.ItemStatus = (ushort)SharedEnums.E_ListItemStatusStates.ModifyItem;

            jobItem.ImageID = imageID;
            jobItem.Activity = activity;
            jobItem.Path = imagePath;
            jobItem.User = username;
            jobItem.Pass = password;

            listSub.SetJobItem(this.DID, this.LID, 1, jobItem);
        }

        /// <summary>
        /// Sends a remove for every job and returns the jobs sent. The local list changes only when
        /// the server echoes the removals.
        /// </summary>
        public List<CplClient.JobItem> ClearItems()
        {
            // Traced example: a job at Progress 0.5 gets Progress -1 on its local object here.
            // When the server sends back the RemoveItem, the handler finds -1 on the stored entry,
            // adds the job to pendingCancelled and raises JobCancelled at the next
            // ListDataComplete.
            List<CplClient.JobItem> outList = new List<CplClient.JobItem>();
            foreach (CplClient.JobItem item in jobList)
            {
                item.ItemStatus = (ushort)SharedEnums.E_ListItemStatusStates.RemoveItem;
                item.Progress = -1;

                listSub.SetJobItem(this.DID, this.LID, 1, item);
                outList.Add(item);
            }
            return outList;
        }

        /// <summary>
        /// A linear scan that returns the first job with a matching ImageID, or null when none
        /// matches.
        /// </summary>
        CplClient.JobItem GetItem(uint imageID)
        {
            foreach (CplClient.JobItem item in jobList)
            {
                if (item.ImageID == imageID)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Counts the raw jobList. This can differ from itemList after AddItem messages that
        /// arrived before the last ListDataComplete.
        /// </summary>
        public int GetJobCount()
        {
            return jobList.Count;
        }
    }
}
