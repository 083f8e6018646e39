/*
 * Fourteen members are numbered 0 to 13 by position. kSystemUnconnected sits among them at 3
 * rather than at an end, so only appending keeps the existing values.
 */
namespace SharedEnums
{
    public enum eSystemModel : int
    {
        kSystemKalypso = 0,
        kSystemZodiac,
        kSystemKalypsoHD,
        kSystemUnconnected,
        kSystemMissouri,
        kSystemTaKO,
        kSystemKayenneElite,
        kSystemKarreraElite,
        kSystemKayenneSchooner,
        kSystemKarreraSchooner,
        kSystemSlapshot,
        kSystemMustang,
        kSystemSalsa,
        kSystemMocha,
    }
}
