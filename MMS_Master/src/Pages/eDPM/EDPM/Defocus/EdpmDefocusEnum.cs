/*
 * Defocus modes and the parameter groups a defocus control selects.
 */
namespace MMS_Master.Pages.eDPM.EDPM.Defocus
{
    public enum DefocusMode
    {
        Off,
        Defocus,
        DPlus,
        DMinus
    }

    public enum ParamType
    {
        Defocus,
        NAMMatte,
        Curve,
        None
    }
}
