/*
 * Carries one sub-delegation: a DID, six parameter group strings, an untyped TID value, a type
 * string and integer keyer, background and ME numbers, all read-write.
 */
using SharedEnums;
namespace EMS.Interfaces.Pages
{
    public interface ISubDelegation
    {
        E_DID DID { set; get; }
        string ParameterGroup1 { set;get; }
        string ParameterGroup2 { set; get; }
        string ParameterGroup3 { set; get; }
        string ParameterGroup4 { set; get; }
        string ParameterGroup5 { set; get; }
        string ParameterGroup6 { set; get; }
        object TIDValue { set; get; }
        string SpopType { set; get; }
        int Keyer { set; get; }
        int Background { set; get; }
        int ME { set; get; }
    }
}
