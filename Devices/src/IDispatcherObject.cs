/*
 * Exposes the WPF Dispatcher that belongs to an object implementing this interface.
 */
using System.Windows;
using System.Windows.Threading;

namespace Devices
{
  public interface IDispatcherObject
  {
    Dispatcher Dispatcher { get; }
  }
}
