namespace SharedEnums
{
    /// <summary>
    /// kInvalid is 0, so a default or unset value of this type reads as invalid.
    /// </summary>
    public enum eValidInvalid
    {
        //
        // Summary:
        //     Represents invalid
        kInvalid = 0,
        //
        // Summary:
        //     Represents valid
        kValid = 1
    }

}
