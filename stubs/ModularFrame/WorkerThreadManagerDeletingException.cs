// Stand-in for the frame library's exception thrown while its worker thread manager is torn down.
using System;

public class WorkerThreadManagerDeletingException : Exception
{
    public WorkerThreadManagerDeletingException()
    {
    }

    public WorkerThreadManagerDeletingException(string message) : base(message)
    {
    }
}
