/*
 * Two node kinds: the system node at 0 and kIS05Node at 1.
 */
namespace SharedEnums {
    public enum eSystemNode : int {
        kSystemNode = 0,
        kIS05Node
    }
}
