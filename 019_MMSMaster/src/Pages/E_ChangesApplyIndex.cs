namespace MMS_Master.Pages
{
    /// <summary>
    /// Which of the three colour-corrector knob rows a change applies to.
    /// </summary>
    public enum E_ChangesApplyIndex
    {
        A = 0,
        B = 1,
        C = 2
    }
}
