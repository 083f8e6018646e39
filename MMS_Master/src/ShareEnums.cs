/*
 * Flags enums for share results, permissions and types. SharePermission values combine by bitwise
 * OR, so Read|Write is 3, and All is 127, which covers bits 0 to 6. ShareType.Special is
 * int.MinValue, with only the sign bit set.
 */
using System;

namespace MMS_Master
{
    [Flags]
    public enum ShareError
    {
        Success = 0,
        Access_Denied = 5,
        Not_Enough_Memory = 8,
        Invalid_Parameter = 87,
        Invalid_Name = 123,
        Invalid_Level = 124,
        Base = 2100,
        UnknownDevDir = 2116,
        RedirectedPath = 2117,
        DuplicateShare = 2118,
        NetNameNotFound = 2310,
    }

    [Flags]
    public enum SharePermission
    {
        Read = 1,
        Write = 2,
        Create = 4,
        All = 127,
    }

    [Flags]
    public enum ShareType
    {
        Disk = 0,
        Printer = 1,
        Device = 2,
        IPC = 3,
        Special = -2147483648,
    }
}
