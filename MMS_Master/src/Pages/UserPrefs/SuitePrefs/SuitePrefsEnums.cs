using System;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// multi preview mode
    /// </summary>
    public enum E_MultiPvwMode
    {
        /// <summary>
        /// Values run from 0 to 6 in declaration order.
        /// </summary>
        MuPvwModePreviews4,
        MuPvwModePrograms4,
        MuPvwModePvwPgrms4,
        MuPvwModePriSecKeys12,
        MuPvwModePgmPvwKeys14,
        MuPvwModePriPvwPgmK14,
        MuPvwModeSchoonerAPvwKeys24
    }

    /// <summary>
    /// partition type
    /// </summary>
    public enum E_PartitionType
    {
        Pri,
        Sec,
        SwPrv
    }

    /// <summary>
    /// selected parameter group
    /// </summary>
    public enum E_SelectedParamGroup
    {
        /// <summary>
        /// None is 4, after the four group members.
        /// </summary>
        PriSafeArea,
        PriCrosshair,
        SecSafeArea,
        SecCrosshair,
        None
    }

    /// <summary>
    /// selected safe area
    /// </summary>
    public enum E_SelectedSafeArea
    {
        /// <summary>
        /// default(E_SelectedSafeArea) is UserSafeArea (0), not None (-1).
        /// </summary>
        None = -1,
        UserSafeArea,
        Action,
        SMPTETitle,
        EBUTitle
    }
}
