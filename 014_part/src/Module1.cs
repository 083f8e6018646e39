/*
 * Provides low-level helpers for code that mixes native memory with managed code. It has a
 * size-checked allocator that aligns large blocks to 32 bytes, and accessors that read string and
 * tree objects through fixed byte offsets. It also has stream helpers that read and write TIFF
 * pages through libtiff. The output side turns packed 32-bit pixels into luma, chroma and alpha
 * values clamped to 0..255, writes them one scanline at a time, and can write an 84 by 48 averaged
 * thumbnail. The rest handles module start-up and shutdown: it keeps the current load-error
 * message in a GCHandle, counts lock users, grows encoded lists of exit callbacks under that lock
 * and runs them on unload. The node and string helpers only work together because they share
 * layouts: 24-byte nodes with the value at offset 16, and strings with size at 16 and capacity at
 * 20.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using b;

internal unsafe partial class Module1
{
	/// <summary>
	/// These fields are marked FixedAddressValueType, so a pointer taken to one keeps naming the
	/// same storage. The Reset methods further down put the Progress fields back to NotStarted and
	/// the flags back to 0 or false.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress _progress_1;

	/// <summary>
	/// DomainUnload swaps this from 0 to 1 with Interlocked.Exchange, so only the first unload
	/// event that finds it at 0 runs the exit callbacks.
	/// </summary>
	[FixedAddressValueType]
	internal static int _atexit_inprogress_1;

	[FixedAddressValueType]
	internal static Progress _progress;

	/// <summary>
	/// DomainUnload does nothing at all while this stays 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int _atexit_inprogress;

	[FixedAddressValueType]
	internal static Progress _PerThreadSafetyStruct_thread_progress;

	[FixedAddressValueType]
	internal static bool _isManagedCallerLocked;

	[FixedAddressValueType]
	internal static Progress _PerThreadSafetyStruct_global_progress;

	/// <summary>
	/// Both ends of the app-domain exit list are stored as EncodePointer results and must pass
	/// through DecodePointer before use. _initatexit_app_domain starts them equal, which means the
	/// list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Holds the IntPtr of a GCHandle as a raw pointer; GetLockObject returns null while this is
	/// null.
	/// </summary>
	[FixedAddressValueType]
	internal static void* _locktable;

	/// <summary>
	/// Counts AddLockReference calls not yet matched by ReleaseLockReference. It is reset to 0
	/// whenever a new lock object is created.
	/// </summary>
	[FixedAddressValueType]
	internal static int _locktable_auto_lock_count;

	/// <summary>
	/// Capacity in entries, not bytes. Each entry is taken as 4 bytes, so the 128-byte starting
	/// block holds 32.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Exit-list ends are kept only in encoded form, so every read decodes them and every update
	/// encodes them again before storing.
	/// </summary>
	[DllImport("KERNEL32.dll", ExactSpelling = true)]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* DecodePointer(void* _Ptr);

	[DllImport("KERNEL32.dll", ExactSpelling = true)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern void* EncodePointer(void* _Ptr);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxDetectRethrow(void* exceptionPointers);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __CxxUnregisterExceptionObject(void* storage, int rethrow);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxExceptionFilter(void* exceptionPointers, void* type, int flags, void* handler);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __ExceptionPtrDestroy(void* exceptionPtr);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void delete(void* pointer, uint size);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void delete(void* pointer);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __std_exception_copy(__std_exception_data* source, __std_exception_data* destination);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Xlength_error(sbyte* message);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Xout_of_range(sbyte* message);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Xlen();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __ExceptionPtrCopy(void* destination, void* source);

	/// <summary>
	/// Allocate checks the result of this call for null itself and does not rely on an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* @new(uint size);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* memmove(void* destination, void* source, uint count);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void delete_array(void* pointer, uint size);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __std_exception_destroy(__std_exception_data* data);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* _TIFFmalloc(int size);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void TIFFClose(tiff* tif);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int TIFFSetSubDirectory(tiff* tif, uint offset);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* new_array(uint size);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int TIFFReadScanline(tiff* tif, void* buffer, uint row, ushort sample);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int TIFFSetDirectory(tiff* tif, ushort directory);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern tiff* TIFFOpen(sbyte* fileName, sbyte* mode);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _TIFFfree(void* pointer);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int TIFFCreateDirectory(tiff* tif);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int TIFFWriteScanline(tiff* tif, void* buffer, uint row, ushort sample);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int TIFFWriteDirectory(tiff* tif);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void delete_array(void* pointer);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* _getFiberPtrId();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint milliseconds);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	internal static void ExceptionPtrDestroy(std.exception_ptr* self)
	{
		__ExceptionPtrDestroy(self);
	}

	/// <summary>
	/// Returns self after the native copy, so a call can be chained like an assignment.
	/// </summary>
	[SpecialName]
	internal static std.exception_ptr* ExceptionPtrAssign(std.exception_ptr* self, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}

	/// <summary>
	/// Placement form: no memory is taken, and the caller's address comes back unchanged. The
	/// matching delete below does nothing.
	/// </summary>
	internal static void* @new(uint _Size, void* _Where)
	{
		return _Where;
	}

	internal static void delete(void* _Ptr, void* _Where)
	{
	}

	/// <summary>
	/// Counts bytes up to the first zero byte: "abc" gives 3, and an empty string gives 0 without
	/// entering the loop. The first byte is read before any check, so the pointer has to be valid.
	/// </summary>
	internal static uint StringLength(sbyte* _First)
	{
		if (*_First == 0)
		{
			return 0u;
		}
		sbyte* end = _First;
		do
		{
			end++;
		}
		while (*end != 0);
		// The count is the distance from the start to the zero byte; for "abc" the end pointer
		// stops 3 bytes in.
		return (uint)(int)((nint)end - (nint)_First);
	}

	internal static sbyte* CopyChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		// A zero count returns the destination without calling memmove, so neither pointer is
		// touched in that case.
		return (_Count == 0) ? _First1 : ((sbyte*)memmove(_First1, _First2, _Count));
	}

	internal static void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal static void OrphanRange(std._Iterator_base0* self, void* last)
	{
	}

	/// <summary>
	/// Clears the first 32-bit word of self and ignores other completely.
	/// </summary>
	[SpecialName]
	internal static std._Container_base12* ContainerAssign(std._Container_base12* self, std._Container_base12* other)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Copies the parent's first word into the iterator. A null parent leaves the iterator
	/// unchanged.
	/// </summary>
	internal static void AdoptContainer(std._Iterator_base12* self, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)self = *(int*)_Parent;
		}
	}

	internal static std.ap* EmptyTupleInit(std.ap* self)
	{
		return self;
	}

	[SpecialName]
	internal static std.ap* EmptyTupleInit(std.ap* self, std.ap* other)
	{
		return self;
	}

	internal static void* Allocate(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
	{
		if (_Count == 0)
		{
			return null;
		}
		if (uint.MaxValue / _Sz < _Count)
		{
			_Xlen();
		}
		void* result;
		uint size = _Count * _Sz;
		if (_Try_aligned_allocation && 4096u <= size)
		{
			// The 35 extra bytes leave room for up to 31 bytes of padding plus the 4-byte slot
			// that records the raw block. If the addition wraps past uint.MaxValue, blockSize
			// becomes smaller than size and _Xlen is called.
			uint blockSize = size + 35u;
			if (blockSize <= size)
			{
				_Xlen();
			}
			void* block = @new(blockSize);
			if (block == null)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// Rounds block plus 35 down to a multiple of 32, then writes the raw block address in
			// the 4 bytes just before the result. For a block at 4096, 4131 rounds down to 4128
			// and 4096 is stored at 4124. That 32-byte gap lies within the 4 to 35 bytes
			// Deallocate accepts.
			result = (void*)(((nint)block + 35) & ~(nint)31);
			*(int*)((nint)result - 4) = (int)(nint)block;
		}
		else
		{
			result = @new(size);
			if (result == null)
			{
				_invalid_parameter_noinfo_noreturn();
			}
		}
		return result;
	}

	/// <summary>
	/// Must get the same count and element size as the matching Allocate, because the byte total
	/// alone picks the path. Totals below 4096 bytes go to delete as they are. Above that, the
	/// pointer must be 32-byte aligned, and the raw address stored 4 bytes before it must be lower
	/// and lie 4 to 35 bytes back. Any failed check calls _invalid_parameter_noinfo_noreturn;
	/// otherwise the raw block is what gets freed.
	/// </summary>
	internal static void Deallocate(void* _Ptr, uint _Count, uint _Sz)
	{
		if (_Count > uint.MaxValue / _Sz)
		{
			_invalid_parameter_noinfo_noreturn();
		}
		if (4096u <= _Count * _Sz)
		{
			if (((nint)_Ptr & 31) != 0)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// Reads back the address written by the aligned path of Allocate. With the earlier
			// numbers, a pointer of 4128 yields 4096 and an offset of 32.
			uint block = (uint)(*(int*)((nint)_Ptr - 4));
			if (!(block < (nuint)_Ptr))
			{
				_invalid_parameter_noinfo_noreturn();
			}
			uint offset = (uint)(int)((nint)_Ptr - (nint)block);
			if (4u > offset)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			if (offset > 35u)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			_Ptr = (void*)block;
		}
		delete(_Ptr);
	}

	[SpecialName]
	internal static std.bj* TagAssign(std.bj* self, std.bj* other)
	{
		return self;
	}

	/// <summary>
	/// Two tree iterators are equal when they hold the same node pointer; no container is compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TreeIteratorEquals(std.af* self, std.af* _Right)
	{
		return *(std.cx**)self == *(std.cx**)_Right;
	}

	/// <summary>
	/// The element count is the second 32-bit word, after the head-node pointer at offset 0.
	/// </summary>
	internal static uint TreeSize(std.bu* self)
	{
		return (uint)(*(int*)((nint)self + 4));
	}

	internal static std.ae* TreeEnd(std.bu* self, std.ae* result)
	{
		*(std.cx**)result = *(std.cx**)self;
		return result;
	}

	/// <summary>
	/// Zeroes the head pointer and the count, then stores the result of rs in the head slot.
	/// TreeConstruct and TreeValConstruct repeat the same steps on the same layout, and
	/// TreeAllocateHead repeats only the last one.
	/// </summary>
	internal static std.bt* SetConstruct(std.bt* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(std.cx**)self = rs((std.da*)self);
		return self;
	}

	/// <summary>
	/// Calls pe with true and 0. The construct methods below call it with false after zeroing size
	/// and capacity.
	/// </summary>
	internal static void StringDestroy(std.bk* self)
	{
		pe(self, true, 0u);
	}

	/// <summary>
	/// Size at offset 16 and capacity at offset 20 are zeroed before pe runs. pf then receives the
	/// source and the length found by StringLength, so the source must end in a zero byte.
	/// </summary>
	internal static std.bk* StringConstruct(std.bk* self, sbyte* _Ptr)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		pe(self, false, 0u);
		pf(self, _Ptr, StringLength(_Ptr));
		return self;
	}

	/// <summary>
	/// Starts the same way as the pointer overload, then passes _Right to pf with offset 0 and
	/// count uint.MaxValue, the same arguments StringSet and StringAssign use.
	/// </summary>
	[SpecialName]
	internal static std.bk* StringConstruct(std.bk* self, std.bk* _Right)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		pe(self, false, 0u);
		pf(self, _Right, 0u, uint.MaxValue);
		return self;
	}

	internal static std.cx* IteratorNode(std.cw* self)
	{
		return *(std.cx**)self;
	}

	/// <summary>
	/// A node's value begins 16 bytes in. It follows the left, parent and right links at 0, 4 and 8
	/// and the two flag bytes at 12 and 13.
	/// </summary>
	internal static std.cy* IteratorDeref(std.ae* self)
	{
		return (std.cy*)((nint)(*(std.cx**)self) + 16);
	}

	internal static std.ae* IteratorInit(std.ae* self, std.cx* _Pnode, std.cz* _Plist)
	{
		*(std.cx**)self = _Pnode;
		return self;
	}

	internal static uint* TreeSizeRef(std.da* self)
	{
		return (uint*)((nint)self + 4);
	}

	internal static std.cx** TreeHeadRef(std.da* self)
	{
		return (std.cx**)self;
	}

	internal static std.cz* TreeContainer(std.da* self)
	{
		return (std.cz*)self;
	}

	internal static std.db* TreeComparator(std.da* self)
	{
		return (std.db*)self;
	}

	/// <summary>
	/// Frees the head node as one 24-byte element, the size every node helper here uses.
	/// </summary>
	internal static void FreeHeadNode(std.da* self)
	{
		Deallocate(*(void**)self, 1u, 24u);
	}

	/// <summary>
	/// The key is the first int of the value at offset 16; self is not read.
	/// </summary>
	internal static int* NodeKey(std.bu* self, std.cx* _Pnode)
	{
		return (int*)((nint)_Pnode + 16);
	}

	internal static std.dc* TreeLookupRange(std.bu* self, std.dc* result, int* _Keyval)
	{
		se(self, result, _Keyval);
		return result;
	}

	internal static std.ae* TreeLookup(std.bu* self, std.ae* result, int* _Keyval)
	{
		*(std.cx**)result = sf(self, _Keyval);
		return result;
	}

	internal static std.bu* TreeConstruct(std.bu* self, std.db* _Parg)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(std.cx**)self = rs((std.da*)self);
		return self;
	}

	/// <summary>
	/// Compares keys as plain ints, so equal keys are not less in either direction.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool KeyLess(std.db* self, int* _Left, int* _Right)
	{
		return *_Left < *_Right;
	}

	internal static std.dg* SelectAllocator(std.dg* self, std.dg* result, std._Nil nil)
	{
		return result;
	}

	/// <summary>
	/// String layout used throughout: bytes 0 to 15 hold either the characters inline or a heap
	/// pointer, size is at 16 and capacity at 20.
	/// </summary>
	internal static uint* StringSizeRef(std.di* self)
	{
		return (uint*)((nint)self + 16);
	}

	internal static std.dg* StringAllocator(std.di* self)
	{
		return (std.dg*)self;
	}

	internal static std.dg* StringAllocatorConst(std.di* self)
	{
		return (std.dg*)self;
	}

	/// <summary>
	/// Only size and capacity are zeroed; the 16 buffer bytes keep whatever they held.
	/// </summary>
	internal static std.di* StringValConstruct(std.di* self)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	internal static std.bk* StringAssign(std.bk* self, sbyte* _Ptr)
	{
		return pf(self, _Ptr, StringLength(_Ptr));
	}

	internal static std.cy* ForwardValue(std.cy* _Val)
	{
		return _Val;
	}

	internal static std.dp* TreePairValue(std.dn* self)
	{
		return (std.dp*)self;
	}

	internal static std.db* TreePairComparator(std.dn* self)
	{
		return (std.db*)self;
	}

	internal static std.cz* ValContainer(std.dp* self)
	{
		return (std.cz*)self;
	}

	internal static std.cy* IteratorArrow(std.ae* self)
	{
		return (std.cy*)((nint)(*(std.cx**)self) + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TreeIteratorNotEquals(std.af* self, std.af* _Right)
	{
		return *(std.cx**)self != *(std.cx**)_Right;
	}

	internal static std.af* ConstIteratorInit(std.af* self, std.cx* _Pnode, std.cz* _Plist)
	{
		*(std.cx**)self = _Pnode;
		return self;
	}

	internal static std.cz* TreeContainerConst(std.da* self)
	{
		return (std.cz*)self;
	}

	internal static void FreeNode(std.da* self, std.cx* _Pnode)
	{
		Deallocate(_Pnode, 1u, 24u);
	}

	internal static std.da* TreeValConstruct(std.da* self, std.db* _Parg)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(std.cx**)self = rs(self);
		return self;
	}

	internal static std.cy* NodeValue(std.cx* _Pnode)
	{
		return (std.cy*)((nint)_Pnode + 16);
	}

	internal static int* KeyOfValue(std.bu* self, std.cy* _Val)
	{
		return (int*)_Val;
	}

	internal static std.dg* StringPairAllocator(std.dz* self)
	{
		return (std.dg*)self;
	}

	internal static std.dg* StringPairAllocatorConst(std.dz* self)
	{
		return (std.dg*)self;
	}

	internal static std.ec* RebindAllocator(std.ec* self, std.ec* _Al)
	{
		return self;
	}

	/// <summary>
	/// Frees with element size 1, so the count must match the one given to AllocateChars, or the
	/// aligned and plain paths may disagree.
	/// </summary>
	internal static void DeallocateChars(std.dg* self, sbyte* _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 1u);
	}

	internal static uint* StringCapacityRef(std.di* self)
	{
		return (uint*)((nint)self + 20);
	}

	internal static uint* StringSizeRefConst(std.di* self)
	{
		return (uint*)((nint)self + 16);
	}

	internal static std.ea._Bxty* StringBuffer(std.di* self)
	{
		return (std.ea._Bxty*)self;
	}

	internal static std.ea* StringValBase(std.di* self)
	{
		return (std.ea*)self;
	}

	internal static std.ea* StringValBaseConst(std.di* self)
	{
		return (std.ea*)self;
	}

	/// <summary>
	/// Tells whether _Ptr points into the string's current characters. A capacity of 16 or more
	/// means the first word is a heap pointer; below that, the characters sit inline at self. The
	/// range runs from the data start up to but not including data plus size. With size 5, a
	/// pointer 5 bytes in counts as outside, and null returns false at once.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool StringContains(std.bk* self, sbyte* _Ptr)
	{
		if (_Ptr != null)
		{
			uint capacity = (uint)(*(int*)((nint)self + 20));
			sbyte* data = (16u <= capacity) ? *(sbyte**)self : (sbyte*)self;
			if ((nuint)_Ptr >= (nuint)data)
			{
				if ((nuint)(*(int*)((nint)self + 16) + (nint)data) > (nuint)_Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Limits a requested count to what lies after _Off. With size 10 and _Off 4, _Size 100 becomes
	/// 6 and _Size 3 stays 3.
	/// </summary>
	internal static uint ClampSuffixSize(std.bk* self, uint _Off, uint _Size)
	{
		uint remaining = (uint)(*(int*)((nint)self + 16)) - _Off;
		return (_Size > remaining) ? remaining : _Size;
	}

	internal static std.cw* UncheckedIteratorInit(std.cw* self, std.cx* _Pnode, std.cz* _Plist)
	{
		*(std.cx**)self = _Pnode;
		return self;
	}

	internal static std.dp* TreePairValueConst(std.dn* self)
	{
		return (std.dp*)self;
	}

	internal static std.cz* ValContainerConst(std.dp* self)
	{
		return (std.cz*)self;
	}

	/// <summary>
	/// Stepping forward and back is passed to ri and uw, which receive the iterator viewed as the
	/// unchecked kind. Both iterator kinds hold just one node pointer at offset 0.
	/// </summary>
	internal static std.af* ConstIteratorIncrement(std.af* self)
	{
		ri((std.cw*)self);
		return self;
	}

	internal static std.cy* ConstIteratorDeref(std.af* self)
	{
		return (std.cy*)((nint)(*(std.cx**)self) + 16);
	}

	internal static std.cy* NodeValueConst(std.cx* _Pnode)
	{
		return (std.cy*)((nint)_Pnode + 16);
	}

	/// <summary>
	/// Count and the 24-byte size must match the AllocateNodes call that produced the block.
	/// </summary>
	internal static void DeallocateNodes(std.eg* self, std.cx* _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 24u);
	}

	internal static uint* TreeSizeRefConst(std.da* self)
	{
		return (uint*)((nint)self + 4);
	}

	internal static std.eg* TreeNodeAllocator(std.da* self)
	{
		return (std.eg*)self;
	}

	internal static void TreeAllocateHead(std.da* self)
	{
		*(std.cx**)self = rs(self);
	}

	/// <summary>
	/// Node layout: left at 0, parent at 4, right at 8, a color byte at 12 and a nil flag at 13.
	/// EraseSubtree and the value helpers read these same offsets directly.
	/// </summary>
	internal static std.cx** NodeRight(std.cx* _Pnode)
	{
		return (std.cx**)((nint)_Pnode + 8);
	}

	internal static std.cx** NodeParent(std.cx* _Pnode)
	{
		return (std.cx**)((nint)_Pnode + 4);
	}

	internal static std.cx** NodeLeft(std.cx* _Pnode)
	{
		return (std.cx**)_Pnode;
	}

	internal static sbyte* NodeIsNil(std.cx* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 13);
	}

	internal static sbyte* NodeColor(std.cx* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 12);
	}

	/// <summary>
	/// The head node anchors the tree: its parent link is read as the root, its left link as the
	/// leftmost node and its right link as the rightmost.
	/// </summary>
	internal static std.cx** TreeRoot(std.bu* self)
	{
		return (std.cx**)((nint)(*(std.cx**)self) + 4);
	}

	internal static std.cx** TreeRightmost(std.bu* self)
	{
		return (std.cx**)((nint)(*(std.cx**)self) + 8);
	}

	internal static std.cx** TreeLeftmost(std.bu* self)
	{
		return (std.cx**)(*(std.cx**)self);
	}

	/// <summary>
	/// Frees a whole subtree by recursing only into each right child and walking down the left
	/// chain in a loop, so recursion depth follows right links only. Each pass saves the left child
	/// before freeing the current node, whose memory is gone afterwards. The walk stops at the
	/// first node whose nil byte is nonzero, so passing the head or a nil node frees nothing.
	/// </summary>
	internal static void EraseSubtree(std.bu* self, std.cx* _Rootnode)
	{
		std.cx* node = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 13) == 0)
		{
			do
			{
				EraseSubtree(self, *(std.cx**)((nint)node + 8));
				node = *(std.cx**)node;
				Deallocate(_Rootnode, 1u, 24u);
				_Rootnode = node;
			}
			while (*(sbyte*)((nint)node + 13) == 0);
		}
	}

	internal static std.ea* StringPairVal(std.dz* self)
	{
		return (std.ea*)self;
	}

	internal static std.ea* StringPairValConst(std.dz* self)
	{
		return (std.ea*)self;
	}

	/// <summary>
	/// Returns uint.MaxValue minus 1 whatever the string holds.
	/// </summary>
	internal static uint StringMaxSize(std.bk* self)
	{
		return 4294967294u;
	}

	[SpecialName]
	internal static std.ed* TagAssign(std.ed* self, std.ed* other)
	{
		return self;
	}

	internal static void DeallocateChars(std.ec* self, sbyte* _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 1u);
	}

	[SpecialName]
	internal static std.ec* CharAllocatorConstruct(std.ec* self, std.ec* other)
	{
		return self;
	}

	internal static std.eg* PairNodeAllocator(std.dp* self)
	{
		return (std.eg*)self;
	}

	internal static std.cx** NodeRightRef(std.cx* _Pnode)
	{
		return (std.cx**)((nint)_Pnode + 8);
	}

	internal static std.cx** NodeParentRef(std.cx* _Pnode)
	{
		return (std.cx**)((nint)_Pnode + 4);
	}

	internal static std.cx** NodeLeftRef(std.cx* _Pnode)
	{
		return (std.cx**)_Pnode;
	}

	internal static sbyte* NodeIsNilRef(std.cx* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 13);
	}

	internal static sbyte* NodeColorRef(std.cx* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 12);
	}

	internal static void DeallocateNodes(std.em* self, std.cx* _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 24u);
	}

	internal static std.cx** TreeHeadRefConst(std.da* self)
	{
		return (std.cx**)self;
	}

	/// <summary>
	/// Character allocator limits do not depend on the instance and equal uint.MaxValue.
	/// </summary>
	internal static uint AllocatorMaxSize(std.dg* self, std._Nil nil)
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// Both char allocators pass element size 1 with the aligned flag. Buffers of 4096 bytes or
	/// more come back 32-byte aligned and must be freed through Deallocate with the same count.
	/// </summary>
	internal static sbyte* AllocateChars(std.dg* self, uint _Count)
	{
		return (sbyte*)Allocate(_Count, 1u, true);
	}

	/// <summary>
	/// Node blocks use 24-byte elements with the aligned flag. Nine or fewer nodes stay below 4096
	/// bytes and take the plain path; 171 nodes, at 4104 bytes, take the aligned one.
	/// </summary>
	internal static std.cx* AllocateNodes(std.eg* self, uint _Count)
	{
		return (std.cx*)Allocate(_Count, 24u, true);
	}

	internal static uint TraitsMaxSize(std.ec* _Al)
	{
		return uint.MaxValue;
	}

	internal static sbyte* AllocateChars(std.ec* self, uint _Count)
	{
		return (sbyte*)Allocate(_Count, 1u, true);
	}

	internal static std.cx* AllocateNodes(std.em* self, uint _Count)
	{
		return (std.cx*)Allocate(_Count, 24u, true);
	}

	internal static uint AllocatorMaxSize(std.ec* self)
	{
		return uint.MaxValue;
	}

	internal static std.es* SetLookup(std.bt* self, std.es* result, int* _Keyval)
	{
		sz(self, result, _Keyval);
		return result;
	}

	internal static std.dg* ForwardAllocator(std.dg* _Arg)
	{
		return _Arg;
	}

	internal static std.di* StringValConstruct(std.di* self, std.dg* _Al)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	internal static std.dg* ConvertAllocator(std.dg* self, std.ec* _Right)
	{
		return self;
	}

	internal static std.dz* StringPairConstruct(std.dz* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	internal static void DestroyPointer(std.dg* self, sbyte** _Ptr)
	{
	}

	internal static sbyte* ForwardChars(sbyte* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copies the pointer value only when the target slot is non-null. The matching DestroyPointer
	/// is empty because a plain pointer needs no cleanup.
	/// </summary>
	internal static void ConstructPointer(std.dg* self, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*_Ptr = *value;
		}
	}

	internal static std.cy* AddressOfValue(std.cy* _Val)
	{
		return _Val;
	}

	internal static std.cx** AddressOfNodePtr(std.cx** _Val)
	{
		return _Val;
	}

	internal static void DestroyPointer(std.eg* self, std.cx** _Ptr)
	{
	}

	/// <summary>
	/// Zeroes the two words of the tree pair. The comparator argument is not stored, because
	/// KeyLess reads nothing from its comparator.
	/// </summary>
	internal static std.dn* TreePairConstruct(std.dn* self, std._One_then_variadic_args_t __unnamed000, std.db* _Val1, std._Zero_then_variadic_args_t* tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static int* ValueKey(std.cy* _Val)
	{
		return (int*)_Val;
	}

	/// <summary>
	/// Swaps two single bytes through a temporary.
	/// </summary>
	internal static void SwapChars(sbyte* _Left, sbyte* _Right)
	{
		sbyte temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static void DestroyValue(std.eg* self, std.cy* _Ptr)
	{
	}

	internal static void ConstructPointer(std.eg* self, std.cx** _Ptr, std.cx** value)
	{
		if (_Ptr != null)
		{
			*_Ptr = *value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TreeKeyLess(std.bu* self, int* _Left, int* _Right)
	{
		return *_Left < *_Right;
	}

	internal static std.ea* StringValInit(std.ea* self)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	internal static std.dg* AllocatorConstruct(std.dg* self)
	{
		return self;
	}

	internal static std.ec* CharAllocatorConstruct(std.ec* self)
	{
		return self;
	}

	internal static std.db* TreeComparatorConst(std.da* self)
	{
		return (std.db*)self;
	}

	internal static std.db* TreePairComparatorConst(std.dn* self)
	{
		return (std.db*)self;
	}

	internal static std.dg* MoveAllocator(std.dg* _Arg)
	{
		return _Arg;
	}

	internal static std.dz* StringPairConstruct(std.dz* self, std._One_then_variadic_args_t __unnamed000, std.dg* _Val1)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	internal static std.ec* MoveCharAllocator(std.ec* _Arg)
	{
		return _Arg;
	}

	internal static void TraitsDestroyPointer(std.ec* _Al, sbyte** _Ptr)
	{
	}

	internal static sbyte* UnfancyChars(sbyte* _Val, std.ai __unnamed001)
	{
		return _Val;
	}

	internal static sbyte** MoveCharsPtr(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static void TraitsConstructPointer(std.ec* _Al, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*_Ptr = *value;
		}
	}

	internal static std.cy* UnfancyValue(std.cy* _Val, std.ai __unnamed001)
	{
		return _Val;
	}

	internal static std.cx** UnfancyNodePtr(std.cx** _Val, std.ai __unnamed001)
	{
		return _Val;
	}

	internal static void TraitsDestroyPointer(std.em* _Al, std.cx** _Ptr)
	{
	}

	internal static std.db* ForwardComparator(std.db* _Arg)
	{
		return _Arg;
	}

	internal static std._Zero_then_variadic_args_t* ForwardZeroArgs(std._Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal static std.dp* TreePairValueConstruct(std.dp* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static sbyte* MoveChars(sbyte* _Arg)
	{
		return _Arg;
	}

	internal static void TraitsDestroyValue(std.em* _Al, std.cy* _Ptr)
	{
	}

	internal static std.cx** MoveNodePtr(std.cx** _Arg)
	{
		return _Arg;
	}

	internal static void TraitsConstructPointer(std.em* _Al, std.cx** _Ptr, std.cx** value)
	{
		if (_Ptr != null)
		{
			*_Ptr = *value;
		}
	}

	internal static std.ae* IteratorIncrement(std.ae* self)
	{
		ri((std.cw*)self);
		return self;
	}

	internal static std.cz* ContainerInit(std.cz* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static std.eg* NodeAllocatorConstruct(std.eg* self)
	{
		return self;
	}

	internal static std.dg* AllocatorConstruct(std.dg* self, std.dg* _Right)
	{
		return self;
	}

	internal static std.em* NodeAllocatorConstruct(std.em* self)
	{
		return self;
	}

	internal static int* ForwardKey(int* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the key pointer itself, not the key value, so the tuple is only valid while that key
	/// exists. TupleGet reads the pointer back.
	/// </summary>
	internal static std.fa* TupleConstruct(std.fa* self, int* value)
	{
		*(int**)self = value;
		return self;
	}

	internal static std.ap* EmptyTupleConstruct(std.ap* self)
	{
		return self;
	}

	/// <summary>
	/// uo builds a node from the key and value tuples. The node and its value address, 16 bytes in,
	/// then go to up together with the hint iterator to fill result.
	/// </summary>
	internal static std.ae* TreeEmplaceHint(std.bu* self, std.ae* result, std.af _Where, std.piecewise_construct_t* piecewise, std.fa* keyArgs, std.ap* valueArgs)
	{
		std.cx* node = uo((std.da*)self, piecewise, keyArgs, valueArgs);
		up(self, result, _Where, (std.cy*)((nint)node + 16), node);
		return result;
	}

	internal static std.ae* ForwardIterator(std.ae* _Arg)
	{
		return _Arg;
	}

	internal static void DestroyPointer(std.ec* self, sbyte** _Ptr)
	{
	}

	internal static void ConstructPointer(std.ec* self, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*_Ptr = *value;
		}
	}

	internal static void DestroyPointer(std.em* self, std.cx** _Ptr)
	{
	}

	internal static void DestroyValue(std.em* self, std.cy* _Ptr)
	{
	}

	internal static void ConstructPointer(std.em* self, std.cx** _Ptr, std.cx** value)
	{
		if (_Ptr != null)
		{
			*_Ptr = *value;
		}
	}

	internal static std.af* ForwardConstIterator(std.af* _Arg)
	{
		return _Arg;
	}

	internal static std.fa* TupleConstructArg(std.fa* self, int* _This_arg)
	{
		*(int**)self = _This_arg;
		return self;
	}

	internal static std.piecewise_construct_t* ForwardPiecewise(std.piecewise_construct_t* _Arg)
	{
		return _Arg;
	}

	internal static std.fa* ForwardTuple(std.fa* _Arg)
	{
		return _Arg;
	}

	internal static std.ap* ForwardEmptyTuple(std.ap* _Arg)
	{
		return _Arg;
	}

	internal static std.ae* MoveIterator(std.ae* _Arg)
	{
		return _Arg;
	}

	internal static bool* ForwardFlag(bool* _Arg)
	{
		return _Arg;
	}

	internal static std.af* ConstIteratorDecrement(std.af* self)
	{
		uw((std.cw*)self);
		return self;
	}

	/// <summary>
	/// Clears the node pointer, so a default iterator refers to no node.
	/// </summary>
	internal static std.af* ConstIteratorInit(std.af* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Frees the 24-byte node directly; the int key and empty value need no destructor first.
	/// </summary>
	internal static void DestroyNode(std.da* self, std.cx* _Pnode)
	{
		Deallocate(_Pnode, 1u, 24u);
	}

	internal static void DestroyNode(std.bu* self, std.cx* _Newnode)
	{
		Deallocate(_Newnode, 1u, 24u);
	}

	internal static std.cw* UncheckedIteratorInit(std.cw* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal static std.ap* EmptyTupleConstruct(std.ap* self, std._Exact_args_t tag)
	{
		return self;
	}

	internal static std.fb* TupleLeafConstruct(std.fb* self, int* _Arg)
	{
		*(int**)self = _Arg;
		return self;
	}

	internal static std.cy* MoveValue(std.cy* _Arg)
	{
		return _Arg;
	}

	internal static std.ae* IteratorDecrement(std.ae* self)
	{
		uw((std.cw*)self);
		return self;
	}

	/// <summary>
	/// 178956970 is uint.MaxValue divided by the 24-byte node size, rounded down: 4294967295 / 24 =
	/// 178956970.6.
	/// </summary>
	internal static uint TreeMaxSize(std.bu* self)
	{
		return 178956970u;
	}

	/// <summary>
	/// Node allocators report the same limit as TreeMaxSize.
	/// </summary>
	internal static uint NodeAllocatorMaxSize(std.eg* self, std._Nil nil)
	{
		return 178956970u;
	}

	internal static std.eg* TreeNodeAllocatorConst(std.da* self)
	{
		return (std.eg*)self;
	}

	internal static std.eg* PairNodeAllocatorConst(std.dp* self)
	{
		return (std.eg*)self;
	}

	internal static uint NodeTraitsMaxSize(std.em* _Al)
	{
		return 178956970u;
	}

	internal static uint NodeAllocatorMaxSize(std.em* self)
	{
		return 178956970u;
	}

	/// <summary>
	/// Returns the node unchanged; the value pointer is not read.
	/// </summary>
	internal static std.cx* KeepNode(std.bu* self, std.cx* _Node, std.cy* __unnamed001)
	{
		return _Node;
	}

	internal static std.fa* MoveTuple(std.fa* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads back the key pointer stored by TupleConstruct or TupleConstructArg.
	/// </summary>
	internal static int* TupleGet(std.fa* _Tuple)
	{
		return *(int**)_Tuple;
	}

	/// <summary>
	/// Keeps a margin of 55 from each bound. With min 0 and max 255, 50 gives 0 because 50 minus 55
	/// falls below 0, and 200 gives 255 because 200 plus 55 reaches 255. A value of 100 stays 100.
	/// </summary>
	internal static double clampKey(double value, double min, double max)
	{
		if (value - 55d < min)
		{
			return min;
		}
		if (value + 55d >= max)
		{
			return max;
		}
		return value;
	}

	/// <summary>
	/// Uses the same margins as the double overload, including returning max when value plus 55
	/// equals max: 200 with max 255 gives 255.
	/// </summary>
	internal static int clampKey(int value, int min, int max)
	{
		if (value - 55 < min)
		{
			return min;
		}
		return (value + 55 < max) ? value : max;
	}

	/// <summary>
	/// Input stream layout: tiff handle at offset 4, current index at 8 and an enable flag at 12.
	/// The count reported is always 1, whatever the file holds.
	/// </summary>
	internal static int InputStreamGetCount(MIVONORInputStream* self)
	{
		return 1;
	}

	/// <summary>
	/// Stores the index first, then selects the directory with the index cut to 16 bits. An index
	/// of 65536 selects directory 0 while the stored index stays 65536.
	/// </summary>
	internal static void InputStreamSetIndex(MIVONORInputStream* self, int index)
	{
		*(int*)((nint)self + 8) = index;
		TIFFSetDirectory(*(tiff**)((nint)self + 4), (ushort)index);
	}

	internal static void InputStreamClose(MIVONORInputStream* self)
	{
		TIFFClose(*(tiff**)((nint)self + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InputStreamIsOpen(MIVONORInputStream* self)
	{
		// Open just means the handle at offset 4 is non-null.
		return *(tiff**)((nint)self + 4) != null;
	}

	internal static void InputStreamEnable(MIVONORInputStream* self, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		*(bool*)((nint)self + 12) = enable;
	}

	/// <summary>
	/// Any value at or above max returns max, and any value below min returns min. With bounds 0
	/// and 255, -3 gives 0 and 300 gives 255.
	/// </summary>
	internal static double InputStreamClamp(MIVONORInputStream* self, double value, double min, double max)
	{
		if (value < min)
		{
			return min;
		}
		if (value >= max)
		{
			return max;
		}
		return value;
	}

	internal static int InputStreamClamp(MIVONORInputStream* self, int value, int min, int max)
	{
		if (value < min)
		{
			return min;
		}
		return (value < max) ? value : max;
	}

	/// <summary>
	/// Output stream layout: tiff handle at 4, description string at 32, enable flag at 56, width
	/// at 64 and height at 68. The write methods read width and height again on every row and
	/// column.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OutputStreamIsOpen(MIVONOROutputStream* self)
	{
		return *(tiff**)((nint)self + 4) != null;
	}

	/// <summary>
	/// Ignores the position and changes nothing.
	/// </summary>
	internal static void OutputStreamSeek(MIVONOROutputStream* self, int position)
	{
	}

	/// <summary>
	/// Clears the handle after closing, so OutputStreamIsOpen returns false from then on.
	/// </summary>
	internal static void OutputStreamClose(MIVONOROutputStream* self)
	{
		TIFFClose(*(tiff**)((nint)self + 4));
		*(tiff**)((nint)self + 4) = null;
	}

	/// <summary>
	/// Measures the text and copies it, with its zero byte, into a temporary array one longer than
	/// its length. It then passes that copy and its length to pf with the string at offset 32, and
	/// frees the temporary afterwards. For "abc" the array is 4 bytes and pf gets length 3; an
	/// empty description gives a 1-byte array and length 0.
	/// </summary>
	internal static void OutputStreamSetDescription(MIVONOROutputStream* self, sbyte* description)
	{
		sbyte* end = description;
		if (*description != 0)
		{
			do
			{
				end++;
			}
			while (*end != 0);
		}
		int size = (int)((nint)end - (nint)description + 1);
		sbyte* copy = (sbyte*)new_array((uint)size);
		for (int i = 0; i < size; i++)
		{
			copy[i] = description[i];
		}
		pf((std.bk*)((nint)self + 32), copy, StringLength(copy));
		delete_array(copy);
	}

	internal static void OutputStreamSetWidth(MIVONOROutputStream* self, int width)
	{
		*(int*)((nint)self + 64) = width;
	}

	internal static void OutputStreamSetHeight(MIVONOROutputStream* self, int height)
	{
		*(int*)((nint)self + 68) = height;
	}

	internal static void OutputStreamEnable(MIVONOROutputStream* self, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		*(bool*)((nint)self + 56) = enable;
	}

	/// <summary>
	/// Writes one page whose samples come from the alpha byte of each source pixel. The directory
	/// and its fields are set from the stored width and height before any scanline, and source must
	/// hold width times height ints in row order. Each row gets its own buffer of width times 4
	/// bytes, freed right after TIFFWriteScanline. The page ends by setting field 254 to 4 and
	/// writing the directory.
	/// </summary>
	internal static void OutputStreamWriteAlphaPage(MIVONOROutputStream* self, int* source)
	{
		tiff* tif = *(tiff**)((nint)self + 4);
		TIFFCreateDirectory(tif);
		TIFFSetField(tif, 256u, *(int*)((nint)self + 64));
		TIFFSetField(tif, 257u, *(int*)((nint)self + 68));
		TIFFSetField(tif, 338u, 0);
		TIFFSetField(tif, 258u, 16);
		TIFFSetField(tif, 277u, 2);
		TIFFSetField(tif, 278u, 1);
		TIFFSetField(tif, 259u, 1);
		TIFFSetField(tif, 262u, 1);
		TIFFSetField(tif, 284u, 1);
		for (int row = 0; row < *(int*)((nint)self + 68); row++)
		{
			void* line = _TIFFmalloc(*(int*)((nint)self + 64) << 2);
			for (int column = 0; column < *(int*)((nint)self + 64); column++)
			{
				int width = *(int*)((nint)self + 64);
				// Takes byte 3 of the 32-bit pixel, multiplies it by 4 through the shift and
				// clamps it to 0..255: alpha 50 gives 200, and alpha 64 gives 256, cut to 255. The
				// result is truncated to short and combined with 0x2000000 in the row's int slot.
				double alpha = OutputStreamClamp(self, ((byte*)(source + width * row + column))[3] << 2, 0d, 255d);
				*((int*)line + column) = (short)(int)alpha | 0x2000000;
			}
			TIFFWriteScanline(tif, line, (uint)row, 0);
			_TIFFfree(line);
		}
		TIFFSetField(tif, 254u, 4);
		TIFFWriteDirectory(tif);
	}

	/// <summary>
	/// Takes red from bits 16 to 23, green from 8 to 15 and blue from 0 to 7, and weights them
	/// 0.257, 0.504 and 0.098. The sum is scaled by 4 and 64.5 is added; the extra half before the
	/// truncating cast rounds non-negative results to the nearest integer. Black gives 64, and
	/// white gives 940 before the clamp lowers it to 255.
	/// </summary>
	internal static short OutputStreamLumaBT601(MIVONOROutputStream* self, int rgbPixel)
	{
		double luma = (short)(int)(((rgbPixel >> 16 & 255) * 0.257 + (rgbPixel >> 8 & 255) * 0.504 + (rgbPixel & 255) * 0.098) * 4d + 64.5);
		return (short)(int)OutputStreamClamp(self, luma, 0d, 255d);
	}

	/// <summary>
	/// Top byte times 4, then clamped: 63 gives 252, and 64 or more gives 255.
	/// </summary>
	internal static short OutputStreamAlpha(MIVONOROutputStream* self, int rgbPixel)
	{
		double alpha = (rgbPixel >> 24 & 255) << 2;
		return (short)(int)OutputStreamClamp(self, alpha, 0d, 255d);
	}

	/// <summary>
	/// Red weighted 0.439, less green weighted 0.368 and blue weighted 0.071, then scaled by 4
	/// around 512.5 and clamped. Any gray level cancels to 512, which clamps to 255. Pure green
	/// gives 512.5 minus 375.36, so 137.
	/// </summary>
	internal static short OutputStreamCrBT601(MIVONOROutputStream* self, int rgbPixel)
	{
		double chroma = (short)(int)(((rgbPixel >> 16 & 255) * 0.439 - (rgbPixel >> 8 & 255) * 0.368 - (rgbPixel & 255) * 0.071) * 4d + 512.5);
		return (short)(int)OutputStreamClamp(self, chroma, 0d, 255d);
	}

	/// <summary>
	/// Blue weighted 0.439, less red weighted 0.148 and green weighted 0.291, scaled as in the Cr
	/// method. Gray levels again give 512 and clamp to 255, while pure green gives 512.5 minus
	/// 296.82, so 215.
	/// </summary>
	internal static short OutputStreamCbBT601(MIVONOROutputStream* self, int rgbPixel)
	{
		double chroma = (short)(int)(((rgbPixel & 255) * 0.439 - ((rgbPixel >> 16 & 255) * 0.148 + (rgbPixel >> 8 & 255) * 0.291)) * 4d + 512.5);
		return (short)(int)OutputStreamClamp(self, chroma, 0d, 255d);
	}

	/// <summary>
	/// Builds the same page as OutputStreamWriteAlphaPage with three differences. Alpha is scaled
	/// by a factor plus 64.5 with no clamp, field 254 is set before the rows instead of after, and
	/// field 338 is not set.
	/// </summary>
	internal static void OutputStreamWriteScaledAlphaPage(MIVONOROutputStream* self, int* source)
	{
		tiff* tif = *(tiff**)((nint)self + 4);
		TIFFCreateDirectory(tif);
		TIFFSetField(tif, 256u, *(int*)((nint)self + 64));
		TIFFSetField(tif, 257u, *(int*)((nint)self + 68));
		TIFFSetField(tif, 258u, 16);
		TIFFSetField(tif, 277u, 2);
		TIFFSetField(tif, 278u, 1);
		TIFFSetField(tif, 259u, 1);
		TIFFSetField(tif, 262u, 1);
		TIFFSetField(tif, 284u, 1);
		TIFFSetField(tif, 254u, 4);
		for (int row = 0; row < *(int*)((nint)self + 68); row++)
		{
			void* line = _TIFFmalloc(*(int*)((nint)self + 64) << 2);
			for (int column = 0; column < *(int*)((nint)self + 64); column++)
			{
				int width = *(int*)((nint)self + 64);
				// Alpha 0 gives 64, and alpha 255 gives 876 plus 64.5, truncated to 940. The value
				// is combined with 0x2000000 as in the other alpha page.
				byte alpha = ((byte*)(source + width * row + column))[3];
				*((int*)line + column) = (short)(int)(alpha * 3.4352941176470586 + 64.5) | 0x2000000;
			}
			TIFFWriteScanline(tif, line, (uint)row, 0);
			_TIFFfree(line);
		}
		TIFFWriteDirectory(tif);
	}

	/// <summary>
	/// The weights 0.2126, 0.7152 and 0.0722 sum to 1, so gray level g becomes g times the factor
	/// plus 64.5. Black gives 64, and white gives 940, which the clamp lowers to 255.
	/// </summary>
	internal static short OutputStreamLumaBT709(MIVONOROutputStream* self, int rgbPixel)
	{
		double luma = (short)(int)(((rgbPixel >> 16 & 255) * 0.2126 + (rgbPixel >> 8 & 255) * 0.7152 + (rgbPixel & 255) * 0.0722) * 3.4352941176470586 + 64.5);
		return (short)(int)OutputStreamClamp(self, luma, 0d, 255d);
	}

	/// <summary>
	/// Scales like OutputStreamLumaBT709 but skips the clamp: 0 gives 64 and 255 gives 940, so
	/// values above 255 come back unchanged.
	/// </summary>
	internal static short OutputStreamScaledAlpha(MIVONOROutputStream* self, int argbPixel)
	{
		return (short)(int)((argbPixel >> 24 & 255) * 3.4352941176470586 + 64.5);
	}

	/// <summary>
	/// Subtracts the weighted luma from red and scales the difference. Gray cancels to 0, giving
	/// 512 and then 255 after the clamp. Pure green has luma 182.376, and minus 182.376 times the
	/// factor plus 512.5 gives 105.
	/// </summary>
	internal static short OutputStreamCrBT709(MIVONOROutputStream* self, int rgbPixel)
	{
		double red = rgbPixel >> 16 & 255;
		double chroma = (short)(int)((red - ((rgbPixel >> 8 & 255) * 0.7152 + red * 0.2126 + (rgbPixel & 255) * 0.0722)) * 2.231220148714807 + 512.5);
		return (short)(int)OutputStreamClamp(self, chroma, 0d, 255d);
	}

	/// <summary>
	/// Same pattern with blue in place of red. Gray gives 512 and clamps to 255; pure green gives
	/// about 512.5 minus 345.34, so 167.
	/// </summary>
	internal static short OutputStreamCbBT709(MIVONOROutputStream* self, int rgbPixel)
	{
		double blue = rgbPixel & 255;
		double chroma = (short)(int)((blue - ((rgbPixel >> 16 & 255) * 0.2126 + (rgbPixel >> 8 & 255) * 0.7152 + blue * 0.0722)) * 1.8935791604850607 + 512.5);
		return (short)(int)OutputStreamClamp(self, chroma, 0d, 255d);
	}

	/// <summary>
	/// Writes a fixed 84 by 48 page with three 8-bit samples per pixel, so each scanline buffer is
	/// 252 bytes. Each output pixel is the per-channel average of a square block of source pixels,
	/// whose layout is read from the stored width. The reads cover 48 times blockSize source rows.
	/// </summary>
	internal static void OutputStreamWriteThumbnail(MIVONOROutputStream* self, int* source)
	{
		tiff* tif = *(tiff**)((nint)self + 4);
		TIFFCreateDirectory(tif);
		TIFFSetField(tif, 256u, 84);
		TIFFSetField(tif, 257u, 48);
		TIFFSetField(tif, 258u, 8);
		TIFFSetField(tif, 277u, 3);
		TIFFSetField(tif, 278u, 1);
		TIFFSetField(tif, 259u, 1);
		TIFFSetField(tif, 262u, 2);
		TIFFSetField(tif, 284u, 1);
		TIFFSetField(tif, 254u, 1);
		// Integer division sets the block side. A width of 840 gives 10, so each preview pixel
		// averages a 10x10 block of 100 source pixels. If the width is under 84, blockSize is 0,
		// and the area is taken as 1 so that every channel comes out as 0.
		int blockSize = *(int*)((nint)self + 64) / 84;
		int blockArea = Math.Max(blockSize * blockSize, 1);
		for (int row = 0; row < 48; row++)
		{
			void* line = _TIFFmalloc(252);
			sbyte* pixel = (sbyte*)line;
			for (int column = 0; column < 84; column++)
			{
				int red = 0;
				int green = 0;
				int blue = 0;
				if (0 < blockSize)
				{
					int width = *(int*)((nint)self + 64);
					int stride = width * 4;
					// The block for output row r and column c starts at source row r times
					// blockSize and column c times blockSize. With width 840 and blockSize 10, row
					// 1 column 0 starts at int 8400, the first pixel of source row 10. The inner
					// loop steps down one source row through stride, and the outer loop moves one
					// pixel right.
					int* blockColumn = (int*)((nint)source + (width * row + column) * blockSize * 4);
					for (int x = 0; x < blockSize; x++)
					{
						int* current = blockColumn;
						for (int y = 0; y < blockSize; y++)
						{
							int argb = *current;
							red += argb >> 16 & 255;
							green += argb >> 8 & 255;
							blue += argb & 255;
							current = (int*)((nint)current + stride);
						}
						blockColumn++;
					}
				}
				// Each average is at most 255, so it fits one byte; the sbyte cast keeps the same
				// bit pattern.
				pixel[0] = (sbyte)(red / blockArea);
				pixel[1] = (sbyte)(green / blockArea);
				pixel[2] = (sbyte)(blue / blockArea);
				pixel += 3;
			}
			TIFFWriteScanline(tif, line, (uint)row, 0);
			_TIFFfree(line);
		}
		TIFFWriteDirectory(tif);
	}

	/// <summary>
	/// Unlike the input stream's clamp, a value equal to max passes the second test and comes back
	/// as itself.
	/// </summary>
	internal static double OutputStreamClamp(MIVONOROutputStream* self, double value, double min, double max)
	{
		if (value < min)
		{
			return min;
		}
		if (value > max)
		{
			return max;
		}
		return value;
	}

	internal static std.bk* StringSet(std.bk* self, sbyte* _Ptr)
	{
		return pf(self, _Ptr, StringLength(_Ptr));
	}

	/// <summary>
	/// The identity check skips pf when a string is assigned to itself. StringAssign with two
	/// strings makes no such check.
	/// </summary>
	internal static std.bk* StringSet(std.bk* self, std.bk* _Right)
	{
		if (self != _Right)
		{
			pf(self, _Right, 0u, uint.MaxValue);
		}
		return self;
	}

	/// <summary>
	/// Default construction: zeroed size and capacity, then pe with false, and no pf call.
	/// </summary>
	internal static std.bk* StringConstruct(std.bk* self)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		pe(self, false, 0u);
		return self;
	}

	internal static void StringValRelease(std.di* self, std.dg* _Al)
	{
	}

	internal static std.bk* StringAssign(std.bk* self, std.bk* _Right)
	{
		return pf(self, _Right, 0u, uint.MaxValue);
	}

	/// <summary>
	/// These allocators keep no state, so any two compare equal and propagating one does nothing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AllocatorsDiffer(std.dg* _Left, std.dg* _Right)
	{
		return false;
	}

	internal static void PropagateAllocator(std.dg* _Left, std.dg* _Right)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AllocatorsEqual(std.dg* _Left, std.dg* _Right)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AllocatorsEqual(std.ec* _Left, std.ec* _Right)
	{
		return true;
	}

	internal static void PropagateAllocator(std.dg* _Left, std.dg* _Right, std.ai tag)
	{
	}

	/// <summary>
	/// Carries both the exception that stopped loading and the one raised while cleaning up, so
	/// neither is lost.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Hands the handler to ModuleUninitializer; InitializeUninitializer uses this to hook
	/// DomainUnload.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Reads the native GUID field by field: a 32-bit value at 0, 16-bit values at 4 and 6, then
	/// eight single bytes at offsets 8 to 15.
	/// </summary>
	[SecuritySafeCritical]
	internal static Guid FromGUID(_GUID* guid)
	{
		return new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
	}

	/// <summary>
	/// Reason values 0 and 1 give false, and any larger value gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		return __scrt_native_dllmain_reason > 1u;
	}

	/// <summary>
	/// Returns 0 without reading the cookie.
	/// </summary>
	[SecuritySafeCritical]
	internal static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True in two cases: xz() holds while lr is false, or ya() holds while ly is false and native
	/// startup is still uninitialized.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializationNeeded()
	{
		return (xz() && !lr) || (ya() && !ly && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetInitializationState()
	{
		return lp;
	}

	/// <summary>
	/// Each Reset method puts one fixed-address field back to 0, false or NotStarted.
	/// </summary>
	internal static void ResetAtexitInProgress()
	{
		_atexit_inprogress = 0;
	}

	internal static void ResetAtexitInProgress1()
	{
		_atexit_inprogress_1 = 0;
	}

	internal static void ResetManagedCallerLock()
	{
		_isManagedCallerLocked = false;
	}

	internal static void ResetGlobalProgress()
	{
		_PerThreadSafetyStruct_global_progress = Progress.NotStarted;
	}

	internal static void ResetThreadProgress()
	{
		_PerThreadSafetyStruct_thread_progress = Progress.NotStarted;
	}

	internal static void ResetProgress1()
	{
		_progress_1 = Progress.NotStarted;
	}

	internal static void ResetProgress()
	{
		_progress = Progress.NotStarted;
	}

	/// <summary>
	/// Replaces the message held in the handle before calling yd. GetHandleString returns whichever
	/// message was set last, so a later failure report carries this text unless another step
	/// replaces it.
	/// </summary>
	[SecuritySafeCritical]
	internal static void InitializeDefaultDomain(LanguageSupport* self)
	{
		SetHandleString((hx*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		yd();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void InitializeUninitializer(LanguageSupport* self)
	{
		// Replaces the message, then registers DomainUnload to run when the module is
		// uninitialized.
		SetHandleString((hx*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallbacks()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// The _cexit call and the reset of the native startup state happen only while lv is set, and
	/// lv is cleared with them, so a repeat call skips both. lr and ly are cleared every time, and
	/// the result is always 0.
	/// </summary>
	[SecurityCritical]
	internal static int UninitializeNative(void* cookie)
	{
		_exit_callback();
		lr = false;
		if (lv)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			lv = false;
		}
		ly = false;
		return 0;
	}

	/// <summary>
	/// Acts only while _atexit_inprogress is nonzero. Interlocked.Exchange lets exactly one caller
	/// switch _atexit_inprogress_1 from 0 to 1, so later unload events skip the callbacks. ls is
	/// decremented before the callbacks run, and yu follows them only when that decrement reached
	/// zero.
	/// </summary>
	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object sender, EventArgs e)
	{
		if (_atexit_inprogress != 0 && Interlocked.Exchange(ref _atexit_inprogress_1, 1) == 0)
		{
			bool lastDomain = Interlocked.Decrement(ref ls) == 0;
			RunAppExitCallbacks();
			if (lastDomain)
			{
				yu();
			}
		}
	}

	/// <summary>
	/// Undoes the increment made in LanguageSupportInitialize and runs the same exit steps as
	/// DomainUnload. Any exception raised here is rethrown as a nested load exception carrying
	/// innerException, the error that led to the cleanup.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static void Cleanup(LanguageSupport* self, Exception innerException)
	{
		try
		{
			bool lastDomain = Interlocked.Decrement(ref ls) == 0;
			RunAppExitCallbacks();
			if (lastDomain)
			{
				yu();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// The handle must exist before SetHandleString or GetHandleString is used on the same object,
	/// and LanguageSupportDestroy frees it.
	/// </summary>
	[SecurityCritical]
	internal static LanguageSupport* LanguageSupportConstruct(LanguageSupport* self)
	{
		AllocHandle((hx*)self);
		return self;
	}

	[SecurityCritical]
	internal static void LanguageSupportDestroy(LanguageSupport* self)
	{
		FreeHandle((hx*)self);
	}

	/// <summary>
	/// The increment sits in the finally of an empty try inside a constrained region, where a
	/// thread abort cannot fall between Interlocked.Increment and setting registered. That flag
	/// decides whether Cleanup runs on failure, so an increment that never happened is never
	/// undone. Every failure ends in a ModuleLoadException whose message is the last string stored
	/// in the handle.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static void LanguageSupportInitialize(LanguageSupport* self)
	{
		bool registered = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleString((hx*)self, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref ls);
				registered = true;
			}
			yr(self);
		}
		catch (Exception exception)
		{
			if (registered)
			{
				Cleanup(self, exception);
			}
			ThrowModuleLoadException(GetHandleString((hx*)self), exception);
		}
		catch
		{
			if (registered)
			{
				Cleanup(self, null);
			}
			ThrowModuleLoadException(GetHandleString((hx*)self), null);
		}
	}

	/// <summary>
	/// The object's first word holds the GCHandle as a raw pointer; it is turned back into a
	/// GCHandle to reach the string.
	/// </summary>
	[SecuritySafeCritical]
	internal static string GetHandleString(hx* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(void**)self);
		return (string)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static hx* SetHandleString(hx* self, string value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(void**)self);
		handle.Target = value;
		return self;
	}

	/// <summary>
	/// Nulls the stored pointer after Free, so the object no longer refers to the released handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeHandle(hx* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(void**)self);
		handle.Free();
		*(void**)self = null;
	}

	/// <summary>
	/// Allocates a normal handle with no target yet; SetHandleString fills it later.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static hx* AllocHandle(hx* self)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(void**)self = handle.ToPointer();
		return self;
	}

	/// <summary>
	/// Converts the count to uint and forwards to the overload that takes uint.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (uint)count, destructor);
	}

	/// <summary>
	/// Returns the GCHandle built from _locktable as a boxed value, or null while _locktable is
	/// null.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static ValueType GetLockObject()
	{
		if (_locktable != null)
		{
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(_locktable));
		}
		return null;
	}

	/// <summary>
	/// Clears _locktable before handing the new object to zh.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void SetLockObject(object value)
	{
		_locktable = null;
		zh(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		return zi() != null;
	}

	/// <summary>
	/// The first caller, or the first after the lock was dropped, creates a new lock object and
	/// restarts the count at 0 before adding its own reference. Later callers only add to the
	/// count.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void AddLockReference()
	{
		if (!IsLockInitialized())
		{
			SetLockObject(new object());
			_locktable_auto_lock_count = 0;
		}
		_locktable_auto_lock_count = _locktable_auto_lock_count + 1;
	}

	/// <summary>
	/// zj runs when the count falls to exactly 0.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLockReference()
	{
		_locktable_auto_lock_count = _locktable_auto_lock_count - 1;
		if (_locktable_auto_lock_count == 0)
		{
			zj();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(zi());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		Monitor.Exit(zi());
	}

	/// <summary>
	/// Enters only when a lock object exists. The result tells the caller whether a matching
	/// TryExitLock is needed.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference, which creates the lock object if needed, then reports whether one now
	/// exists.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockInitialized();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLock()
	{
		ReleaseLockReference();
	}

	/// <summary>
	/// Appends func to an exit list whose ends are kept encoded, growing the list under the lock
	/// when it is full. Returns 0 when func was stored. Returns -1 for a null func, a missing lock,
	/// or an out-of-memory failure in both growth attempts.
	/// </summary>
	[SecurityCritical]
	internal static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		delegate*<void> added = null;
		if (func == null)
		{
			return -1;
		}
		if (TryEnterLock())
		{
			try
			{
				try
				{
					delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					// used is the filled part of the list in bytes; shifting it right by 2 gives
					// the entry count, since entries are 4 bytes.
					int used = (int)((nint)end - (nint)begin);
					// The list counts as full once the entry count reaches the capacity. With
					// capacity 32, 32 entries make 31 < 32 true and trigger growth, while 31
					// entries do not.
					if (*__pexit_list_size - 1 < (uint)used >> 2)
					{
						try
						{
							// Grows by the current byte size but by no more than 2048 bytes, so
							// capacity doubles up to 512 entries and then rises 512 at a time: 32
							// becomes 64, and 1024 becomes 1536.
							uint byteSize = *__pexit_list_size * 4;
							uint growth = (byteSize < 2048u) ? byteSize : 2048u;
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(byteSize + growth)));
							// end is rebuilt from the used byte count, because ReAllocHGlobal may
							// have moved the block and the old pointers are stale.
							end = (delegate*<void>*)((nint)block.ToPointer() + used);
							begin = (delegate*<void>*)block.ToPointer();
							uint size = *__pexit_list_size;
							*__pexit_list_size = size + ((512u < size) ? 512u : size);
						}
						catch (OutOfMemoryException)
						{
							// On allocation failure, it retries with just two extra slots, and the
							// recorded size grows by 2.
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(*__pexit_list_size * 4 + 8)));
							// Moves end onto the new block while keeping its old distance from
							// begin.
							end = (delegate*<void>*)((nint)block.ToPointer() - (nint)begin + (nint)end);
							begin = (delegate*<void>*)block.ToPointer();
							*__pexit_list_size = *__pexit_list_size + 2;
						}
					}
					*end = func;
					end++;
					// added marks success for the check after the lock is released, and both ends
					// are encoded again before they are stored.
					added = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				// Sits in finally, so the lock is released even when an exception escapes.
				TryExitLock();
			}
			if (added != null)
			{
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Starts a list with a 128-byte block, room for 32 four-byte entries, storing the encoded
	/// pointer in mi and mm and 32 in mj. Returns 1 only when the lock exists; otherwise it returns
	/// 0 with nothing allocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static int _initatexit_m()
	{
		int result = 0;
		if (InitializeLock())
		{
			IntPtr block = Marshal.AllocHGlobal(128);
			mi = (delegate*<void>*)EncodePointer(block.ToPointer());
			mm = mi;
			mj = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same start for the app-domain list: begin and end hold the same encoded pointer, so there
	/// are no entries, and capacity is 32. Unlike _initatexit_m, it returns 1 even when no lock
	/// exists and nothing was allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static int _initatexit_app_domain()
	{
		if (InitializeLock())
		{
			IntPtr block = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Takes the handle of the module that defines ThisModule.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's value as a metadata token, resolves it to a method in this module, and
	/// returns that method's native entry point as a function pointer.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
	{
		ModuleHandle module = GetThisModuleHandle();
		RuntimeMethodHandle method = module.ResolveMethodHandle((int)(void*)methodToken);
		IntPtr function = method.GetFunctionPointer();
		return (delegate*<void*>)function.ToPointer();
	}
}
