using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using LogNut;

namespace K_FrameUpdate.Jobs
{
    public class BaseJob
    {
        // Hostname of the device will be the controlling client of the job
        public string Hostname { get; set; }

        // The phase of the job refers to the order of the job in perfoming the update
        protected int Phase;

        // Jobs are ordered by phase first, then by size with the larger
        // ones coming first within a phase
        public long OrderValue { get { return ((long)this.Phase << 32) | (UInt32.MaxValue - (UInt32)Size); } }
          
        // Size of the file about to be transfered
        private long _size;
        public virtual long Size { 
            get { return _size; } 
            protected set { _size = value; } 
        }

        //
        // generic member variables to be used by child jobs
        //
        public int AttemptsRemaining { get; protected set; }

        // Inheriting classes set the action performed by Run() through InitAction()
        private WaitCallback _childAction;
        public WaitCallback ChildAction { 
            get { return _childAction; } 
            private set { _childAction = value; } 
        }

        // EnqueueResult is an optional action called by Run() once the job
        // has finished running, to notify the updater of the result.
        public Action<BaseJob> EnqueueResult { get; set; }

        public bool Result { get; set; }

        // Number of attempts a job is run before giving up
        protected const int MAX_RETRY_ATTEMPTS = 3;

        public BaseJob(string hostName, int phase, Action<BaseJob> enqueueResult)
        {
            this.Phase = phase;
            this.Hostname = hostName;
            this.EnqueueResult = enqueueResult;
            this.AttemptsRemaining = MAX_RETRY_ATTEMPTS;
        }

        // Only the subclass of the jobs know how they should execute themselves
        // therefore, initializing their action specifies how the derived class 
        // should execute its Run()
        public void InitAction(WaitCallback subclassAction)
        {
            ChildAction = subclassAction;
        }

        public static IEnumerable<BaseJob> Reorder(IEnumerable<BaseJob> jobs)
        {
            // OrderBy is stable and deferred, so jobs with equal values keep their input order.
            return jobs.OrderBy(job => job.OrderValue);
        }

        // Runs the job with the function pointer passed in InitAction()
        public bool Run(object state)
        {
            while (this.AttemptsRemaining > 0 && this.Result == false)
            {
                this.AttemptsRemaining -= 1;
                ChildAction(state);
            }

            // Enqueue the result after it has been run
            if(EnqueueResult != null)
                EnqueueResult(this);

            return this.Result;
        }

        /// <summary>
        /// Updater shows any non-null, non-empty string returned here as a progress line.
        /// </summary>
        public virtual string ResultString()
        {
            return "Base Job";
        }
    }
}
