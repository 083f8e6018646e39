/*
 * Wraps a device whose state holds the image store automatic save and load settings, exposed as
 * two properties read from the device state by property ID.
 */
using SharedEnums;
using LogNut;
using CplClient;
using Devices.CplParameters;

namespace Devices
{
  public class ImageStoreAutoReStoreSaveLoad : DeviceBase
  {
    public ImageStoreAutoReStoreSaveLoad(string Name, E_DID DID)
      : base(Name, DID)
    {
    }

    public IProperty ImageStoreAutoReStoreSave
    {
      get { return State[E_PID.kPID_IMAGESTORE_IMAGESTOREAUTOSAVE]; }
    }

    public IProperty ImageStoreAutoReStoreLoad
    {
      get { return State[E_PID.kPID_IMAGESTORE_IMAGESTOREAUTOLOAD]; }
    }
  }
}
