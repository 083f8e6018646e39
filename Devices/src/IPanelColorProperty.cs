/*
 * Exposes a panel item's colour as a generic IProperty value.
 */
using System.Windows.Media;

namespace Devices
{
    public interface IPanelColorProperty
    {
        IProperty Color { get; }
    }
}
