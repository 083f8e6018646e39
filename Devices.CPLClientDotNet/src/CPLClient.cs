/*
 * Wraps one native client adapter in a disposable managed object. The constructor allocates and
 * initialises the adapter, records whether its socket layer was started, and gives the same raw
 * pointer to a CPLCommand; each subscription created later gets that pointer too. Connection, file
 * load and save, scaling and registration calls pass the stored pointer straight to NativeClient.
 * Dispose cleans up the socket layer, deletes the adapter and nulls this object's pointer. The
 * command and the subscriptions keep their own copies of the pointer, so they must not be used
 * after Dispose.
 */
using System;
using SharedEnums;

namespace Devices.CPLClientDotNet
{
	/// <summary>
	/// Implement a IDisposable object for the CPLClient..
	/// </summary>
	unsafe public class CPLClient : IDisposable
	{
		string			  m_Name;
		/// <summary>
		/// Native adapter pointer shared with Command and with every subscription made here. It is
		/// null if allocation returned null, and again after DestroyObject.
		/// </summary>
		CCPLClientAdapter*              m_pCPLClient;
		CPLCommand m_command;
		bool m_bWinsockInitialized;

		public CPLClient(string Name)
		{
      m_Name = Name;

      // Allocation and construction are separate native calls. If construction throws, the raw
      // block is released with the same size argument before the exception is rethrown.
      CCPLClientAdapter* pAdapter = (CCPLClientAdapter*)NativeClient.CCPLClientAdapter_new(16u);
      try
      {
        // A null allocation leaves the pointer null, and the constructor still goes on to query it
        // and build the command with it.
        if (pAdapter == null)
          m_pCPLClient = null;
        else
          m_pCPLClient = NativeClient.CCPLClientAdapter_init_ctor(pAdapter, Name);
      }
      catch
      {
        NativeClient.CCPLClientAdapter_delete(pAdapter, 16u);
        throw;
      }
      // This flag alone decides whether DestroyObject calls the socket cleanup.
      m_bWinsockInitialized = NativeClient.CCPLClientAdapter_WSInitialized(m_pCPLClient);
      m_command = new CPLCommand(m_pCPLClient);

    }

    // DESTROY CPLCLIENT
    unsafe private void DestroyObject()
    {
      // Socket cleanup needs the adapter, so it runs before the delete.
      if (m_bWinsockInitialized)
        NativeClient.CCPLClientAdapter_CleanUpWinsock(m_pCPLClient);

      if (m_pCPLClient != null)
        NativeClient.CCPLClientAdapter_delete(m_pCPLClient, 1);

      // With the pointer and the flag cleared, a second Dispose makes no native calls.
      m_pCPLClient = null;
      m_bWinsockInitialized = false;
    }


    // Connection...  
    public bool Connect(string Address, int Port, int SourcePort, eConnType connType)
		{
      bool ret = false;
      // If the native open throws, the exception is only traced and false is returned. After open
      // returns normally, the caller is blocked for three seconds.
      try
      {
        ret = NativeClient.CCPLClientAdapter_open(m_pCPLClient, Address, Port, SourcePort, (short)connType);
        System.Threading.Thread.Sleep(3000);
      }
      catch (System.Exception e)
      {
        System.Diagnostics.Trace.WriteLine("CPLClient::Connect FAILED!  IP=" + Address + " Port=" + Port.ToString() + " sourcePort=" + SourcePort.ToString(), "ERROR");
      }
      return ret;
    }

    /**************************************************************
     * Synopsis: Alternative version to connect to my IR Device
     **************************************************************/
       public bool Connect(string Address, int Port, eConnType connType)
    {
      // Unlike the overload above, this one takes no source port and has no catch, so a native
      // exception reaches the caller.
      bool ret = NativeClient.CCPLClientAdapter_open_noSource(m_pCPLClient, Address, Port, (short)connType);
      System.Threading.Thread.Sleep(3000);
      return ret;
    }


