/*
 * Only two values exist: 0 for default, first and normal, and 1 for last and DVE channel.
 */
namespace CplClient
{
    public enum E_AuxOutputType
    {
        kAuxOutputTypeDefault = 0,
        kAuxOutputTypeFirst = kAuxOutputTypeDefault,
        kAuxOutputNormal = kAuxOutputTypeFirst, 
        kAuxOutputTypeLast,
        kAuxDveChannel = kAuxOutputTypeLast
    }
}
