/*
 * Wraps one native callback registration on the shared adapter pointer. The constructor registers
 * SubscriptionHandler and keeps the returned subscription ID. Subscribe then requests a PID and
 * DID under that ID, and each native callback is forwarded to Receive listeners with this object
 * as sender. Destroy or Dispose unregisters the ID and nulls the pointer.
 */
using System;
using SharedEnums;
using CplClient;

namespace Devices.CPLClientDotNet
{
  /// <summary>
  /// Summary description for CPLSubscription.
  /// </summary>
  public class CPLSubscription : IDisposable
  {
    private ReceiveEventHandler _Receive = null;

    /// <summary>
    /// add and remove lock on the instance. Raising the event copies the delegate first, so a
    /// concurrent remove cannot null it between the check and the call.
    /// </summary>
    public event ReceiveEventHandler Receive
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        _Receive = (CPLSubscription.ReceiveEventHandler)System.Delegate.Combine(_Receive, value);
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        _Receive = (CPLSubscription.ReceiveEventHandler)System.Delegate.Remove(_Receive, value);
      }
    }

    protected void raise_Receive(object value0, EventNameEventArgs value1)
    {
      CPLSubscription.ReceiveEventHandler ev = _Receive;
      if (null != ev)
      {
        ev(value0, value1);
      }
    }

    public delegate void ReceiveEventHandler(object sender, EventNameEventArgs e);
    private int			m_SubscriptionID;
    private CPLListSubscription		m_refList;
    unsafe private CCPLClientAdapter* m_pCPLClient;
    /// <summary>
    /// Kept in a field so the delegate handed to native code stays reachable for as long as this
    /// object does.
    /// </summary>
    private ReceiveIssueHandler m_issueHandler = null;

    unsafe private void DestroyObject()
    {
      // Destroy nulls the pointer, so a Dispose after Destroy does nothing.
      if (m_pCPLClient != null)
      {
        Destroy();
      }
    }

    /// <summary>
    /// Leaves the pointer set, so a later Destroy or Dispose unregisters the same ID again.
    /// </summary>
    unsafe public void Unsubscribe()
    {
      NativeClient.CPLClient_Unsubscribe(this.m_pCPLClient, this.m_SubscriptionID);
      // Make unmanaged call...
    }

    /// <summary>
    /// Requests PID and DID under the ID obtained in the constructor. Operation picks the mode,
    /// such as the GetOnce used by CPLCommand's reads.
    /// </summary>
    unsafe public void Subscribe(SharedEnums.E_PID PID, SharedEnums.E_DID DID, SharedEnums.E_SubscribeFlags Operation)
    {
      // Setup a new subscription...
      NativeClient.CPLClient_Subscribe(this.m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), this.m_SubscriptionID, Convert.ToInt16(Operation));
    }
    


    unsafe public void Destroy()
    {
      NativeClient.CPLClient_Unsubscribe(this.m_pCPLClient, this.m_SubscriptionID);
      m_pCPLClient = null;
    }

    public CPLListSubscription List
    {
      get { return m_refList; }
    }


    unsafe internal CPLSubscription(CCPLClientAdapter* pClient)
    {
      m_pCPLClient = pClient;
      
      // With a null pointer no callback is registered and the ID stays 0.
      if (pClient != null)
      {
        m_issueHandler = new ReceiveIssueHandler(SubscriptionHandler);
        m_SubscriptionID = NativeClient.CPLClient_Subscribe(m_pCPLClient, m_issueHandler);
      }
    }

    private void SubscriptionHandler(int SubscriptionID, EventNameEventArgs e)
    {
      ReceiveEventHandler handler = this._Receive;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    #region IDisposable Members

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
