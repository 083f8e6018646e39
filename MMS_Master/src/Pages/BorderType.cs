namespace MMS_Master.Pages
{
    /// <summary>
    /// Border mode of a key, with the values of SharedEnums.eKeyBorderlineKeyBorder.
    /// </summary>
    public enum BorderType
    {
        kNone = 0,
        kBorder = 1,
        kShadow = 2,
        kExtrude = 3,
        kOutline = 4
    }
}
