/*
 * Names three resolution modes; kUnknownMode is 0, the default value of an unset field.
 */
namespace Devices
{
    public enum ResolutionMode
    {
        kUnknownMode = 0,
        kStdMode = 1,
        k1080pMode = 2
    }
}