    // CLOSE CONNECTION...
    public bool Close()
    {
      bool ret = false;
      // Close only ends the connection; the adapter itself lives until Dispose. A null pointer
      // gives false without any native call.
      CCPLClientAdapter* client = m_pCPLClient;

      if (client != null)
        ret = NativeClient.CCPLClientAdapter_close(client);

      return ret;
		}

    // CREATE SUBSCRIPTION METHOD
    public CPLSubscription CreateSubscription()
    {
      // Each call builds a new subscription, which registers its own callback with the adapter in
      // its constructor.
      return new CPLSubscription(m_pCPLClient);
    }

    // CREATE SUBSCRIPTION METHOD
    public CPLListSubscription CreateListSubscription()
    {
      return new CPLListSubscription(m_pCPLClient);
    }

    // REGISTER MESSAGE CALLBACK FUNCTION...
    public int RegisterMessage(int hWnd)
    {
      return NativeClient.CCPLClientAdapter_RegisterMessage(m_pCPLClient, hWnd);
    }

    // UNSUBSCRIBE...
    unsafe public short Unsubscribe(int callbackID)
    {
      return NativeClient.CPLClient_Unsubscribe(m_pCPLClient, callbackID);
		}

		// LOAD...
    unsafe public short Load(short fileType, UInt16 flags, UInt32 device, UInt32 ipAddr, string pFileName, UInt16 returnId)
    {
      return NativeClient.CPLClient_Load(m_pCPLClient, fileType, flags, device, ipAddr, pFileName, returnId);
    }

    // LOAD REGISTERS...
    unsafe public short LoadReg(short fileType, UInt16 flags, UInt32 device, UInt32 ipAddr, string pFileName, UInt32 levels, UInt16 beginReg, UInt16 endReg, short offsetReg, UInt16 returnId)
    {
      return NativeClient.CPLClient_LoadReg(m_pCPLClient, fileType, flags, device, ipAddr, pFileName, levels, beginReg, endReg, offsetReg, returnId);
    }

    // SAVE...
    unsafe public short Save(short fileType, UInt16 flags, UInt32 device, UInt32 ipAddr, string pFileName, UInt16 returnId)
    {
      return NativeClient.CPLClient_Save(m_pCPLClient, fileType, flags, device, ipAddr, pFileName, returnId);
    }

    // SAVE REGISTERS...
    unsafe public short SaveReg(short fileType, UInt16 flags, UInt32 device, UInt32 ipAddr, string pFileName, UInt32 levels, UInt16 beginReg, UInt16 endReg, UInt16 returnId)
    {
      return NativeClient.CPLClient_SaveReg(m_pCPLClient, fileType, flags, device, ipAddr, pFileName, levels, beginReg, endReg, returnId);
    }

    // UILITY FUNCTIONS...
    public double Scale(E_PID nPid, E_DID nDid)
    {
      // PID is narrowed through Int16 to ushort and DID is cast to uint. A PID outside the Int16
      // range makes Convert throw OverflowException.
      return NativeClient.CPLClient_Scale(m_pCPLClient, (ushort)Convert.ToInt16(nPid), Convert.ToUInt32((uint)nDid));
    }

    public double ScaleJoy(E_PID nPid, E_DID nDid)
    {
      // Uses the same argument conversion as Scale.
      return NativeClient.CPLClient_ScaleJoy(m_pCPLClient, (ushort)Convert.ToInt16(nPid), Convert.ToUInt32((uint)nDid));
    }

    unsafe public int SetStatusHandle(int hWnd)
    {
      return NativeClient.CCPLClientAdapter_SetStatusHandle(m_pCPLClient, hWnd);
    }

    public CPLCommand Command
    {
      get { return m_command; }
    }

    unsafe public bool EnableDllLogging(string loggingPath)
    {
      bool result = false;
      try
      {
        // A native exception is traced and reported as false.
        result = NativeClient.CPLClient_EnableLogging(m_pCPLClient, loggingPath);
      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.WriteLine("CPLClient::EnableDllLogging FAILED!", "ERROR");
      }

      return result;
    }
    #region IDisposable Members

    /// <summary>
    /// No finalizer is declared, so the adapter is released only when Dispose is called.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
        DestroyObject();
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);                // disable finalize operator
    }

    #endregion
  }
}
