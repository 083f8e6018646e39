/*
 * Resource type codes run 1 to 5; value 3 equals 1|2, so the codes are not combinable flags.
 */
namespace CplClient
{
    public enum E_PhysicalResourceType
    {
        kResourceME = 0x1,
        kResourceInput = 0x02,
        kResourceOutput = 0x03,
        kResourceModularIO = 0x04,
        kResourceImageStore = 0x05,
    }
}
