/*
 * VTRs 1-10 are numbered 0-9, with kVTRAll following as 10.
 */
namespace Devices.CPLClientDotNet
{
    public enum VTRIDType
    { 
        kVTR1 = 0,
        kVTR2,
        kVTR3,
        kVTR4,
        kVTR5,
        kVTR6,
        kVTR7,
        kVTR8,
        kVTR9,
        kVTR10,
        kVTRAll
    }
}
