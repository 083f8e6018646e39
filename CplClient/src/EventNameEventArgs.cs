/*
 * Carries one received item: the DID and PID that identify it, and its value held as object.
 */
using System;
using SharedEnums;

namespace CplClient
{
	/************************************************************
	 * C#: EventArgs objects
	 * 
	 ************************************************************/
	public class EventNameEventArgs
	{
		public E_DID DID;
		public E_PID PID;
		public object Value;
	}

}
