/*
 * A single object type, with the value 0.
 */
namespace SharedEnums {
    public enum eSourceRulesObjectType : int {
        kSourceRulesObjectType = 0
    }
}
