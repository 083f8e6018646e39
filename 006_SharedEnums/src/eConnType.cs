namespace SharedEnums
{
    public enum eConnType
    {
        /// <summary>
        /// First member, so a default or uninitialised value reads as invalid.
        /// </summary>
        kConnInvalid,
        kConnRdp,
        kConnTcp
    }
}
