/*
 * System models are numbered from 0 in declaration order, from kSystemKalypso at 0 to
 * kSystemKarreraElite at 7.
 */
using System;

namespace CplClient
{
    public enum E_SystemModel
    {
        kSystemKalypso = 0,	 
	    kSystemZodiac,
        kSystemKalypsoHD,  // Obsolete model name for Enchilta
        kSystemUnconnected,
        kSystemMissouri,
        kSystemTaKO,
        kSystemKayenneElite,
        kSystemKarreraElite
    }
}
