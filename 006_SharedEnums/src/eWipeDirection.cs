namespace SharedEnums
{
    /// <summary>
    /// Specifies the wipe direction
    /// </summary>
    public enum eWipeDirection 
    {
        /// <summary>
        /// Forward is 0, so an unset value of this type runs forward.
        /// </summary>
        kForward = 0, //!< Forward
        kReverse = 1 //!< Backward
    };
}
