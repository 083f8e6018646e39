/*
 * VDCP name length handling: none, variable-length names or fixed-length names.
 */
namespace MMS_Master.Pages.EngSetup
{
    public enum E_VDCPNameLength
    {
        None,
        VarNames,
        FixedNames
    }
}
