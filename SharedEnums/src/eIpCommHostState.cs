/*
 * States of the host side of the link to the board. Values -1 and 0 to 6 form one group and 10 to
 * 13 another, leaving 7 to 9 unnamed.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
    public enum eIpCommHostState
    {
        kIpCommHostState_ILLEGAL                       = -1,       /* Legacy from ipG5100, do not reuse -1 for other values. */
        kIpCommHostState_RESET                         = 0,
        kIpCommHostState_INIT                          = 1,
        kIpCommHostState_ARM_READY                     = 2,
        kIpCommHostState_WAIT_FOR_RUN                  = 3,
        /// <summary>
        /// Value 6 is declared before RUN (4); declaration order has no effect, so stored or
        /// compared states carry the number, not the position.
        /// </summary>
        kIpCommHostState_WAIT_FOR_RUN_AFTER_ARM_RESET  = 6,
        kIpCommHostState_RUN                           = 4,
        kIpCommHostState_DISCONNECT                    = 5,
        kIpCommHostState_REIMAGE                       = 10,
        kIpCommHostState_FIRST_REBOOT                  = 11,
        kIpCommHostState_SECOND_REBOOT                 = 12,
        kIpCommHostState_RESTART                       = 13,
    }
}
