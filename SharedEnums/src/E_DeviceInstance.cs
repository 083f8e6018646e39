namespace SharedEnums
{
    /// <summary>
    /// The instance field of an E_DID, bits 8 to 11, counted from 0: the second instance adds 256, as a
    /// generator's Color2 or a part 2 does.
    /// </summary>
    public enum E_DeviceInstance
    {
        #region DIN_1
        DIN_1 = 0x100,
        #endregion
    }
}
