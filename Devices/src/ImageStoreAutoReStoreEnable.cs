/*
 * Wraps a device whose state holds one property, the image store auto-enable setting, read by
 * property ID.
 */
using SharedEnums;
using LogNut;
using CplClient;
using Devices.CplParameters;

namespace Devices
{
  public class ImageStoreAutoReStoreEnable : DeviceBase
  {
    public ImageStoreAutoReStoreEnable(string Name, E_DID DID)
      : base(Name, DID)
    {

    }

    public IProperty ImageStoreAutoEnable
    {
      get { return State[E_PID.kPID_IMAGESTORE_IMAGESTOREAUTOENABLE]; }
    }
  }
}
