/*
 * Lists near and far cut and fill key sources, with None first.
 */
namespace MMS_Master.Pages
{
    public enum E_UIKeySource
    {
        None,
        NearCut,
        NearFill,
        FarCut,
        FarFill
    };
}
