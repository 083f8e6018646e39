/*
 * Odd is 1, even 2 and any 3, the OR of both; no member holds 0.
 */
namespace Devices.CPLClientDotNet
{
     public enum eVideoFieldDominance
     {
          kFieldDominanceOdd = 1,
          kFieldDominanceEven = 2,
          kFieldDominanceAny = 3
     }
}
