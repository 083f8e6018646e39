namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Enumeration to determine delay(time) type
    /// </summary>
    public enum DelayTimeType
    {
        /// <summary>
        /// Field is 0 and therefore the default value; None is the last member, value 4.
        /// </summary>
        Field,        
        Frame,
        Second,
        UserPause,
        None,
    }
}
