/*
 * Exposes a device's video and key interpolation settings as properties read from its device
 * state, with a resizer variant that adds resizer key settings.
 */
using System;

using SharedEnums;
using LogNut;
using CplClient;
using Devices.CplParameters;

namespace Devices
{
  public class Interpolation : DeviceBase
  {
    private  E_DID did;
    private  DeviceState state;
    
    /// <summary>
    /// Caches the base State and DID in fields; if that throws, the exception is logged, state
    /// stays null and each getter of this class then throws on use.
    /// </summary>
    public Interpolation(string Name, E_DID DID)
      : base(Name, DID)
    {
      try
      {
        state = State;
        did = DID;
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }

    public IProperty VideoMode
    {
      get { return state[E_PID.kPID_INTERPOLATION_VIDEO_MODE]; }
    }

    public IProperty VideoMotionThreshold
    {
      get { return state[E_PID.kPID_INTERPOLATION_VIDEO_MOTION_THRESHOLD]; }
    }

    public IProperty KeyMode
    {
      get { return state[E_PID.kPID_INTERPOLATION_KEY_MODE]; }
    }

    public IProperty KeyMotionThreshold
    {
      get { return state[E_PID.kPID_INTERPOLATION_KEY_MOTION_THRESHOLD]; }
    }
  }

  public class ResizerInterpolation : Interpolation
  {
    public ResizerInterpolation(string name, E_DID did) : base(name, did)
    {
    }

    /// <summary>
    /// Unlike the base getters, these read State directly rather than the cached field.
    /// </summary>
    public IProperty ResizerKeyMode
    {
      get { return State[E_PID.kPID_RESIZER_INTERPOLATION_KEY_MODE]; }
    }

    public IProperty ResizerKeyMotionThreshold
    {
      get { return State[E_PID.kPID_RESIZER_INTERPOLATION_KEY_MOTION_THRESHOLD]; }
    }
  }

}
