/*
 * Thirty-two scalers are indexed 0 to 31, with kScalerAll at 32.
 */
namespace CplClient
{
    public enum E_ScalerID
    {
        kScaler1 = 0,
        kScaler2,
        kScaler3,
        kScaler4,
        kScaler5,
        kScaler6,
        kScaler7,
        kScaler8,
        kScaler9,
        kScaler10,
        kScaler11,
        kScaler12,
        kScaler13,
        kScaler14,
        kScaler15,
        kScaler16,
        kScaler17,
        kScaler18,
        kScaler19,
        kScaler20,
        kScaler21,
        kScaler22,
        kScaler23,
        kScaler24,
        kScaler25,
        kScaler26,
        kScaler27,
        kScaler28,
        kScaler29,
        kScaler30,
        kScaler31,
        kScaler32,
        /// <summary>
        /// kScalerCount also equals 32, one past kScaler32 at 31, so it bounds a zero-based loop
        /// exclusively.
        /// </summary>
        kScalerAll,
        kScalerCount = kScalerAll
    }
}
