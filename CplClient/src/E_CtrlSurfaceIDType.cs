/*
 * Control surfaces 1 to 4 take the values 0 to 3; surface 1 is the default and All is 4.
 */
namespace CplClient
{
    public enum E_CtrlSurfaceIDType
    {
        kCtrlSurfaceDefault,
        kCtrlSurface1 = kCtrlSurfaceDefault,
        kCtrlSurface2, 
        kCtrlSurface3, 
        kCtrlSurface4,  
        kCtrlSurfaceAll 
    }
}
