namespace Devices.CPLClientDotNet
{
    /// <summary>
    /// kGPI1 is 0, so GPI n has the value n - 1; kGPI40 is 39.
    /// </summary>
    public enum GPINumberType
    {
        kGPI1 = 0,
        kGPI2,
        kGPI3,
        kGPI4,
        kGPI5,
        kGPI6,
        kGPI7,
        kGPI8,
        kGPI9,
        kGPI10,
        kGPI11,
        kGPI12,
        kGPI13,
        kGPI14,
        kGPI15,
        kGPI16,
        kGPI17,
        kGPI18,
        kGPI19,
        kGPI20,
        kGPI21,
        kGPI22,
        kGPI23,
        kGPI24,
        kGPI25,
        kGPI26,
        kGPI27,
        kGPI28,
        kGPI29,
        kGPI30,
        kGPI31,
        kGPI32,

        //Encilada has 40 in and 40 out.
        kGPI33,
        kGPI34,
        kGPI35,
        kGPI36,
        kGPI37,
        kGPI38,
        kGPI39,
        kGPI40,

        /// <summary>
        /// kGPIInLastEnchilada is 39, the value of kGPI40; kGPIInLastMissouri is 31, the value of kGPI32.
        /// </summary>
        kGPIInLastEnchilada = 39,
        kGPIInLastMissouri = 31,

        /// <summary>
        /// -1 is outside the 0-39 input range.
        /// </summary>
        kGPIAll = -1
    }
}
