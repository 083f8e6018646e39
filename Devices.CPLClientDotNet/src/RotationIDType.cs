/*
 * Rotation parameters: angle is 0, speed 1, magnitude 2, all 3.
 */
namespace Devices.CPLClientDotNet
{
    public enum RotationIDType
    {
        kRotationAngle = 0,
        kRotationSpeed,
        kRotationMagnitude,
        kRotationAll
    }
}
