/*
 * Managed wrapper over a native parameter list pointer, either borrowed from a server's call
 * callback or built in an 8-byte block from Module1.@new and set up by ucppListInit. Values are
 * added by their runtime type, and the list can be written out to, or rebuilt from, a binary form
 * carried in ANSI strings. GetParameterList hands the pointer to CallFunctionId.
 */
using Devices.UcppDotNet;
using System;
using System.Runtime.InteropServices;
namespace Devices.UcppDotNet
{
	public partial class ParameterListDotNet
	{
		private unsafe ParameterList* parameterList;

		internal unsafe ParameterListDotNet(ParameterList* value)
		{
			this.parameterList = value;
		}

		public unsafe ParameterListDotNet()
		{
			ParameterList* memory=(ParameterList*)Module1.@new(8);
			try
			{
				// A null block leaves the pointer null; if init throws, the block is freed with
				// its size before the exception is rethrown.
				this.parameterList=memory!=null ? Module1.ucppListInit(memory) : null;
			}
			catch
			{
				Module1.delete(memory,8);
				throw;
			}
		}

		/// <summary>
		/// Dispatches on the runtime type name: only int, bool, float and string are added, any
		/// other type is silently skipped, and a null value throws at GetType.
		/// </summary>
		public void AddValue(string name, object value)
		{
			var type=value.GetType();
			if(type.Name.Equals("Int32"))
			{
				this.AddNumeric(name,Convert.ToInt32(value));
			}
			else if(type.Name.Equals("Boolean"))
			{
				this.AddBoolean(name,Convert.ToBoolean(value));
			}
			else if(type.Name.Equals("Single"))
			{
				this.AddFloat(name,(float)value);
			}
			else if(type.Name.Equals("String"))
			{
				this.AddString(name,value.ToString());
			}
		}

		/// <summary>
		/// Allocates bufferSize unmanaged bytes, lets the native side fill them, copies them into
		/// buffer up to the first zero byte, frees them and returns the native result.
		/// </summary>
		public unsafe int GetBinary(ref string buffer, int bufferSize)
		{
			IntPtr data = Marshal.AllocHGlobal(bufferSize);
			var value = Module1.ucppListGetBinary(this.parameterList, (sbyte*)data, bufferSize);
			buffer = Marshal.PtrToStringAnsi(data);
			Marshal.FreeHGlobal(data);
			return value;
		}

		/// <summary>
		/// The string is copied to unmanaged ANSI memory for the native call, and data is
		/// reassigned from that memory before it is freed.
		/// </summary>
		public unsafe int CreateFromBinary(ref string data, int size)
		{
			IntPtr text = Marshal.StringToHGlobalAnsi(data);
			var value=Module1.ucppListCreateFromBinary(this.parameterList,(sbyte*)text,size);
			data = Marshal.PtrToStringAnsi(text);
			Marshal.FreeHGlobal(text);
			return value;
		}

		internal unsafe ParameterList* GetParameterList()
		{
			return this.parameterList;
		}
	}
}
