/*
 * States an FTP operation reports: progress, completed, cancelled, retry error, out of space.
 */
using System;

namespace MMS_Master.Pages.FileOps
{
    public enum FtpStatus
    {
        Progress,
        Completed,
        Cancelled,
        RetryError,
        OutOfSpace
    }
}
