namespace SharedEnums
{
    public enum eIpStreamNumber
    {
        /// <summary>
        /// Implicitly numbered 0 and 1.
        /// </summary>
        kIpStreamType_1,
        kIpStreamType_2
    }
}
