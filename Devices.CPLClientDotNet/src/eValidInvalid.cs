/*
 * Two-state flag where kInvalid is 0, so a default-initialized value reads as invalid.
 */
namespace Devices.CPLClientDotNet
{
     public enum eValidInvalid
     {
          kInvalid = 0,
          kValid = 1
     }
}
