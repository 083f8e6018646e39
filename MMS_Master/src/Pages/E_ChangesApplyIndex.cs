namespace MMS_Master.Pages
{
    /// <summary>
    /// The bit of each colour in a colour corrector's changes-apply value (A red, B green, C blue),
    /// as PageHelper.GetChangeApplyCheckedStatus reads it.
    /// </summary>
    public enum E_ChangesApplyIndex
    {
        A = 1,
        B = 2,
        C = 4
    }
}
