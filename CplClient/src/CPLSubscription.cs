/*
 * Wraps a lower-level subscription so that callers get Receive events whose values are recast by
 * runtime type, and so that failures are logged instead of thrown. The constructor that takes a
 * lower-level subscription hooks its Receive event. The parameterless one sets design-time mode,
 * in which every method returns without touching the wrapped object, which stays null. Subscribe
 * and Unsubscribe forward to the wrapped subscription and log any exception, while Destroy and
 * Dispose forward to it directly.
 */
using System;
using System.Linq;
using System.Text;
using SharedEnums;

namespace CplClient
{
	public class CPLSubscription : IDisposable
	{
		private Devices.CPLClientDotNet.CPLSubscription mCplSubscription;
		private bool mDisposed;
		private bool _isDesignTime;

		/// <summary>
		/// Registers CplSub_Receive on the given subscription, so its events are re-raised through
		/// this object's Receive; Dispose later disposes that subscription.
		/// </summary>
		internal CPLSubscription(Devices.CPLClientDotNet.CPLSubscription CplSub)
		{
			_isDesignTime = false;
			mCplSubscription = CplSub;
			mDisposed = false;
			mCplSubscription.Receive += new Devices.CPLClientDotNet.CPLSubscription.ReceiveEventHandler(CplSub_Receive);
		}
		/// <summary>
		/// Leaves mCplSubscription null, which is why every member checks _isDesignTime before
		/// using it.
		/// </summary>
		internal CPLSubscription()
		{
			_isDesignTime = true;
		}
		/// <summary>
		/// Outside design-time mode, detaches the handler, unsubscribes, then disposes the wrapped
		/// subscription.
		/// </summary>
		~CPLSubscription()
		{
			if (!_isDesignTime)
			{
				mCplSubscription.Receive -= new Devices.CPLClientDotNet.CPLSubscription.ReceiveEventHandler(CplSub_Receive);
				Unsubscribe();
				Dispose();
			}
		}

		// Events and delegate
		public delegate void ReceiveEventHandler(Object sender, EventNameEventArgs e);
		public event ReceiveEventHandler Receive;

		/// <summary>
		/// Builds a new argument object that copies DID, PID and the recast Value, then raises
		/// Receive. Any exception, including one thrown by a Receive handler, is logged with the
		/// DID, PID and value type and does not propagate.
		/// </summary>
		private void CplSub_Receive(Object sender, EventNameEventArgs e)
		{
			if (_isDesignTime)
				return;

			// Declared before the try so the catch can report whichever IDs were read before the
			// failure; otherwise they keep their default values.
			E_DID l_DID = default(E_DID);
			E_PID l_PID = default(E_PID);
			
			Type oType = null;
			try
			{
				EventNameEventArgs l_Args = new EventNameEventArgs();
				oType = e.Value.GetType(); // for debugging...
				l_Args.DID = e.DID; l_DID = l_Args.DID;
				l_Args.PID = e.PID; l_PID = l_Args.PID;
				Recast(e.Value, out l_Args.Value);
				// Receive is null when it has no handlers, so it is raised only when at least one
				// is attached.
				if (Receive != null)
					Receive(sender, l_Args);
			}
			catch (Exception ex)
			{
				StringBuilder l_Msg = new StringBuilder("CPLSubscription.CplSub_Receive FAILED: ");
				l_Msg.Append(" DID = "); l_Msg.Append(l_DID);
				l_Msg.Append(" PID = "); l_Msg.Append(l_PID);
				l_Msg.Append(" TYPE = "); l_Msg.Append(oType);
				l_Msg.Append(" MESSAGE: "); l_Msg.Append(ex.Message);
				l_Msg.Append(" STACK: "); l_Msg.Append(ex.StackTrace);
				if (ex.InnerException != null)
				{
					l_Msg.Append(" INNER MESSAGE: "); l_Msg.Append(ex.InnerException.Message);
					l_Msg.Append(" INNER STACK: "); l_Msg.Append(ex.InnerException.StackTrace);
				}
				LogNut.LogManager.LogException(l_Msg.ToString(), ex);
			}
		}

		/************************************************************
		 * C#: methods
		 * 
		 ************************************************************/
		public void Destroy()
		{
			if (!_isDesignTime)
			{
				mCplSubscription.Destroy();
			}
		}
		public void Dispose()
		{
			Dispose(true);
		}
		/// <summary>
		/// mDisposed makes repeated calls harmless, so the wrapped subscription is disposed at most
		/// once.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!mDisposed)
			{
				if (disposing)
				{
					// free managed resources
					if (!_isDesignTime)
					{
						mCplSubscription.Dispose();
					}
				}
			}
			mDisposed = true;
		}
		/// <summary>
		/// Exceptions from the wrapped call are logged and swallowed, so the caller gets no signal
		/// that the subscription failed.
		/// </summary>
		public void Subscribe(E_PID PID, E_DID DID, E_SubscribeFlags Operation)
		{
			if (!_isDesignTime)
			{
				try
				{
					mCplSubscription.Subscribe(PID, DID, Operation);
				}
				catch (Exception ex)
				{
					LogNut.LogManager.LogException("in CPLSubscription.Subscribe", ex);
				}
			}
		}
		public void Unsubscribe() 
		{
			if (!_isDesignTime)
			{
				try
				{
					mCplSubscription.Unsubscribe();
				}
				catch (Exception ex)
				{
					LogNut.LogManager.LogException("in CPLSubscription.Unsubscribe", ex);
				}
			}
		}
		/// <summary>
		/// Each branch casts value to its own runtime type and stores it as object again, so
		/// newValue keeps the type of value, and unmatched types pass through unchanged. value must
		/// not be null, because GetType is called on it.
		/// </summary>
		private void Recast(Object value, out Object newValue)
		{
			Type l_Type = value.GetType();
			if (l_Type == typeof(Float))
				newValue = (Float)value;
			else if (l_Type == typeof(IRE))
				newValue = (IRE)value;
			else if (l_Type == typeof(Percent))
				newValue = (Percent)value;
			else if (l_Type == typeof(CycleSecFrame))
				newValue = (CycleSecFrame)value;
			else if (l_Type == typeof(SPercent))
				newValue = (SPercent)value;
			else if (l_Type == typeof(SecFrame))
				newValue = (SecFrame)value;
			else if (l_Type == typeof(Degree))
				newValue = (Degree)value;
			else
				newValue = value;
		}
	}
}
