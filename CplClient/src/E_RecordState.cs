namespace CplClient
{
    /// <summary>
    /// Implicit values 0 to 3; E_RecordStatus in StatusTypes.cs has the same four values, with the
    /// third named kSSLoop.
    /// </summary>
    public enum E_RecordState
    {
        kIdle,				// Not doing anything (after capture is done)
        kRestore,			// Auto-restore mode (not used on Kalypso, automatically restored in state machine)
        kLoop,			// Looping mode (not used in ACC selection, looping automatically entered when not capturing, RRLoop in Gibson)
        kCapturing			// Capturing clips
    }
}
