namespace MMS_Master.Pages
{
    /// <summary>
    /// Generator source of a keyer mask (force/inhibit), with the values of SharedEnums.eMaskGenSource:
    /// P1/P2 are the primary and secondary wipes, S1/S2 the third and fourth, then the keyer wipes,
    /// the box and the two user masks.
    /// </summary>
    public enum E_GenSourceMask
    {
        SourceGenP1 = 1,
        SourceGenP2 = 2,
        SourceGenKeyWipe = 3,
        SourceGenBox = 4,
        SourceGenU1 = 5,
        SourceGenU2 = 6,
        SourceGenS1 = 7,
        SourceGenS2 = 8,
        SourceGenKeyWipe2 = 9
    }
}
