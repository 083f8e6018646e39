/*
 * State of an HD operation: progress, completed or cancelled.
 */
using System;

namespace MMS_Master.Pages.FileOps
{
    public enum HDStatus
    {
        Progress,
        Completed,
        Cancelled
    }
}
