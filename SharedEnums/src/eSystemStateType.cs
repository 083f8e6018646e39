/*
 * Default state at 0, suites at 1 and all at 2.
 */
namespace SharedEnums {
    public enum eSystemStateType : int {
        kSystemStateDefault = 0,
        kSystemStateSuites,
        kSystemStateAll
    }
}
