/*
 * Exposes the HDR stage cube settings as properties of a single fixed device: input and output
 * mode and colour space, LUT type, number, file name and name, and import control.
 */
using System;

using SharedEnums;
using LogNut;
using CplClient;
using Devices.CplParameters;

namespace Devices
{
  public class HDR_Manager : DeviceBase
  {
    public HDR_Manager()
      : base("HDR_Manager", E_DID.kDID_StageHDR_Manager)
    {
    }

    /// <summary>
    /// Instead of building its own state, looks up the shared state registered for this DID in the
    /// global device state factory; on failure it logs the exception and returns null as the state.
    /// </summary>
    protected override DeviceState CreateDeviceState()
    {
      try
      {
        return CplPidManager.Instance.GlobalDeviceStateFactory.Find(this.DID);
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
        return null;
      }
    }

    public IProperty CubeInputMode
    {
      get { return State[E_PID.kPID_StageHDR_CUBE_INPUT_MODE]; }
    }

    public IProperty CubeInputColorSpace
    {
      get { return State[E_PID.kPID_StageHDR_CUBE_INPUT_COLOR_SPACE]; }
    }

    public IProperty CubeOutputMode
    {
      get { return State[E_PID.kPID_StageHDR_CUBE_OUTPUT_MODE]; }
    }

    public IProperty CubeOutputColorSpace
    {
      get { return State[E_PID.kPID_StageHDR_CUBE_OUTPUT_COLOR_SPACE]; }
    }

    public IProperty CubeLUTType
    {
      get { return State[E_PID.kPID_StageHDR_CUBE_LUT_TYPE]; }
    }

    public IProperty CubeLUTNumber
    {
      get { return State[E_PID.kPID_StageHDR_CUBE_LUT_NUMBER]; }
    }

    public IProperty CubeFileName
    {
      get { return State[E_PID.kPID_StageHDR_CUBE_LUT_FILE_NAME]; }
    }

    public IProperty CubeLUTName
    {
      get { return State[E_PID.kPID_StageHDR_CUBE_LUT_NAME]; }
    }

    public IProperty CubeImportControl
    {
      get { return State[E_PID.kPID_StageHDR_CUBE_IMPORT_CONTROL]; }
    }
  }
}
