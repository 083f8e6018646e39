/*
 * Picks the background generator: matte at 0, wash at 1, or all at 2.
 */
namespace CplClient
{
    public enum E_BkgdGenMatteGen
    {
        BkgdGenMatteGen,
        BkgdGenWashGen,
        BkgdGenMatteAll
    }
}
