/*
 * Gives typed set, get and event calls against the native adapter pointer handed over by
 * CPLClient. Set and event calls go straight to NativeClient, converting the PID, DID and set type
 * enums to native integer widths. There is no direct native read, so each get call starts a worker
 * thread. That thread makes a one-shot subscription for the PID and DID, waits up to five seconds
 * for a callback to deliver the value, unsubscribes, and hands back the boxed value for
 * conversion. Event payloads are copied into unmanaged memory, which is freed once the native call
 * returns.
 */
using System;
using SharedEnums;
using CplClient;
using System.Runtime.InteropServices;

namespace Devices.CPLClientDotNet
{
  //Class CPLCommand <-- These define the primary interface for devices!!!!!
  public class CPLCommand
  {
    /// <summary>
    /// Copy of the owning client's pointer; disposing the client does not clear it.
    /// </summary>
    unsafe CCPLClientAdapter* m_pCPLClient;

    unsafe internal CPLCommand(CCPLClientAdapter* p)
    {
      m_pCPLClient = p;
    }

    #region Set Commands
    /// <summary>
    /// Each setter converts PID to Int16, DID to uint and the set type to UInt16. A value outside
    /// those ranges makes Convert throw OverflowException before any native call is made.
    /// </summary>
    unsafe public short SetFloat(E_PID PID, E_DID DID, E_Cpl2SetType SetType, float Value)
    {
      return NativeClient.CPLClient_SetFloat(m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), Convert.ToUInt16(SetType), Value);
    }

