/*
 * Numbers six level types 0 to 5 with explicit values.
 */
namespace MMS_Master.ViewModels
{
   public enum EEMEMLevelType
    {
        EELT_ME1 = 0,
        EELT_ME2 = 1,
        EELT_ME3 = 2,
        EELT_ME4 = 3,
        EELT_PGM = 4,
        EELT_EDPM = 5
    };
}
