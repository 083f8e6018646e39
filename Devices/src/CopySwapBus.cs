/*
 * Sends copy, swap and undo requests for buses as copy-swap events through the shared CPL command
 * channel, and exposes a nested device whose state reports whether a bus holds an inhibit on bus
 * linking. Each operation builds a CopySwapItem with both DIDs left as _NULL plus the caller's
 * action, option, source and destination values, then sends it under this device's DID.
 */
using System;

using SharedEnums;
using LogNut;
using CplClient;
using Devices.CplParameters;


namespace Devices
{
  public class CopySwapBus : CopySwapBase
  {
    /// <summary>
    /// Reads the inhibit flag from its own device state, separate from the outer bus device's
    /// state.
    /// </summary>
    public class BusInhibiting : DeviceBase
    {
      public BusInhibiting(string Name, E_DID DID)
        : base(Name, DID)
      {
      }
      public IProperty DoesBusHoldInhibitBusLinking
      {
        get { return State[E_PID.kPID_CopySwapBuses_DoesBusHoldInhibitBusLinking]; }
      }
    }

    private BusInhibiting _busInhibit;
    public BusInhibiting BusInhibit
    {
      get { return _busInhibit; }
      set { _busInhibit = value; }
  }

    /// <summary>
    /// The inhibit device always gets a fixed name and DID, whatever the outer device is called; if
    /// creating it throws, the exception is logged and BusInhibit stays null.
    /// </summary>
    public CopySwapBus(string Name, E_DID DID) : base(Name, DID)
    {
      try
      {
        _busInhibit = new BusInhibiting("CopySwapBuses", E_DID.kDID_BusCopySwap);
      }
      catch (Exception ex)
      {
        LogNut.LogManager.LogException(ex);
      }
    }

    public void Copy(int srcAction, int dstAction, int source, int dest, int option)
    {
      CopySwapItem copySwapItem = this.CreateCopySwapItem(eCopySwapAction.CS_COPY, E_DID._NULL, E_DID._NULL, srcAction, dstAction, option, source, dest);
      CPLProvider.Instance.Command.SetEventCopySwap(E_EID.kEID_CopySwap, this.DID, copySwapItem, 25);

    }

    public void Swap(int srcAction, int dstAction, int source, int dest, int option)
    {
      CopySwapItem copySwapItem = this.CreateCopySwapItem(eCopySwapAction.CS_SWAP, E_DID._NULL, E_DID._NULL, srcAction, dstAction, option, source, dest);
      CPLProvider.Instance.Command.SetEventCopySwap(E_EID.kEID_CopySwap, this.DID, copySwapItem, 25);

    }

    public void Undo(int srcAction, int dstAction, int source, int dest, int option)
    {
      CopySwapItem copySwapItem = this.CreateCopySwapItem(eCopySwapAction.CS_UNDO, E_DID._NULL, E_DID._NULL, srcAction, dstAction, option, source, dest);
      CPLProvider.Instance.Command.SetEventCopySwap(E_EID.kEID_CopySwap, this.DID, copySwapItem, 25);

    }

  }
}
