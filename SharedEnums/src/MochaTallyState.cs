namespace SharedEnums
{
    /// <summary>
    /// Determine mocha tally sensor state (available/not available)
    /// </summary>
    public enum MochaTallyState
    {
        /// <summary>
        /// Sensor status not yet determined
        /// </summary>
        kMochaTallyOff, 
        
        /// <summary>
        /// Sensor is available
        /// </summary>
        kMochaTallyLow,

        /// <summary>
        /// Sensor is definitively not available
        /// </summary>
        kMochaTallyHigh,

        /// <summary>
        /// Sensor status not determinable - error
        /// </summary>
        kMochaTallyInvalid
    }
}
