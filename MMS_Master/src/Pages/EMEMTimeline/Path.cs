/*
 * Path settings: Linear, SLinear, Curve and Hold, plus Tension, Continuity, Bias and Type.
 */
namespace MMS_Master.Pages.EMEMTimeline
{
    public enum Path
    {
        Linear,
        SLinear,
        Curve,
        Hold,
        Tension,
        Continuity,
        Bias,
        Type
    }
}
