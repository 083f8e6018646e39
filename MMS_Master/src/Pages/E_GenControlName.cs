/*
 * Names of generator controls: box, keyer wipe, opacity, size and flip-flop.
 */
namespace MMS_Master.Pages
{
    public enum E_GenControlName
    {
        Box,
        KeyerWipe,
        Opacity,
        Size,
        FlipFlop
    }
}
