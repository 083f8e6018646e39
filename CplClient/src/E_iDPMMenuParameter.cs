/*
 * Menu parameters run from Skew at 3 to SplitMirror at 9; Glow then restarts at 15, and Resizer
 * ends at 20.
 */
using System.Net.Sockets;
using CplClient;
using CsLib.CsUtility;
using LogNut;

namespace CplClient
{
    public enum E_iDPMMenuParameter
    {
        Skew = 3,
        Crop,
        Interpolation,
        Shadow,
        Blur,
        Kurl,
        SplitMirror,
        Glow = 15,
        Defocus,
        OutputRecursive,
        Corner,
        OutsideBorder,
        Resizer
    }
}
