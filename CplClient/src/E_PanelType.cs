/*
 * Panel types: zero is unknown, and known types count up from 1.
 */
namespace CplClient
{
    public enum E_PanelType
    {
        PanelUnknownType = 0,
        MEPanelType4 = 1,
        MEPanelType2,
        StdAuxPanelType,
        MEAuxPanelType2,
        ZodPanelType
    };
}