    unsafe public short SetUInt16(E_PID PID, E_DID DID, E_Cpl2SetType SetType, UInt16 Value)
    {
      return NativeClient.CPLClient_SetUInt16(m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), Convert.ToUInt16(SetType), Value);
    }

    /// <summary>
    /// Takes a signed value and passes it to the same native UInt16 setter as the overload above.
    /// </summary>
    unsafe public short SetUInt16(E_PID PID, E_DID DID, E_Cpl2SetType SetType, Int16 Value)
    {
      return NativeClient.CPLClient_SetUInt16(m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), Convert.ToUInt16(SetType), Value);
    }


    unsafe public short SetUInt32(E_PID PID, E_DID DID, E_Cpl2SetType SetType, UInt32 Value)
    {
      return NativeClient.CPLClient_SetUInt32(m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), Convert.ToUInt16(SetType), Value);
    }

    /// <summary>
    /// Takes an int and passes it to the same native UInt32 setter as the overload above.
    /// </summary>
    unsafe public short SetUInt32(E_PID PID, E_DID DID, E_Cpl2SetType SetType, int Value)
    {
      return NativeClient.CPLClient_SetUInt32(m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), Convert.ToUInt16(SetType), Value);
    }


    unsafe public short SetBool(E_PID PID, E_DID DID, E_Cpl2SetType SetType, bool Value)
    {
      return NativeClient.CPLClient_SetBool(m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), Convert.ToUInt16(SetType), Value);
    }

    unsafe public short SetInt16(E_PID PID, E_DID DID, E_Cpl2SetType SetType, Int16 Value)
    {
      return NativeClient.CPLClient_SetInt16(m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), Convert.ToUInt16(SetType), Value);
    }


    unsafe public short SetInt32(E_PID PID, E_DID DID, E_Cpl2SetType SetType, int Value)
    {
      return NativeClient.CPLClient_SetInt32(m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), Convert.ToUInt16(SetType), Value);
    }

    // pVoid... don't use this unless you mean it!
    unsafe public short SetpVoid(E_PID PID, E_DID DID, E_Cpl2SetType SetType, void* Value, Int16 ValSize)
    {
      // Value must point to at least ValSize readable bytes for the whole call. The caller keeps
      // ownership of that memory.
      return NativeClient.CPLClient_SetpVoid(m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), Convert.ToUInt16(SetType), Value, ValSize);
    }


    unsafe public short SetpChar(E_PID PID, E_DID DID, E_Cpl2SetType SetType, string Value)
    {
      return NativeClient.CPLClient_SetpChar(m_pCPLClient, Convert.ToInt16(PID), Convert.ToUInt32((uint)DID), Convert.ToUInt16(SetType), Value);
    }

    /// <summary>
    /// Turns the subscription callback into a blocking read. Its events are set once and never
    /// reset, so each Get method builds a fresh instance for every read.
    /// </summary>
    private class GetValueThread
    {
      /// <summary>
      /// Written on the callback thread and read by the caller only after threadEventReturn is set.
      /// It stays null if no value arrives in time.
      /// </summary>
      private object internalValue;
      unsafe private CCPLClientAdapter* m_pCPLClient;
      private E_PID m_PID;
      private E_DID m_DID;
      /// <summary>
      /// threadEvent is set by either handler when a value arrives. threadEventReturn is set by Run
      /// once cleanup is finished, which releases Start.
      /// </summary>
      System.Threading.ManualResetEvent threadEvent;
      System.Threading.ManualResetEvent threadEventReturn;
      /// <summary>
      /// Becomes false only when Run's five-second wait expires.
      /// </summary>
      bool isNotTimeOut;

      unsafe public GetValueThread(CCPLClientAdapter* pCPLClient, E_PID PID, E_DID DID)
      {
        m_pCPLClient = pCPLClient;
        m_PID = PID;
        m_DID = DID;
        threadEvent = new System.Threading.ManualResetEvent(false);
        threadEventReturn = new System.Threading.ManualResetEvent(false);
        isNotTimeOut = true;
      }

      public short GetValue(out object returnValue)
      {
        // The value is read only after Start returns, by which point the worker has finished
        // writing it.
        short result = Start();
        returnValue = internalValue;
        return result;
      }

      public short Start()
      {
        System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(Run));
        thread.Start();
        // This wait has no limit of its own; the five-second bound comes from the wait inside Run.
        threadEventReturn.WaitOne();

        int result = 0;
        // Success returns 0. A timeout turns 0 into ~0, which is -1 as a short.
        if (isNotTimeOut == false)
          result = ~result;

        return (short)result;
      }

      unsafe public void Run()
      {
        // Two callbacks are registered: sub's own, which raises Receive into Handler after a
        // GetOnce request for this PID and DID, and a raw registration bound to GetValueHandler.
        // Whichever fires first stores the value and wakes the wait.
        CPLSubscription sub = new CPLSubscription(m_pCPLClient);
        sub.Receive += new CPLSubscription.ReceiveEventHandler(this.Handler);
        sub.Subscribe(m_PID, m_DID, E_SubscribeFlags.eSub_GetOnce);

        // set up the C++ delegate and bind to the eventual C# function...
        ReceiveIssueHandler receiveIssue = new ReceiveIssueHandler(GetValueHandler);

        // Setup a subscription, to our sub-class implementation...
        int SubscriptionID = NativeClient.CPLClient_Subscribe(this.m_pCPLClient, receiveIssue);

        // Need to put a timeout across here, because we don't want to wait forever...
        isNotTimeOut = threadEvent.WaitOne(5000, false);
        // Runs after the wait whether or not a value arrived. Destroy unregisters sub's callback
        // and nulls its pointer.
        sub.Destroy();
        // The native side may call receiveIssue until it is unsubscribed, so it is kept alive to here.
        NativeClient.CPLClient_Unsubscribe(this.m_pCPLClient, SubscriptionID);
        GC.KeepAlive(receiveIssue);
        // Set last, so Start returns only after both registrations have been removed.
        threadEventReturn.Set();
      }

      public void GetValueHandler(int SubscriptionID, EventNameEventArgs e)
      {
        internalValue = e.Value;
        threadEvent.Set();
      }

      public void Handler(object sender, EventNameEventArgs e)
      {
        internalValue = e.Value;
        threadEvent.Set();
      }
    }


    #endregion

    #region Get Commands

    /// <summary>
    /// On a timeout retValue is null, and Convert.ToSingle(null) yields 0, so the caller gets 0
    /// with a result of -1. The other Get methods behave the same way.
    /// </summary>
    unsafe public short GetFloat(E_PID PID, E_DID DID, out float returnValue)
    {
      object retValue = null;
      GetValueThread getValueThread = new GetValueThread(m_pCPLClient, PID, DID);
      short result = getValueThread.GetValue(out retValue);
      // A boxed value that does not convert to the requested type makes Convert throw, for example
      // FormatException for non-numeric text.
      returnValue = Convert.ToSingle(retValue);
      return result;
    }

    unsafe public short GetBool(E_PID PID, E_DID DID, out bool returnValue)
    {
      object retValue = null;
      GetValueThread getValueThread = new GetValueThread(m_pCPLClient, PID, DID);
      short result = getValueThread.GetValue(out retValue);
      returnValue = Convert.ToBoolean(retValue);
      return result;
    }

    unsafe public short GetInt16(E_PID PID, E_DID DID, out Int16 returnValue)
    {
      object retValue = null;
      GetValueThread getValueThread = new GetValueThread(m_pCPLClient, PID, DID);
      short result = getValueThread.GetValue(out retValue);
      returnValue = Convert.ToInt16(retValue);
      return result;
    }

    unsafe public short GetInt32(E_PID PID, E_DID DID, out Int32 returnValue)
    {
      object retValue = null;
      GetValueThread getValueThread = new GetValueThread(m_pCPLClient, PID, DID);
      short result = getValueThread.GetValue(out retValue);
      returnValue = Convert.ToInt32(retValue);
      return result;
    }

    unsafe public short GetUInt16(E_PID PID, E_DID DID, out UInt16 returnValue)
    {
      object retValue = null;
      GetValueThread getValueThread = new GetValueThread(m_pCPLClient, PID, DID);
      short result = getValueThread.GetValue(out retValue);
      returnValue = Convert.ToUInt16(retValue);
      return result;
    }

    unsafe public short GetUInt32(E_PID PID, E_DID DID, out UInt32 returnValue)
    {
      object retValue = null;
      GetValueThread getValueThread = new GetValueThread(m_pCPLClient, PID, DID);
      short result = getValueThread.GetValue(out retValue);
      returnValue = Convert.ToUInt32(retValue);
      return result;
    }


    unsafe public short GetpChar(E_PID PID, E_DID DID, out string returnValue)
    {
      object retValue = null;
      GetValueThread getValueThread = new GetValueThread(m_pCPLClient, PID, DID);
      short result = getValueThread.GetValue(out retValue);
      // A null value from a timeout becomes an empty string here.
      returnValue = Convert.ToString(retValue);
      return result;
    }


    #endregion

    #region Event...

    /// <summary>
    /// Copies data into a fixed 500-byte unmanaged buffer and sends the buffer with nSize. A type
    /// that matches no branch is sent with the buffer as allocated.
    /// </summary>
    unsafe public short SetEvent(E_EID EID, E_DID DID, object data, Int16 nSize)
    {
			bool bIsEnum = true;

      IntPtr buffer = Marshal.AllocHGlobal(500);

      // Branch order matters. Enums are also value types and would otherwise reach StructureToPtr.
      // The (byte[]) cast throws InvalidCastException for other array types, and unboxing to int
      // throws for enums whose underlying type is not int.
      if (data.GetType().IsArray)
      {
        Marshal.Copy((byte[])data, 0, buffer, nSize);
      }
			else if (data.GetType().IsEnum == bIsEnum)
			{
				// Enums are sent as four bytes whatever size was passed in; other non-array value
				// data is written into the buffer and sent with the given size.
				Marshal.WriteInt32(buffer, 0, (int)data);
				nSize = 4;
			}
			else if (data.GetType().IsValueType)
			{
				// The false argument is correct because the buffer is fresh and has no old
				// contents to free. The structure's marshalled size must fit within the 500 bytes.
				Marshal.StructureToPtr(data, buffer, false);
			}

      // EID is narrowed to Int16 before the uint cast, so a negative value wraps, for example -1
      // becomes 4294967295.
      short result = NativeClient.CPLClient_SetEvent(m_pCPLClient, (uint)Convert.ToInt16(EID), Convert.ToUInt32((uint)DID), buffer.ToPointer(), nSize, 0);
      // The buffer is freed as soon as the call returns, so the native side must not keep the
      // pointer.
      Marshal.FreeHGlobal(buffer);
      return result;
    }

    unsafe public short SetEventCopySwap(E_EID EID, E_DID DID, CopySwapItem data, Int16 nSize)
    {
      // The item goes out as its fields packed in declaration order; like an enum event, the size
      // sent is the item's own whatever size was passed in.
      System.IO.MemoryStream stream = new System.IO.MemoryStream();
      // BinaryWriter writes primitive fields little-endian with no padding between them, so the
      // buffer holds exactly the sum of the field sizes.
      System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
      writer.Write(data.nFormat);
      writer.Write(data.nCommand);
      writer.Write(data.nOption);
      writer.Write(data.SrcAction);
      writer.Write(data.DestAction);
      writer.Write(data.lSrcDID);
      writer.Write(data.lDestDID);
      writer.Write(data.SrcSourceID);
      writer.Write(data.DestSourceID);
      writer.Write(data.SrcMemDelimeter);
      byte[] bytes = stream.ToArray();

      IntPtr buffer = Marshal.AllocHGlobal(bytes.Length);
      Marshal.Copy(bytes, 0, buffer, bytes.Length);
      // The buffer is sized to the bytes rather than to a fixed 500, and it is freed once the call
      // returns.
      short result = NativeClient.CPLClient_SetEvent(m_pCPLClient, (uint)Convert.ToInt16(EID), Convert.ToUInt32((uint)DID), buffer.ToPointer(), (short)bytes.Length, 0);
      Marshal.FreeHGlobal(buffer);
      return result;
    }


    #endregion


    unsafe public short SetString(string text)
    {
      // StringToHGlobalAnsi makes a null-terminated ANSI copy of the text, and the copy is freed
      // after the call.
      IntPtr buffer = Marshal.StringToHGlobalAnsi(text);
      sbyte* cTextOut = (sbyte*)buffer.ToPointer();
      short result = (short)NativeClient.CPLClient_SetString(m_pCPLClient, cTextOut, 0);
      Marshal.FreeHGlobal(buffer);
      return result;
    }
  }
}
