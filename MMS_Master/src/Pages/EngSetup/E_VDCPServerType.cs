namespace MMS_Master.Pages.EngSetup
{
    public enum E_VDCPServerType
    { 
        /// <summary>
        /// Generic is 0 and Daktronics is 7; Max, Min and Default are aliases of those values, so
        /// Enum.GetName may return either name.
        /// </summary>
        Generic = 0,
        ASC300,
        Thunder,
        System360,
        Airspace,
        Profile,
        ClickEffects,
        Daktronics,

        // Max value must not change
        Max = Daktronics,

        // Min value must not change
        Min = Generic,

        // enum values to describe the data structure can be defined this way
        All = Daktronics + 1,
        /// <summary>
        /// All is 8, one past Daktronics, which matches the count of server types from Generic to
        /// Daktronics.
        /// </summary>
        Default = Generic
    }
}
