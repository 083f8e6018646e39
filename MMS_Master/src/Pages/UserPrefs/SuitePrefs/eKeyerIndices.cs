namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// Position of a keyer in its ME: the primary keyer first, then the downstream keyers.
    /// </summary>
    public enum eKeyerIndices
    {
        ePrimary = 0,
        eDSK1,
        eDSK2,
        eDSK3,
        eDSK4,
        eDSK5,
        eDSK6,
        eDSK7
    }
}
