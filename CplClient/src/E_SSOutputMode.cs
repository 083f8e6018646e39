/*
 * Output modes are numbered 0 (progressive) through 3 (frame).
 */
namespace CplClient
{
    public enum E_SSOutputMode
    {
        kShowProgressive = 0,
        kShowFieldOne,
        kShowFieldTwo,
        kShowFrame
    }
}
