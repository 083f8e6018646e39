/*
 * Transition engines 1 and 2 are 0 and 1, and all is 2.
 */
namespace Devices.CPLClientDotNet
{
    public enum TransEngIDType 
    {
        kTransEng1 = 0,
        kTransEng2,
        kTransEngAll
    }
}
