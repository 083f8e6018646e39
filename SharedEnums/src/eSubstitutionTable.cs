/*
 * Sixteen tables take the values 0 to 15, so table n has value n-1.
 */
namespace SharedEnums {
    public enum eSubstitutionTable : int {
        kSubstitutionTable1 = 0,
        kSubstitutionTable2,
        kSubstitutionTable3,
        kSubstitutionTable4,
        kSubstitutionTable5,
        kSubstitutionTable6,
        kSubstitutionTable7,
        kSubstitutionTable8,
        kSubstitutionTable9,
        kSubstitutionTable10,
        kSubstitutionTable11,
        kSubstitutionTable12,
        kSubstitutionTable13,
        kSubstitutionTable14,
        kSubstitutionTable15,
        kSubstitutionTable16,

        /// <summary>
        /// kSubstitutionTableNone takes 16, one past the last table, which lets
        /// kSubstitutionTableCount share its value.
        /// </summary>
        kSubstitutionTableNone,                     // # substitution tables

        /// <summary>
        /// First and Last bound the valid tables at 0 and 15, and None lies outside that range.
        /// </summary>
        kSubstitutionTableFirst = kSubstitutionTable1,
        kSubstitutionTableLast = kSubstitutionTable16,
        kSubstitutionTableCount = kSubstitutionTableNone,
    }
}
