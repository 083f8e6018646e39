/*
 * Managed wrapper over a native parameter value, either borrowed from a client callback pointer or
 * allocated as a 40-byte block and set up by a ucppValueInit overload. GetType reads the native
 * kind code, and Value uses it to pick the matching getter and box the payload. Binary reading and
 * rebuilding go through unmanaged ANSI buffers in the same way as for parameter lists. ID is
 * managed-only state that the client sets before it raises its events.
 */
using System;
using System.Runtime.InteropServices;
namespace Devices.UcppDotNet
{
	public class ParameterValueDotNet
	{
		/// <summary>
		/// Native kind codes; Value casts the code from GetType to this enum, so any code outside
		/// it falls to the default and yields null.
		/// </summary>
		public enum Type
		{
			kString = 83,
			kNumeric = 73,
			kBoolean = 66,
			kFloat = 70,
			kInvalid = 78
		}


		private unsafe ParameterValue* parameterValue;

		/// <summary>
		/// Never passed to the native side; the client fills it from the callback's ID.
		/// </summary>
		private string id;

		internal unsafe ParameterValueDotNet(ParameterValue* value)
		{
			this.parameterValue=value;
		}

		public unsafe ParameterValueDotNet(float value)
		{
			// Each constructor allocates the same 40-byte block, and the overload of ucppValueInit picks the
			// stored kind.
			ParameterValue* memory=(ParameterValue*)Module1.@new(40);
			try
			{
				// A null block leaves the pointer null; if init throws, the block is freed before
				// the exception is rethrown.
				this.parameterValue=memory!=null ? Module1.ucppValueInit(memory, value) : null;
			}
			catch
			{
				Module1.delete(memory,40);
				throw;
			}
		}

		public unsafe ParameterValueDotNet(bool value)
		{
			ParameterValue* memory=(ParameterValue*)Module1.@new(40);
			try
			{
				this.parameterValue=memory!=null ? Module1.ucppValueInit(memory, value) : null;
			}
			catch
			{
				Module1.delete(memory,40);
				throw;
			}
		}

		public unsafe ParameterValueDotNet(int value)
		{
			ParameterValue* memory=(ParameterValue*)Module1.@new(40);
			try
			{
				this.parameterValue=memory!=null ? Module1.ucppValueInit(memory, value) : null;
			}
			catch
			{
				Module1.delete(memory,40);
				throw;
			}
		}

		/// <summary>
		/// Creates a value with no payload, using the parameterless ucppValueInit overload.
		/// </summary>
		public unsafe ParameterValueDotNet()
		{
			ParameterValue* memory=(ParameterValue*)Module1.@new(40);
			try
			{
				this.parameterValue=memory!=null ? Module1.ucppValueInit(memory) : null;
			}
			catch
			{
				Module1.delete(memory,40);
				throw;
			}
		}

		/// <summary>
		/// Allocates bufferSize unmanaged bytes, lets the native side fill them, reads them back as
		/// ANSI up to the first zero byte, frees them and returns the native result.
		/// </summary>
		public unsafe int GetBinaryValue(ref string buffer, int bufferSize)
		{
			IntPtr data = Marshal.AllocHGlobal(bufferSize);
			var value = Module1.ucppValueGetBinary(this.parameterValue, (sbyte*)data, bufferSize);
			buffer = Marshal.PtrToStringAnsi(data);
			Marshal.FreeHGlobal(data);
			return value;
		}

		/// <summary>
		/// The string goes to unmanaged ANSI memory for the native call, and data is reassigned
		/// from that memory before it is freed.
		/// </summary>
		public unsafe int CreateFromBinary(ref string data, int size)
		{
			IntPtr text = Marshal.StringToHGlobalAnsi(data);
			var value=Module1.ucppValueCreateFromBinary(this.parameterValue,(sbyte*)text,size);
			data = Marshal.PtrToStringAnsi(text);
			Marshal.FreeHGlobal(text);
			return value;
		}

		/// <summary>
		/// Hides object.GetType with a parameterless method that returns the native kind code as an
		/// sbyte; Value relies on this one.
		/// </summary>
		public unsafe sbyte GetType()
		{
			return Module1.ucppValueGetType(this.parameterValue);
		}

		public string ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		/// <summary>
		/// The native payload boxed by kind: string, int, bool or float; null for kInvalid.
		/// </summary>
		public unsafe object Value
		{
			get
			{
				switch((Type)this.GetType())
				{
					case Type.kString:
						// The native characters are read as signed bytes up to a zero byte through
						// the string(sbyte*) constructor.
						return new string(Module1.ucppValueGetString(this.parameterValue));
					case Type.kNumeric:
						return Module1.ucppValueGetNumeric(this.parameterValue);
					case Type.kBoolean:
						// Booleans are read through the numeric getter, and any non-zero number
						// becomes true.
						return Module1.ucppValueGetNumeric(this.parameterValue)!=0;
					case Type.kFloat:
						return Module1.ucppValueGetFloat(this.parameterValue);
					default:
						return null;
				}
			}
		}

		internal unsafe ParameterValue* GetParameterValue()
		{
			return this.parameterValue;
		}
	}
}
