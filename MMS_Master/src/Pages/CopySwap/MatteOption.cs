/*
 * Matte choices: fill, PTNBorder, shadow and glow, numbered from zero.
 */
namespace MMS_Master.Pages.CopySwap
{
    public enum MatteOption
    {
        Fill,           //0
        PTNBorder,      //1
        Shadow,         //2
        Glow            //3
    }
}
