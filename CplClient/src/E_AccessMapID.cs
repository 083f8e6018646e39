/*
 * Numbers the access maps from -1 up to 10, with kAccessMapAll at 10, one past kAccessMapEIC2B.
 */
namespace CplClient
{
    public enum E_AccessMapID
    {
        kMenuUnInitVal      = -1,
        kAccessMapNonDef    = 0,
        kAccessMapDefault   = 1,
        /// <summary>
        /// The work buffer base shares value 1 with the default map, so the two names compare
        /// equal.
        /// </summary>
        kAccessMapWorkBufBase   = kAccessMapDefault,
        kAccessMap1A        = 2,  
        kAccessMap1B        = 3,
        kAccessMap2A        = 4,
        kAccessMap2B        = 5,
        kAccessMapEIC1A     = 6,
        kAccessMapEIC1B     = 7,
        kAccessMapEIC2A     = 8,
        kAccessMapEIC2B     = 9,
        kAccessMapAll       = 10
    }
}
