using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// ARM boot states. Values 7 to 9 are unused. RESET_REQ and the later states are not in step
    /// order, so do not compare states with less-than to judge progress.
    /// </summary>
    public enum eIpCommArmState
    {
        kIpCommArmState_ILLEGAL                 = -1,       /* Legacy from ipG5100, do not reuse -1 for other values. */
        kIpCommArmState_RESET                   = 0,
        kIpCommArmState_ARM_STARTUP             = 1,
        kIpCommArmState_DOWNLOAD                = 2,        /* Transition to START_APPS after download complete */
        kIpCommArmState_START_APPS              = 3,        /* Transition to RUN after start apps complete */
        kIpCommArmState_RUN                     = 4,
        kIpCommArmState_RECOVER                 = 5,        /* deprecated */
        kIpCommArmState_RESET_REQ               = 6,
        kIpCommArmState_COPY_DONE               = 10,
        kIpCommArmState_LOAD_NEW_IMAGE          = 11,
        kIpCommArmState_WAIT_FOR_RELOAD         = 12,
    }
}
