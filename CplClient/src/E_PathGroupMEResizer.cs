/*
 * Resizer path groups are numbered from 0 (locate) to 5 (background color) in declaration order.
 */
namespace CplClient
{
    public enum E_PathGroupMEResizer
    {
        PathGroupMEResizerLocate,
        PathGroupMEResizerAspect,
        PathGroupMEResizerCrop,
        PathGroupMEResizerEdgePin,
        PathGroupMEResizerBorder,
        PathGroupMEResizerBkgdColor
    }
}
