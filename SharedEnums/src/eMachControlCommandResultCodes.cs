/*
 * Results of machine-control commands. Values 1 to 20 form four blocks of five, for eject, delete,
 * record enable and record disable, each ordered Complete, Recvd, Timeout, Aborted, Failed, so
 * code = 1 + 5 × block + outcome; record-disable timeout is 1 + 15 + 2 = 18.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
    public enum eMachControlCommandResultCodes
    {
        kMCResultNull               = 0,
        kMCResultEjectComplete      = 1,
        kMCResultEjectRecvd         = 2,
        kMCResultEjectTimeout       = 3,
        kMCResultEjectAborted       = 4,
        kMCResultEjectFailed        = 5,
        kMCResultDeleteComplete     = 6,
        kMCResultDeleteRecvd        = 7,
        kMCResultDeleteTimeout      = 8,
        kMCResultDeleteAborted      = 9,
        kMCResultDeleteFailed       = 10,
        kMCResultRecEnableComplete  = 11,
        kMCResultRecEnableRecvd     = 12,
        kMCResultRecEnableTimeout   = 13,
        kMCResultRecEnableAborted   = 14,
        kMCResultRecEnableFailed    = 15,
        kMCResultRecDisableComplete = 16,
        kMCResultRecDisableRecvd    = 17,
        kMCResultRecDisableTimeout  = 18,
        kMCResultRecDisableAborted  = 19,
        kMCResultRecDisableFailed   = 20,
        kMCResutlCommandTimeout     = 21,
        RecDisablePending = 22,
        RecDisableSucceeded = 23,
        /// <summary>
        /// These three names reuse 19, 20 and 18, so they equal the matching kMCResultRecDisable
        /// codes.
        /// </summary>
        RecDisableAborted = kMCResultRecDisableAborted,
        RecDisableFailed = kMCResultRecDisableFailed,
        RecDisableTimeout = kMCResultRecDisableTimeout,
	}
}
