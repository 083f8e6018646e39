/*
 * Force and mask 1 share 0, and inhibit and mask 2 share 1.
 */
namespace Devices.CPLClientDotNet
{
    public enum MaskIDType
    {
        kMaskForce = 0,
        kMask1 = 0,
        kMaskInhibit,
        kMask2 = 1,
        /// <summary>
        /// kMaskAll follows kMask2 as 2.
        /// </summary>
        kMaskAll
    }
}
