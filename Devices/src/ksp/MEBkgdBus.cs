/*
 * Holds a static, shared six-element integer array open to the whole assembly.
 */
using CplClient;
using SharedEnums;
using LogNut;

namespace Devices.ksp
{
    internal static class MEBkgdBus
    {
        public static int[] bussArray = new int[6];
    }
}
