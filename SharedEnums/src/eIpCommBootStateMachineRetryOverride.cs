using System.Xml.Serialization;

namespace SharedEnums
{
    // On restart, sometimes we want to force the boot state machine to go back to a previous place
    // and redo some things. This tells it what works should get redone after a restart, by making
    // it go back to a previous state. Its value is set to RETRY_NONE in eIpCommArmDownloadState enum
    // in services code after it reads the value and slots it into the enum.
    // RETRY_LOAD_FPGAS = go back and load FPGAs from scratch (make them all factory) before trying to boot
    public enum eIpCommBootStateMachineRetryOverride
    {
        /// <summary>
        /// Zero means no retry. It is the value restored after the override is consumed.
        /// </summary>
        eIpCommBootStateMachineRetryOverride_NONE       = 0,
        eIpCommBootStateMachineRetryOverride_LOAD_FPGAS = 1, // Do not port to K2 or KC code, iPG5100 specific
    }
}
