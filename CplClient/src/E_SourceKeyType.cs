/*
 * Source key types run 0 to 2: zero is both default and none, and lum at 2 is last.
 */
using System;

namespace CplClient
{
    public enum E_SourceKeyType
    {
        kSourceDefaultKeyType = 0,
        kSourceFirstKeyType = 0,      // Undefined/None Key Type
        kSourceNone = kSourceFirstKeyType,
        kSourceChroma = 1,      // I/O 
        kSourceLum = 2,         // I/O
        kSourceLastKeyType = 2,
    }
}
