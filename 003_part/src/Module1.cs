/*
 * Gathers the module's static helpers in three groups. The first is native entry points, reached
 * through P/Invoke or through unmanaged method attributes. The second is thin wrappers that copy,
 * assign, start or tear down pointer-sized handles, Qt objects and string or allocator parts. The
 * third is the managed start-up and shutdown path. The handle wrappers read and write the first 8
 * bytes of the object as a pointer and change a reference count only when that pointer is
 * non-zero. Loading goes through ConstructLanguageSupport, then InitializeLanguageSupport and then
 * Cleanup on failure, with error text held behind a GCHandle; unloading goes through DomainUnload,
 * and exit lists depend on a lock whose lifetime follows lockReferenceCount.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Cognex.VisionPro3D;

internal partial class Module1
{
	/// <summary>
	/// Guard for unloading: DomainUnload swaps it to 1 with Interlocked.Exchange and proceeds only
	/// if the old value was 0, so the unload work runs at most once; ResetModuleExiting puts it
	/// back to 0. FixedAddressValueType keeps the field at one address for the life of the domain,
	/// so a pointer to it stays valid.
	/// </summary>
	[FixedAddressValueType]
	internal static int moduleExiting;

	/// <summary>
	/// Start-up stage marker; ResetInitializationProgress returns it to CC_Idle.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress initializationProgress;

	/// <summary>
	/// Stage marker for vtable set-up, returned to CC_Idle by ResetVtableProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress vtableProgress;

	/// <summary>
	/// DomainUnload does nothing while this is 0, so unloading a domain that never entered the
	/// module skips all exit work; ResetModuleEntered clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int moduleEntered;

	/// <summary>
	/// Flag cleared by ResetInitialized.
	/// </summary>
	[FixedAddressValueType]
	internal static bool initializedFlag;

	/// <summary>
	/// Native start-up stage marker, reset to CC_Idle by ResetNativeProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress nativeProgress;

	/// <summary>
	/// Per-domain stage marker, reset to CC_Idle by ResetAppDomainProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress appDomainProgress;

	/// <summary>
	/// End cursor of the app-domain exit list. _initatexit_app_domain sets it equal to the begin
	/// pointer, so a freshly made list holds zero entries.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw form of a GCHandle for the lock object. GetLockHandle rebuilds the handle from it and
	/// returns null while it is null; SetLockObject clears it before handing the new object to cpi.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Counts InitializeLock calls not yet matched by TerminateLock. AddLockReference restarts it
	/// at 0 whenever it creates a new lock object, and RemoveLockReference calls cpk when it falls
	/// back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockReferenceCount;

	/// <summary>
	/// Capacity of the app-domain exit list in entries: 32 for a 256-byte block, since 32 function
	/// pointers of 8 bytes fill 256 bytes.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list. It is stored as returned by EncodePointer, so it has to
	/// go through DecodePointer before it can be dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Win32 call that reverses EncodePointer; the exit-list pointers in this class are kept
	/// encoded and need this step before any read or write through them.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Win32 call that masks a pointer with a per-process value; _initatexit_m and
	/// _initatexit_app_domain store their new blocks only in this encoded form.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Native process entry point, bound through the unmanaged method attributes rather than
	/// through DllImport.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint WinMainCRTStartup();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int vsnprintf_s(sbyte* p0, ulong p1, ulong p2, sbyte* p3, sbyte* p4);

	/// <summary>
	/// Builds a QChar at p0 from a Latin-1 character and returns p0; InitLatin1Char makes such a
	/// character by storing one byte.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern QChar* QCharFromLatin1(QChar* p0, QLatin1Char p1);

	/// <summary>
	/// Raises a Qt atomic counter; the U1 return attribute marshals the native bool as a single
	/// byte.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool AtomicIncrement(QBasicAtomicInt* p0);

	/// <summary>
	/// Lowers a Qt atomic counter. DestroyQMap and ReleaseSharedData free the shared block when
	/// this returns false, which Qt reports when the count reaches zero.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool AtomicDecrement(QBasicAtomicInt* p0);

	/// <summary>
	/// Constructs a QString in place at p0 from a null-terminated byte string p1 and returns p0.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern QString* ConstructQString(QString* p0, sbyte* p1);

	/// <summary>
	/// Copy-constructs a QString at p0 from p1, sharing p1's data under Qt's implicit sharing.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern QString* ConstructQString(QString* p0, QString* p1);

	/// <summary>
	/// QString argument substitution whose result is written into the storage at p0.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern QString* QStringArg(QString* p0, QString* p1, QString* p2, QString* p3);

	/// <summary>
	/// Runs the QString destructor in place without freeing the object's own 8 bytes; DeleteQString
	/// adds that free when asked.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyQString(QString* p0);

	/// <summary>
	/// Converts the QString p0 into a std string built at p1.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.ee* QStringToStdString(QString* p0, std.ee* p1);

	/// <summary>
	/// Returns the first element slot of a QList's data; together with QListEnd it gives the range
	/// of element pointers.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void** QListBegin(QListData* p0);

	/// <summary>
	/// Returns one past the last element slot, so an empty list gives the same address as
	/// QListBegin.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void** QListEnd(QListData* p0);

	/// <summary>
	/// Makes the widget visible.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ShowWidget(QWidget* p0);

	/// <summary>
	/// C runtime routine that reports an invalid argument and does not return.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Each sal3d_ call in this class returns an int status and takes a sal3d_error out-pointer as
	/// its last argument; a share call adds a reference to the handle it is given.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_frame_share(sal3d_frame p0, sal3d_error* p1);

	/// <summary>
	/// Gives the list its own copy of shared data, with p1 as the allocation hint, and returns the
	/// block it held before.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern QListData.Data* QListDetach(QListData* p0, int p1);

	/// <summary>
	/// Constructs an out-of-memory failure at p0 with message p1.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Standard_OutOfMemory* ConstructOutOfMemory(Standard_OutOfMemory* p0, sbyte* p1);

	/// <summary>
	/// Makes the string's data unshared before it is changed.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DetachQString(QString* p0);

	/// <summary>
	/// Reallocates the string's buffer.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReallocQString(QString* p0);

	/// <summary>
	/// Links node p1 at the end of sequence p0.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AppendSequenceNode(NCollection_BaseSequence* p0, NCollection_SeqNode* p1);

	/// <summary>
	/// Reports how many bytes a C++ exception record needs.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// Raises a C++ exception from object p0 described by throw info p1; control does not come
	/// back.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Returns the readable name of a type_info, caching it in node list p1.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* __std_type_info_name(__std_type_info_data* p0, __type_info_node* p1);

	/// <summary>
	/// Releases a QMap data block; FreeMapData passes 16 as the second argument.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeQMapData(QMapData* p0, int p1);

	/// <summary>
	/// Raw native allocation of p0 bytes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* AllocateNative(ulong p0);

	/// <summary>
	/// Copies iterator state from p1 into p0; ConstructVectorIterator wraps it as a copy
	/// constructor.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void CopyVectorIterator(NCollection_BaseVector.Iterator* p0, NCollection_BaseVector.Iterator* p1);

	/// <summary>
	/// Builds a QApplication at p0; p1 points at argc and p2 at argv, which the native side may
	/// edit, and p3 is the extra flags argument.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern QApplication* ConstructQApplication(QApplication* p0, int* p1, sbyte** p2, int p3);

	/// <summary>
	/// Destroys the QApplication in place.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyQApplication(QApplication* p0);

	/// <summary>
	/// Runs the Qt event loop and returns its exit code once the loop ends.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int ExecQApplication();

	/// <summary>
	/// Tells whether the C++ exception at p0 is being rethrown.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Drops the registration made by __CxxRegisterExceptionObject for a caught C++ exception.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// Allocator behind StandardNew; memory from it goes back through StandardFree.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* StandardAllocate(ulong p0);

	/// <summary>
	/// Releases memory from StandardAllocate; StandardDeleteA to StandardDeleteG all call it.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StandardFree(void* p0);

	/// <summary>
	/// Decides whether a managed catch clause takes a given C++ exception, returning the
	/// disposition the runtime uses.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Adds a reference to a mesh handle.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_mesh_share(sal3d_mesh p0, sal3d_error* p1);

	/// <summary>
	/// Adds a reference to a cop handle.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_cop_share(sal3d_cop p0, sal3d_error* p1);

	/// <summary>
	/// Qt's matching release for memory from its allocator.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void qFree(void* p0);

	/// <summary>
	/// Copy-constructs the ASCII string at p0 from p1 and returns p0.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern TCollection_AsciiString* CopyAsciiString(TCollection_AsciiString* p0, TCollection_AsciiString* p1);

	/// <summary>
	/// Destroys the ASCII string in place.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyAsciiString(TCollection_AsciiString* p0);

	/// <summary>
	/// Destroys the main window in place.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestroyQMainWindow(QMainWindow* p0);

	/// <summary>
	/// Destroys an exception_ptr in place; DestroyExceptionPtr calls it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void __ExceptionPtrDestroy(void* p0);

	/// <summary>
	/// Constructs a failure at p0 with message p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern Standard_Failure* ConstructFailure(Standard_Failure* p0, sbyte* p1);

	/// <summary>
	/// Copy-constructs a failure at p0 from p1.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Standard_Failure* ConstructFailure(Standard_Failure* p0, Standard_Failure* p1);

	/// <summary>
	/// Shared teardown for the failure types: every DestroyFailure overload casts its argument to
	/// Standard_Failure and calls this.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void DestroyStandardFailure(Standard_Failure* p0);

	/// <summary>
	/// Sized delete; DeleteNode passes 24 and DeleteQString passes 8 as the size.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern void delete(void* p0, ulong p1);

	/// <summary>
	/// Unsized delete for single objects.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	/// <summary>
	/// Reads the frame's height, giving an int status through the error slot.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_frame_get_height(sal3d_frame p0, sal3d_error* p1);

	/// <summary>
	/// Reads the frame's width under the same status convention as the height call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_frame_get_width(sal3d_frame p0, sal3d_error* p1);

	/// <summary>
	/// Copies the exception data of p1 into p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	/// <summary>
	/// QString argument substitution overload that also takes an int p3 and a QChar p4.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern QString* QStringArg(QString* p0, QString* p1, QString* p2, int p3, QChar* p4);

	/// <summary>
	/// Raises the reference count of a Standard_Transient. Each CopyHandle calls it after copying a
	/// non-zero pointer, and InitHandle calls it for a non-null target.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void IncrementRefCounter(Standard_Transient* p0);

	/// <summary>
	/// Lowers the reference count of a Standard_Transient and returns an int from the native side.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int DecrementRefCounter(Standard_Transient* p0);

	/// <summary>
	/// Builds the main window at p0 with p1 as its parent widget.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern cad2cop.MainWindow* ConstructMainWindow(cad2cop.MainWindow* p0, QWidget* p1);

	/// <summary>
	/// Adds a reference to a zmap handle.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int sal3d_zmap_share(sal3d_zmap p0, sal3d_error* p1);

	/// <summary>
	/// Native call that takes one null-terminated byte string.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void NativeCallWithText1(sbyte* p0);

	/// <summary>
	/// A second native call taking one null-terminated byte string.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void NativeCallWithText2(sbyte* p0);

	/// <summary>
	/// Native call with no arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern void NativeCallNoArgs();

	/// <summary>
	/// Fills the factors record at p1 for zmap p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int sal3d_zmap_get_factors(sal3d_zmap p0, sal3d_zmap_factors* p1, sal3d_error* p2);

	/// <summary>
	/// Copy-constructs the exception_ptr at p0 from p1; CopyExceptionPtr calls it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// Looks up entry p1 of the frame, giving a byte string through p2 and an entry array through
	/// p3.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_frame_get_vpa(sal3d_frame p0, int p1, sbyte** p2, sal3d_frame_vpa_entry** p3, sal3d_error* p4);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(ulong p0);

	/// <summary>
	/// Checks that the frame is usable and reports the outcome as a status.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_frame_check_validity(sal3d_frame p0, sal3d_error* p1);

	/// <summary>
	/// Adds a reference to a profile handle.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int sal3d_profile_share(sal3d_profile p0, sal3d_error* p1);

	/// <summary>
	/// Gets frame data for index p1 of the zmap: float outputs p2, p3, p5 and p6 and a frame handle
	/// through p4.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_zmap_get_frame(sal3d_zmap p0, int p1, float* p2, float* p3, sal3d_frame* p4, float* p5, float* p6, sal3d_error* p7);

	/// <summary>
	/// Registers a caught C++ exception with the runtime while its handler runs.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Drops a reference to the frame; ReleaseFrame passes a null error pointer, so no error detail
	/// is collected.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_frame_release(sal3d_frame p0, sal3d_error* p1);

	/// <summary>
	/// Moves p2 bytes and allows the ranges to overlap; wmemmove, CopyWideChars and CopyChars all
	/// go through it.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* memmove(void* p0, void* p1, ulong p2);

	/// <summary>
	/// Adds a reference to an angular metric configuration.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_angular_metric_config_share(sal3d_angular_metric_config p0, sal3d_error* p1);

	/// <summary>
	/// Copies polygon p0 into a new handle written to p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int sal3d_polygon2d_copy(sal3d_polygon2d p0, sal3d_polygon2d* p1, sal3d_error* p2);

	/// <summary>
	/// Registers a runtime type with its name, file, size and parent and returns its descriptor.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern Standard_Type* RegisterStandardType(sbyte* p0, sbyte* p1, ulong p2, opencascade.eq* p3);

	/// <summary>
	/// Returns the handle to the shared default allocator.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern opencascade.es* CommonBaseAllocator();

	/// <summary>
	/// Adds a reference to a range map.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_range_map_share(sal3d_range_map p0, sal3d_error* p1);

	/// <summary>
	/// Adds a reference to a metric configuration.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int sal3d_metric_config_share(sal3d_metric_config p0, sal3d_error* p1);

	/// <summary>
	/// Sized array delete for p1 bytes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DeleteSizedArray(void* p0, ulong p1);

	/// <summary>
	/// Copy-constructs the extended string at p0 from p1.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern TCollection_ExtendedString* CopyExtendedString(TCollection_ExtendedString* p0, TCollection_ExtendedString* p1);

	/// <summary>
	/// Destroys the extended string in place; DestroyAxisAspect calls it on the aspect's first
	/// field.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyExtendedString(TCollection_ExtendedString* p0);

	/// <summary>
	/// Releases the exception data held in p0.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

	/// <summary>
	/// Removes a compiled resource tree from Qt; the int is the format version and the three byte
	/// pointers are the tree, names and data passed at registration.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool qUnregisterResourceData(int p0, byte* p1, byte* p2, byte* p3);

	/// <summary>
	/// Registers a compiled resource tree with Qt, with the same arguments as the removal call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool qRegisterResourceData(int p0, byte* p1, byte* p2, byte* p3);

	/// <summary>
	/// Returns the identity of the current fiber.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// C runtime cleanup that runs exit handlers without ending the process; NativeExitCallback
	/// calls it only while blz is set.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _cexit();

	/// <summary>
	/// Suspends the thread for p0 milliseconds.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Ends the process abnormally.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void abort();

	/// <summary>
	/// Sets the stack-protection value before guarded code runs.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Exception filter used while frames unwind.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Calls the C++ termination handler.
	/// </summary>
	[DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	/// <summary>
	/// Thread-safe local static start-up: lock and unlock guard the shared state, wait blocks for
	/// up to p0 while another thread runs an initializer, and notify wakes the waiting threads.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool _Init_thread_wait(uint p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern void _Init_thread_lock();

	/// <summary>
	/// Scales the count by 2 because memmove counts bytes and each ushort takes two: moving 5
	/// characters moves 10 bytes. Unlike CopyWideChars it calls memmove even for a count of 0.
	/// </summary>
	internal unsafe static ushort* wmemmove(ushort* _S1, ushort* _S2, ulong _N)
	{
		return (ushort*)memmove(_S1, _S2, _N * 2);
	}

	/// <summary>
	/// Runs the runtime destructor for an exception_ptr in place.
	/// </summary>
	internal unsafe static void DestroyExceptionPtr(std.exception_ptr* c)
	{
		__ExceptionPtrDestroy(c);
	}

	[SpecialName]
	internal unsafe static std.exception_ptr* CopyExceptionPtr(std.exception_ptr* c, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(c, _Rhs);
		return c;
	}

	/// <summary>
	/// Placement form: ignores _Size and returns _Where unchanged, so the caller supplies and owns
	/// the storage.
	/// </summary>
	internal unsafe static void* @new(ulong _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Matching placement delete; nothing is freed because placement new allocated nothing.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place)
	{
	}

	internal unsafe static ushort* CopyWideChars(ushort* _First1, ushort* _First2, ulong _Count)
	{
		// For _Count 0 it returns _First1 without calling memmove; otherwise it moves _Count * 2
		// bytes, so 3 characters move 6 bytes, and it returns memmove's result.
		return (ushort*)((_Count != 0) ? memmove(_First1, _First2, _Count * 2) : ((void*)_First1));
	}

	/// <summary>
	/// Copies one 2-byte character from _Right to _Left.
	/// </summary>
	internal unsafe static void AssignWideChar(ushort* _Left, ushort* _Right)
	{
		*_Left = *_Right;
	}

	internal unsafe static sbyte* CopyChars(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		// Same as CopyChars' wide sibling with 1-byte elements: count 0 returns _First1 untouched,
		// count 4 moves 4 bytes.
		return (sbyte*)((_Count != 0) ? memmove(_First1, _First2, _Count) : ((void*)_First1));
	}

	/// <summary>
	/// Copies one byte from _Right to _Left.
	/// </summary>
	internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	[SpecialName]
	internal unsafe static std._Container_base12* InitContainerBase(std._Container_base12* c, std._Container_base12* other)
	{
		*(long*)c = 0L;
		return c;
	}

	/// <summary>
	/// Copies _Parent's first 8 bytes into c when _Parent is non-null; a null parent leaves c as it
	/// was.
	/// </summary>
	internal unsafe static void AdoptContainer(std._Iterator_base12* c, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(long*)c = *(long*)_Parent;
		}
	}

	[SpecialName]
	internal unsafe static std.du* AssignStateless(std.du* c, std.du* other)
	{
		return c;
	}

	internal static void qt_noop()
	{
	}

	/// <summary>
	/// Stores c as the single byte of d and returns d, ready for QCharFromLatin1.
	/// </summary>
	internal unsafe static QLatin1Char* InitLatin1Char(QLatin1Char* d, sbyte c)
	{
		*(sbyte*)d = c;
		return d;
	}

	[SpecialName]
	internal unsafe static std.eo* AssignStateless(std.eo* c, std.eo* other)
	{
		return c;
	}

	/// <summary>
	/// Frees through StandardFree; StandardDeleteA to StandardDeleteG have identical bodies.
	/// </summary>
	internal unsafe static void StandardDeleteA(void* theAddress)
	{
		StandardFree(theAddress);
	}

	internal unsafe static void StandardDeleteB(void* theAddress)
	{
		StandardFree(theAddress);
	}

	/// <summary>
	/// Returns clh's result. DynamicType for Standard_DomainError and DomainErrorTypeInstance
	/// return the same call, so the static and dynamic type queries give the same descriptor.
	/// </summary>
	internal unsafe static opencascade.eq* DomainErrorDescriptor()
	{
		return clh();
	}

	internal unsafe static opencascade.eq* DynamicType(Standard_DomainError* c)
	{
		return clh();
	}

	/// <summary>
	/// Views the error as its base failure and destroys it there; nothing else is torn down for
	/// this type.
	/// </summary>
	internal unsafe static void DestroyFailure(Standard_DomainError* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	/// <summary>
	/// Returns cli's result, the same descriptor given by the Standard_RangeError DynamicType and
	/// by RangeErrorTypeInstance.
	/// </summary>
	internal unsafe static opencascade.eq* RangeErrorDescriptor()
	{
		return cli();
	}

	internal unsafe static opencascade.eq* DynamicType(Standard_RangeError* c)
	{
		return cli();
	}

	internal unsafe static void DestroyFailure(Standard_RangeError* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	/// <summary>
	/// Returns clj's result, which the Standard_OutOfRange DynamicType and OutOfRangeTypeInstance
	/// share.
	/// </summary>
	internal unsafe static opencascade.eq* OutOfRangeDescriptor()
	{
		return clj();
	}

	internal unsafe static opencascade.eq* DynamicType(Standard_OutOfRange* c)
	{
		return clj();
	}

	internal unsafe static void DestroyFailure(Standard_OutOfRange* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	[SpecialName]
	internal unsafe static NCollection_BaseVector.Iterator* ConstructVectorIterator(NCollection_BaseVector.Iterator* c, NCollection_BaseVector.Iterator* theVector)
	{
		CopyVectorIterator(c, theVector);
		return c;
	}

	/// <summary>
	/// Returns clk's result; ProgramError's DynamicType and ProgramErrorTypeInstance return the
	/// same call.
	/// </summary>
	internal unsafe static opencascade.eq* ProgramErrorDescriptor()
	{
		return clk();
	}

	internal unsafe static opencascade.eq* DynamicType(Standard_ProgramError* c)
	{
		return clk();
	}

	internal unsafe static void DestroyFailure(Standard_ProgramError* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	/// <summary>
	/// Returns cll's result; each descriptor, DynamicType and TypeInstance trio below follows the
	/// same pattern with its own call.
	/// </summary>
	internal unsafe static opencascade.eq* LineDefinitionErrorDescriptor()
	{
		return cll();
	}

	internal unsafe static opencascade.eq* DynamicType(Aspect_AspectLineDefinitionError* c)
	{
		return cll();
	}

	internal unsafe static void DestroyFailure(Aspect_AspectLineDefinitionError* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	/// <summary>
	/// Reads the node's first 8 bytes as the next-node pointer and returns it unchanged, so a null
	/// there marks the end of the chain.
	/// </summary>
	internal unsafe static NCollection_SeqNode* NextSeqNode(NCollection_SeqNode* c)
	{
		return *(NCollection_SeqNode**)c;
	}

	/// <summary>
	/// Frees through StandardFree, like the other StandardDelete methods.
	/// </summary>
	internal unsafe static void StandardDeleteC(void* theAddress)
	{
		StandardFree(theAddress);
	}

	internal unsafe static void StandardDeleteD(void* theAddress)
	{
		StandardFree(theAddress);
	}

	/// <summary>
	/// Returns clm's result, shared with the Standard_NoSuchObject DynamicType and
	/// NoSuchObjectTypeInstance.
	/// </summary>
	internal unsafe static opencascade.eq* NoSuchObjectDescriptor()
	{
		return clm();
	}

	internal unsafe static opencascade.eq* DynamicType(Standard_NoSuchObject* c)
	{
		return clm();
	}

	internal unsafe static void DestroyFailure(Standard_NoSuchObject* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	internal unsafe static opencascade.eq* FillAreaDefinitionErrorDescriptor()
	{
		return cln();
	}

	internal unsafe static opencascade.eq* DynamicType(Aspect_AspectFillAreaDefinitionError* c)
	{
		return cln();
	}

	internal unsafe static void DestroyFailure(Aspect_AspectFillAreaDefinitionError* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	/// <summary>
	/// Returns clo's result for the dimension error descriptor.
	/// </summary>
	internal unsafe static opencascade.eq* DimensionErrorDescriptor()
	{
		return clo();
	}

	internal unsafe static opencascade.eq* DynamicType(Standard_DimensionError* c)
	{
		return clo();
	}

	internal unsafe static void DestroyFailure(Standard_DimensionError* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	/// <summary>
	/// Returns clp's result for the dimension mismatch descriptor.
	/// </summary>
	internal unsafe static opencascade.eq* DimensionMismatchDescriptor()
	{
		return clp();
	}

	internal unsafe static opencascade.eq* DynamicType(Standard_DimensionMismatch* c)
	{
		return clp();
	}

	internal unsafe static void DestroyFailure(Standard_DimensionMismatch* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	internal unsafe static opencascade.eq* TextDefinitionErrorDescriptor()
	{
		return clq();
	}

	internal unsafe static opencascade.eq* DynamicType(Graphic3d_AspectTextDefinitionError* c)
	{
		return clq();
	}

	internal unsafe static void DestroyFailure(Graphic3d_AspectTextDefinitionError* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	internal unsafe static opencascade.eq* MarkerDefinitionErrorDescriptor()
	{
		return clr();
	}

	internal unsafe static opencascade.eq* DynamicType(Aspect_AspectMarkerDefinitionError* c)
	{
		return clr();
	}

	internal unsafe static void DestroyFailure(Aspect_AspectMarkerDefinitionError* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	/// <summary>
	/// Reads the first float of the vertex as its X value.
	/// </summary>
	internal unsafe static float VertexX(Graphic3d_Vertex* c)
	{
		return *(float*)c;
	}

	internal unsafe static opencascade.eq* ConstructionErrorDescriptor()
	{
		return cls();
	}

	internal unsafe static opencascade.eq* DynamicType(Standard_ConstructionError* c)
	{
		return cls();
	}

	internal unsafe static void DestroyFailure(Standard_ConstructionError* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	/// <summary>
	/// Allocates theSize bytes through StandardAllocate; the block has to go back through
	/// StandardFree or one of the StandardDelete methods.
	/// </summary>
	internal unsafe static void* StandardNew(ulong theSize)
	{
		return StandardAllocate(theSize);
	}

	internal unsafe static void StandardDeleteE(void* theAddress)
	{
		StandardFree(theAddress);
	}

	/// <summary>
	/// Returns clt's result, which the gp_VectorWithNullMagnitude DynamicType and
	/// NullMagnitudeTypeInstance share.
	/// </summary>
	internal unsafe static opencascade.eq* NullMagnitudeDescriptor()
	{
		return clt();
	}

	internal unsafe static opencascade.eq* DynamicType(gp_VectorWithNullMagnitude* c)
	{
		return clt();
	}

	internal unsafe static void DestroyFailure(gp_VectorWithNullMagnitude* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	/// <summary>
	/// Returns clu's result; this sequence type has a DynamicType but no DestroyFailure, since it
	/// is not cast to a failure.
	/// </summary>
	internal unsafe static opencascade.eq* ClipPlaneSequenceDescriptor()
	{
		return clu();
	}

	internal unsafe static opencascade.eq* DynamicType(Graphic3d_SequenceOfHClipPlane* c)
	{
		return clu();
	}

	internal unsafe static void StandardDeleteF(void* theAddress)
	{
		StandardFree(theAddress);
	}

	internal unsafe static void StandardDeleteG(void* theAddress)
	{
		StandardFree(theAddress);
	}

	/// <summary>
	/// Returns clv's result for the type mismatch descriptor.
	/// </summary>
	internal unsafe static opencascade.eq* TypeMismatchDescriptor()
	{
		return clv();
	}

	internal unsafe static opencascade.eq* DynamicType(Standard_TypeMismatch* c)
	{
		return clv();
	}

	internal unsafe static void DestroyFailure(Standard_TypeMismatch* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	[SpecialName]
	internal unsafe static TopLoc_SListOfItemLocation* CopyHandle(TopLoc_SListOfItemLocation* c, TopLoc_SListOfItemLocation* other)
	{
		// num is the value just stored, so the test below checks exactly what c now holds.
		long num = (*(long*)c = *(long*)other);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Passes the location to bwf as its item list; the cast relies on that list sitting at offset
	/// 0 of the location.
	/// </summary>
	internal unsafe static void DestroyLocation(TopLoc_Location* c)
	{
		bwf((TopLoc_SListOfItemLocation*)c);
	}

	/// <summary>
	/// Returns the same address, since the string sits at the start of the units object.
	/// </summary>
	internal unsafe static TCollection_AsciiString* DimensionUnitsString(Prs3d_DimensionUnits* c)
	{
		return (TCollection_AsciiString*)c;
	}

	/// <summary>
	/// Destroys the extended string at the start of the aspect; nothing else is torn down.
	/// </summary>
	internal unsafe static void DestroyAxisAspect(Graphic3d_AxisAspect* c)
	{
		DestroyExtendedString((TCollection_ExtendedString*)c);
	}

	[SpecialName]
	internal unsafe static TopLoc_Location* CopyHandle(TopLoc_Location* c, TopLoc_Location* other)
	{
		long num = (*(long*)c = *(long*)other);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Reads the wrapper's first field as a sal3d_frame and releases that reference; the returned
	/// status is dropped.
	/// </summary>
	internal unsafe static void ReleaseFrame(sal3d.Frame* c)
	{
		sal3d_frame_release(*(sal3d_frame*)c, null);
	}

	/// <summary>
	/// bxk(t, row, col) gives a pointer to one float of the movement. Columns 0 to 2 of rows 0 to 2
	/// make the 3x3 part and column 3 of those rows makes the translation; the result combines both
	/// into one linear transform.
	/// </summary>
	internal unsafe static Cog3DTransformLinear movement3D2Cog3DTransform(sal3d.Movement3D* t)
	{
		float* ptr = bxk(t, 0, 0);
		float* ptr2 = bxk(t, 0, 1);
		float* ptr3 = bxk(t, 0, 2);
		float* ptr4 = bxk(t, 1, 0);
		float* ptr5 = bxk(t, 1, 1);
		float* ptr6 = bxk(t, 1, 2);
		float* ptr7 = bxk(t, 2, 0);
		float* ptr8 = bxk(t, 2, 1);
		float* ptr9 = bxk(t, 2, 2);
		// The nine values are passed in the order (0,0), (0,1), (0,2), (1,0), (1,1), (1,2), (2,0),
		// (2,1), (2,2).
		Cog3DMatrix3x3 matrix = new Cog3DMatrix3x3(*ptr, *ptr2, *ptr3, *ptr4, *ptr5, *ptr6, *ptr7, *ptr8, *ptr9);
		float* ptr10 = bxk(t, 0, 3);
		float* ptr11 = bxk(t, 1, 3);
		float* ptr12 = bxk(t, 2, 3);
		// Taken from column 3: if entries (0,3), (1,3) and (2,3) are 5, 0 and 2, the vector is (5,
		// 0, 2).
		Cog3DVect3 translation = new Cog3DVect3(*ptr10, *ptr11, *ptr12);
		return new Cog3DTransformLinear(matrix, translation);
	}

	internal unsafe static void DestroyQMap(fv* c)
	{
		// A data pointer of 0 means there is nothing to release. Otherwise the counter at byte
		// offset 104 of the block is decremented, and the block is freed through FreeMapData only
		// when AtomicDecrement returns false.
		ulong num = *(ulong*)c;
		if (num != 0 && !AtomicDecrement((QBasicAtomicInt*)(num + 104)))
		{
			FreeMapData(c, *(QMapData**)c);
		}
	}

	[SpecialName]
	internal unsafe static opencascade.gi* CopyHandle(opencascade.gi* c, opencascade.gi* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.gk* CopyHandle(opencascade.gk* c, opencascade.gk* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.gn* CopyHandle(opencascade.gn* c, opencascade.gn* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.gr* CopyHandle(opencascade.gr* c, opencascade.gr* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.gs* CopyHandle(opencascade.gs* c, opencascade.gs* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.gt* CopyHandle(opencascade.gt* c, opencascade.gt* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.gq* CopyHandle(opencascade.gq* c, opencascade.gq* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.gu* CopyHandle(opencascade.gu* c, opencascade.gu* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Same copy-then-increment order; swapping the order would not change the result, but the
	/// increment must happen before the source handle can drop its own reference.
	/// </summary>
	[SpecialName]
	internal unsafe static opencascade.gz* CopyHandle(opencascade.gz* c, opencascade.gz* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ha* CopyHandle(opencascade.ha* c, opencascade.ha* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.hb* CopyHandle(opencascade.hb* c, opencascade.hb* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.he* CopyHandle(opencascade.he* c, opencascade.he* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.hf* CopyHandle(opencascade.hf* c, opencascade.hf* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.hg* CopyHandle(opencascade.hg* c, opencascade.hg* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.hj* CopyHandle(opencascade.hj* c, opencascade.hj* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.hm* CopyHandle(opencascade.hm* c, opencascade.hm* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.gw* CopyHandle(opencascade.gw* c, opencascade.gw* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ht* CopyHandle(opencascade.ht* c, opencascade.ht* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.hu* CopyHandle(opencascade.hu* c, opencascade.hu* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.hx* CopyHandle(opencascade.hx* c, opencascade.hx* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ia* CopyHandle(opencascade.ia* c, opencascade.ia* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ib* CopyHandle(opencascade.ib* c, opencascade.ib* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ic* CopyHandle(opencascade.ic* c, opencascade.ic* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ig* CopyHandle(opencascade.ig* c, opencascade.ig* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.fi* CopyHandle(opencascade.fi* c, opencascade.fi* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ii* CopyHandle(opencascade.ii* c, opencascade.ii* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ik* CopyHandle(opencascade.ik* c, opencascade.ik* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Copy constructor for another handle type with the identical 8-byte pointer layout.
	/// </summary>
	[SpecialName]
	internal unsafe static opencascade.fd* CopyHandle(opencascade.fd* c, opencascade.fd* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.im* CopyHandle(opencascade.im* c, opencascade.im* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ip* CopyHandle(opencascade.ip* c, opencascade.ip* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.iq* CopyHandle(opencascade.iq* c, opencascade.iq* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.it* CopyHandle(opencascade.it* c, opencascade.it* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullHandle(opencascade.iu* c)
	{
		return *(long*)c == 0;
	}

	[SpecialName]
	internal unsafe static opencascade.iu* CopyHandle(opencascade.iu* c, opencascade.iu* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.iv* CopyHandle(opencascade.iv* c, opencascade.iv* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.iz* CopyHandle(opencascade.iz* c, opencascade.iz* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jb* CopyHandle(opencascade.jb* c, opencascade.jb* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jd* CopyHandle(opencascade.jd* c, opencascade.jd* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.je* CopyHandle(opencascade.je* c, opencascade.je* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Copy constructor: the two handles end up pointing at one object whose count rose by one.
	/// </summary>
	[SpecialName]
	internal unsafe static opencascade.fa* CopyHandle(opencascade.fa* c, opencascade.fa* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.fb* CopyHandle(opencascade.fb* c, opencascade.fb* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.fc* CopyHandle(opencascade.fc* c, opencascade.fc* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jf* CopyHandle(opencascade.jf* c, opencascade.jf* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.fe* CopyHandle(opencascade.fe* c, opencascade.fe* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jh* CopyHandle(opencascade.jh* c, opencascade.jh* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Default construction stores a zero pointer, so the handle starts null and no count is
	/// touched.
	/// </summary>
	internal unsafe static opencascade.jh* InitHandle(opencascade.jh* c)
	{
		*(long*)c = 0L;
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jj* CopyHandle(opencascade.jj* c, opencascade.jj* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jk* CopyHandle(opencascade.jk* c, opencascade.jk* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jl* CopyHandle(opencascade.jl* c, opencascade.jl* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jm* CopyHandle(opencascade.jm* c, opencascade.jm* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jn* CopyHandle(opencascade.jn* c, opencascade.jn* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jo* CopyHandle(opencascade.jo* c, opencascade.jo* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jp* CopyHandle(opencascade.jp* c, opencascade.jp* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jq* CopyHandle(opencascade.jq* c, opencascade.jq* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.js* CopyHandle(opencascade.js* c, opencascade.js* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jt* CopyHandle(opencascade.jt* c, opencascade.jt* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ju* CopyHandle(opencascade.ju* c, opencascade.ju* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jw* CopyHandle(opencascade.jw* c, opencascade.jw* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jx* CopyHandle(opencascade.jx* c, opencascade.jx* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.jy* CopyHandle(opencascade.jy* c, opencascade.jy* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Handle copy with the same layout and count rule as the overloads above.
	/// </summary>
	[SpecialName]
	internal unsafe static opencascade.ex* CopyHandle(opencascade.ex* c, opencascade.ex* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ka* CopyHandle(opencascade.ka* c, opencascade.ka* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kb* CopyHandle(opencascade.kb* c, opencascade.kb* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kc* CopyHandle(opencascade.kc* c, opencascade.kc* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.eu* CopyHandle(opencascade.eu* c, opencascade.eu* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kd* CopyHandle(opencascade.kd* c, opencascade.kd* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ew* CopyHandle(opencascade.ew* c, opencascade.ew* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ke* CopyHandle(opencascade.ke* c, opencascade.ke* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kf* CopyHandle(opencascade.kf* c, opencascade.kf* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kg* CopyHandle(opencascade.kg* c, opencascade.kg* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kh* CopyHandle(opencascade.kh* c, opencascade.kh* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ki* CopyHandle(opencascade.ki* c, opencascade.ki* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kj* CopyHandle(opencascade.kj* c, opencascade.kj* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kn* CopyHandle(opencascade.kn* c, opencascade.kn* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ko* CopyHandle(opencascade.ko* c, opencascade.ko* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kp* CopyHandle(opencascade.kp* c, opencascade.kp* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kq* CopyHandle(opencascade.kq* c, opencascade.kq* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kr* CopyHandle(opencascade.kr* c, opencascade.kr* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ks* CopyHandle(opencascade.ks* c, opencascade.ks* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kt* CopyHandle(opencascade.kt* c, opencascade.kt* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Returns the raw allocator pointer held in the handle without touching its count; the handle
	/// keeps ownership.
	/// </summary>
	internal unsafe static NCollection_BaseAllocator* GetAllocator(opencascade.es* c)
	{
		return *(NCollection_BaseAllocator**)c;
	}

	/// <summary>
	/// Passes the source's pointer value to cgp, which does the assignment, and returns c.
	/// </summary>
	internal unsafe static opencascade.es* AssignHandle(opencascade.es* c, opencascade.es* theHandle)
	{
		cgp(c, *(long*)theHandle);
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullHandle(opencascade.es* c)
	{
		// Null test on the 8-byte pointer, as for the other handle type above.
		return *(long*)c == 0;
	}

	/// <summary>
	/// Copy constructor for the allocator handle; like the others it never releases c's previous
	/// value.
	/// </summary>
	[SpecialName]
	internal unsafe static opencascade.es* CopyHandle(opencascade.es* c, opencascade.es* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Points the handle at thePtr and raises its count when thePtr is non-null, so the handle
	/// shares ownership from the start; a null thePtr gives a null handle.
	/// </summary>
	internal unsafe static opencascade.es* InitHandle(opencascade.es* c, NCollection_BaseAllocator* thePtr)
	{
		*(long*)c = (long)thePtr;
		if (thePtr != null)
		{
			IncrementRefCounter((Standard_Transient*)thePtr);
		}
		return c;
	}

	/// <summary>
	/// Default construction of the allocator handle as null.
	/// </summary>
	internal unsafe static opencascade.es* InitHandle(opencascade.es* c)
	{
		*(long*)c = 0L;
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.ku* CopyHandle(opencascade.ku* c, opencascade.ku* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kv* CopyHandle(opencascade.kv* c, opencascade.kv* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kw* CopyHandle(opencascade.kw* c, opencascade.kw* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static opencascade.kx* CopyHandle(opencascade.kx* c, opencascade.kx* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Copy constructor for the type-descriptor handle that the descriptor methods above return.
	/// </summary>
	[SpecialName]
	internal unsafe static opencascade.eq* CopyHandle(opencascade.eq* c, opencascade.eq* theHandle)
	{
		long num = (*(long*)c = *(long*)theHandle);
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
		return c;
	}

	/// <summary>
	/// Points the descriptor handle at thePtr, incrementing its count when non-null, as the
	/// allocator overload does.
	/// </summary>
	internal unsafe static opencascade.eq* InitHandle(opencascade.eq* c, Standard_Type* thePtr)
	{
		*(long*)c = (long)thePtr;
		if (thePtr != null)
		{
			IncrementRefCounter((Standard_Transient*)thePtr);
		}
		return c;
	}

	[SpecialName]
	internal unsafe static ed* CopyValue(ed* c, ed* other)
	{
		*(int*)c = *(int*)other;
		return c;
	}

	[SpecialName]
	internal unsafe static el* CopyValue(el* c, el* other)
	{
		*(int*)c = *(int*)other;
		return c;
	}

	[SpecialName]
	internal unsafe static nb* CopyValue(nb* c, nb* other)
	{
		*(int*)c = *(int*)other;
		return c;
	}

	[SpecialName]
	internal unsafe static en* CopyValue(en* c, en* other)
	{
		*(int*)c = *(int*)other;
		return c;
	}

	[SpecialName]
	internal unsafe static nc* CopyValue(nc* c, nc* other)
	{
		*(int*)c = *(int*)other;
		return c;
	}

	/// <summary>
	/// Destroys an out-of-memory failure through the shared base teardown.
	/// </summary>
	internal unsafe static void DestroyFailure(Standard_OutOfMemory* c)
	{
		DestroyStandardFailure((Standard_Failure*)c);
	}

	/// <summary>
	/// Teardown with nothing to do; the DestroyEmpty overloads below are the same.
	/// </summary>
	internal unsafe static void DestroyEmpty(std.ob* c)
	{
	}

	internal unsafe static void DestroyEmpty(std.oc* c)
	{
	}

	internal unsafe static void DestroyEmpty(std.of* c)
	{
	}

	internal unsafe static void DestroyEmpty(std.og* c)
	{
	}

	internal unsafe static void DestroyEmpty(std.oj* c)
	{
	}

	internal unsafe static void DestroyEmpty(std.ok* c)
	{
	}

	internal unsafe static void ReleaseHandle(opencascade.gi* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.gk* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.gn* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.gr* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.gs* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.gt* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.gq* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.gu* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.gz* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ha* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.hb* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.he* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.hf* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.hg* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.hj* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.hm* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.gw* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ht* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.hu* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.hx* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ia* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ib* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ic* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ig* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.fi* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ii* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ik* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.fd* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.im* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ip* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.iq* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	/// <summary>
	/// Assignment is done entirely by chn, whose result is returned.
	/// </summary>
	internal unsafe static ir* AssignCollection(ir* c, ir* theOther)
	{
		return chn(c, theOther);
	}

	/// <summary>
	/// Returns the collection's first 4 bytes as an int.
	/// </summary>
	internal unsafe static int CollectionLength(ir* c)
	{
		return *(int*)c;
	}

	internal unsafe static void ReleaseHandle(opencascade.it* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.iu* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.iv* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	/// <summary>
	/// Assignment done by cho, returning its result.
	/// </summary>
	internal unsafe static iw* AssignCollection(iw* c, iw* theOther)
	{
		return cho(c, theOther);
	}

	internal unsafe static int CollectionLength(iw* c)
	{
		return *(int*)c;
	}

	internal unsafe static void ReleaseHandle(opencascade.iz* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jb* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jd* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.je* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.fa* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.fb* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.fc* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jf* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.fe* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jh* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jj* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jk* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jl* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jm* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jn* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jo* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jp* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jq* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.js* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jt* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ju* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	/// <summary>
	/// Assignment done by chs, returning its result.
	/// </summary>
	internal unsafe static jv* AssignCollection(jv* c, jv* theOther)
	{
		return chs(c, theOther);
	}

	internal unsafe static int CollectionLength(jv* c)
	{
		return *(int*)c;
	}

	internal unsafe static void ReleaseHandle(opencascade.jw* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jx* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.jy* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ex* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ka* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kb* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kc* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.eu* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kd* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ew* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ke* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kf* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kg* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kh* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ki* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kj* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kn* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ko* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kp* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kq* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kr* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ks* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kt* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.es* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.ku* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kv* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kw* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.kx* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	internal unsafe static void ReleaseHandle(opencascade.eq* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			IncrementRefCounter((Standard_Transient*)num);
		}
	}

	/// <summary>
	/// Buffer teardown with nothing to do.
	/// </summary>
	internal unsafe static void DestroyBuffer(std.oj._Bxty* c)
	{
	}

	/// <summary>
	/// Returns the same address under another type, since the value part sits at offset 0; the next
	/// accessors reinterpret the same way.
	/// </summary>
	internal unsafe static std.oj* GetWideVal(std.ob* c)
	{
		return (std.oj*)c;
	}

	internal unsafe static std.po* GetWideAlloc(std.ob* c)
	{
		return (std.po*)c;
	}

	internal unsafe static void DestroyBuffer(std.ok._Bxty* c)
	{
	}

	/// <summary>
	/// Ignores c and returns other, so a copy takes the source's allocator.
	/// </summary>
	internal unsafe static std.pq* SelectAllocator(std.pq* c, std.pq* other, std._Nil nil)
	{
		return other;
	}

	internal unsafe static std.pq* GetNarrowAlloc(std.oc* c)
	{
		return (std.pq*)c;
	}

	internal unsafe static std.pq* GetNarrowAllocConst(std.oc* c)
	{
		return (std.pq*)c;
	}

	/// <summary>
	/// Requests _Count elements of 1 byte each from bqh, passing true as the third argument.
	/// </summary>
	internal unsafe static sbyte* AllocateNarrow(std.ps* c, ulong _Count)
	{
		return (sbyte*)bqh(_Count, 1uL, true);
	}

	internal unsafe static void DeallocateNarrow(std.ps* c, sbyte* _Ptr, ulong _Count)
	{
		// Returns _Ptr to bqi with _Count elements of 1 byte.
		bqi(_Ptr, _Count, 1uL);
	}

	internal unsafe static std.oj* GetWideVal(std.of* c)
	{
		return (std.oj*)c;
	}

	internal unsafe static std.po* GetWideAlloc(std.of* c)
	{
		return (std.po*)c;
	}

	internal unsafe static void DeallocateWide(std.po* c, ushort* _Ptr, ulong _Count)
	{
		// Same release with a 2-byte element size, so 10 characters release 20 bytes.
		bqi(_Ptr, _Count, 2uL);
	}

	internal unsafe static std.po* SelectAllocator(std.po* c, std.po* other, std._Nil nil)
	{
		return other;
	}

	internal unsafe static std.oj._Bxty* GetWideBuffer(std.ob* c)
	{
		return (std.oj._Bxty*)c;
	}

	internal unsafe static std.oj* GetWideValConst(std.ob* c)
	{
		return (std.oj*)c;
	}

	internal unsafe static std.po* GetWideAllocConst(std.ob* c)
	{
		return (std.po*)c;
	}

	internal unsafe static std.pq* GetNarrowAlloc(std.og* c)
	{
		return (std.pq*)c;
	}

	internal unsafe static std.pq* GetNarrowAllocConst(std.og* c)
	{
		return (std.pq*)c;
	}

	/// <summary>
	/// Allocator copy for a type with no state: returns c unchanged.
	/// </summary>
	internal unsafe static std.ps* CopyAllocator(std.ps* c, std.ps* _Al)
	{
		return c;
	}

	internal unsafe static void DeallocateNarrow(std.pq* c, sbyte* _Ptr, ulong _Count)
	{
		bqi(_Ptr, _Count, 1uL);
	}

	internal unsafe static std.ok._Bxty* GetNarrowBuffer(std.oc* c)
	{
		return (std.ok._Bxty*)c;
	}

	internal unsafe static std.ok* GetNarrowVal(std.oc* c)
	{
		return (std.ok*)c;
	}

	internal unsafe static std.ok* GetNarrowValConst(std.oc* c)
	{
		return (std.ok*)c;
	}

	/// <summary>
	/// Runs cis on the node, then frees its 24 bytes only when both bits 1 and 4 of flags are set.
	/// With flags 5 the node is freed; with 1 or 4 alone it is only torn down. c is returned either
	/// way.
	/// </summary>
	internal unsafe static void* DeleteNode(jg.Node* c, uint flags)
	{
		cis(c);
		if ((flags & 5) == 5)
		{
			delete(c, 24uL);
		}
		return c;
	}

	internal unsafe static opencascade.jh* AssignHandle(opencascade.jh* c, opencascade.jh* theHandle)
	{
		// Passes the source's pointer value to cjg, which does the assignment, and returns c.
		cjg(c, *(long*)theHandle);
		return c;
	}

	internal unsafe static std.oj* GetWideValConst(std.of* c)
	{
		return (std.oj*)c;
	}

	internal unsafe static std.po* GetWideAllocConst(std.of* c)
	{
		return (std.po*)c;
	}

	internal unsafe static std.rg* CopyAllocator(std.rg* c, std.rg* _Al)
	{
		return c;
	}

	internal unsafe static std.ok* GetNarrowVal(std.og* c)
	{
		return (std.ok*)c;
	}

	internal unsafe static std.ok* GetNarrowValConst(std.og* c)
	{
		return (std.ok*)c;
	}

	/// <summary>
	/// Fixed bound of 9223372036854775806, which is 2^63 − 2.
	/// </summary>
	internal unsafe static ulong MaxStringSize(std.ee* c)
	{
		return 9223372036854775806uL;
	}

	/// <summary>
	/// Fixed bound of 18446744073709551614, which is 2^64 − 2.
	/// </summary>
	internal unsafe static ulong MaxStringSize(std.dw* c)
	{
		return 18446744073709551614uL;
	}

	internal unsafe static void DeallocateWide(std.rg* c, ushort* _Ptr, ulong _Count)
	{
		bqi(_Ptr, _Count, 2uL);
	}

	[SpecialName]
	internal unsafe static std.rg* AssignStateless(std.rg* c, std.rg* other)
	{
		return c;
	}

	[SpecialName]
	internal unsafe static std.ps* AssignStateless(std.ps* c, std.ps* other)
	{
		return c;
	}

	/// <summary>
	/// 2^63 − 1 is (2^64 − 1) / 2 rounded down, so a count at this limit times the 2-byte element
	/// size, 2^64 − 2, still fits in a ulong.
	/// </summary>
	internal unsafe static ulong AllocatorMaxSize(std.po* c, std._Nil nil)
	{
		return 9223372036854775807uL;
	}

	/// <summary>
	/// Requests _Count elements of 2 bytes each from bqh.
	/// </summary>
	internal unsafe static ushort* AllocateWide(std.po* c, ulong _Count)
	{
		return (ushort*)bqh(_Count, 2uL, true);
	}

	internal unsafe static ulong AllocatorMaxSize(std.pq* c, std._Nil nil)
	{
		// Byte-sized elements can use the full ulong range.
		return ulong.MaxValue;
	}

	internal unsafe static sbyte* AllocateNarrow(std.pq* c, ulong _Count)
	{
		return (sbyte*)bqh(_Count, 1uL, true);
	}

	internal unsafe static ulong TraitsMaxSize(std.rg* _Al)
	{
		return 9223372036854775807uL;
	}

	internal unsafe static ulong TraitsMaxSize(std.ps* _Al)
	{
		return ulong.MaxValue;
	}

	internal unsafe static ushort* AllocateWide(std.rg* c, ulong _Count)
	{
		return (ushort*)bqh(_Count, 2uL, true);
	}

	internal unsafe static ulong AllocatorMaxSize(std.rg* c)
	{
		return 9223372036854775807uL;
	}

	internal unsafe static ulong AllocatorMaxSize(std.ps* c)
	{
		return ulong.MaxValue;
	}

	/// <summary>
	/// Decrements the counter the first field points at and passes the block to clf when
	/// AtomicDecrement returns false. There is no null test, unlike DestroyQMap, so the first field
	/// must point at a live counter.
	/// </summary>
	internal unsafe static void ReleaseSharedData(me* c)
	{
		if (!AtomicDecrement(*(QBasicAtomicInt**)c))
		{
			clf(c, *(QMapData**)c);
		}
	}

	/// <summary>
	/// Same descriptor as DomainErrorDescriptor; the TypeInstance methods below each return the
	/// call used by their descriptor method.
	/// </summary>
	internal unsafe static opencascade.eq* DomainErrorTypeInstance()
	{
		return clh();
	}

	internal unsafe static opencascade.eq* RangeErrorTypeInstance()
	{
		return cli();
	}

	internal unsafe static opencascade.eq* OutOfRangeTypeInstance()
	{
		return clj();
	}

	internal unsafe static opencascade.eq* ProgramErrorTypeInstance()
	{
		return clk();
	}

	internal unsafe static opencascade.eq* LineDefinitionErrorTypeInstance()
	{
		return cll();
	}

	internal unsafe static opencascade.eq* NoSuchObjectTypeInstance()
	{
		return clm();
	}

	internal unsafe static opencascade.eq* FillAreaDefinitionErrorTypeInstance()
	{
		return cln();
	}

	internal unsafe static opencascade.eq* DimensionErrorTypeInstance()
	{
		return clo();
	}

	internal unsafe static opencascade.eq* DimensionMismatchTypeInstance()
	{
		return clp();
	}

	internal unsafe static opencascade.eq* TextDefinitionErrorTypeInstance()
	{
		return clq();
	}

	internal unsafe static opencascade.eq* MarkerDefinitionErrorTypeInstance()
	{
		return clr();
	}

	internal unsafe static opencascade.eq* ConstructionErrorTypeInstance()
	{
		return cls();
	}

	internal unsafe static opencascade.eq* NullMagnitudeTypeInstance()
	{
		return clt();
	}

	internal unsafe static opencascade.eq* ClipPlaneSequenceTypeInstance()
	{
		return clu();
	}

	internal unsafe static opencascade.eq* TypeMismatchTypeInstance()
	{
		return clv();
	}

	internal static void DoNothing()
	{
	}

	/// <summary>
	/// Ignores c and frees data with 16 as the second argument.
	/// </summary>
	internal unsafe static void FreeMapData(fv* c, QMapData* data)
	{
		FreeQMapData(data, 16);
	}

	/// <summary>
	/// Returns the pointer unchanged; the Move and Forward helpers below pass their argument
	/// straight through.
	/// </summary>
	internal unsafe static std.po* MoveArgument(std.po* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.pq* MoveArgument(std.pq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ushort* UnfancyPointer(ushort* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.pq* CopyAllocator(std.pq* c, std.ps* _Right)
	{
		return c;
	}

	internal unsafe static ushort** AddressOf(ushort** _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyPointer(std.po* c, ushort** _Ptr)
	{
	}

	/// <summary>
	/// Writes the 8-byte value from value into _Ptr when _Ptr is non-null; a null destination is
	/// skipped without error.
	/// </summary>
	internal unsafe static void ConstructPointer(std.po* c, ushort** _Ptr, ushort** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal unsafe static sbyte** AddressOf(sbyte** _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyPointer(std.pq* c, sbyte** _Ptr)
	{
	}

	internal unsafe static sbyte* UnfancyPointer(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void ConstructPointer(std.pq* c, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal unsafe static std.po* CopyAllocator(std.po* c, std.rg* _Right)
	{
		return c;
	}

	internal static int DefaultAlignment()
	{
		return 16;
	}

	/// <summary>
	/// Returns c unchanged: the buffer needs no start-up.
	/// </summary>
	internal unsafe static std.oj._Bxty* ConstructBuffer(std.oj._Bxty* c)
	{
		return c;
	}

	internal unsafe static std.ok._Bxty* ConstructBuffer(std.ok._Bxty* c)
	{
		return c;
	}

	internal unsafe static std.po* ForwardArgument(std.po* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.pq* ForwardArgument(std.pq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ps* ForwardArgument(std.ps* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Nothing to destroy for a plain pointer.
	/// </summary>
	internal unsafe static void TraitsDestroyPointer(std.rg* _Al, ushort** _Ptr)
	{
	}

	internal unsafe static ushort** ForwardArgument(ushort** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same null-checked 8-byte store as ConstructPointer.
	/// </summary>
	internal unsafe static void TraitsConstructPointer(std.rg* _Al, ushort** _Ptr, ushort** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal unsafe static void TraitsDestroyPointer(std.ps* _Al, sbyte** _Ptr)
	{
	}

	internal unsafe static sbyte** ForwardArgument(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void TraitsConstructPointer(std.ps* _Al, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal unsafe static std.rg* ForwardArgument(std.rg* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Destroys the string in place, then frees its 8 bytes only when bit 1 of flags is set; flags
	/// 0 tears it down and leaves the storage to the caller. Returns c.
	/// </summary>
	internal unsafe static void* DeleteQString(QString* c, uint flags)
	{
		DestroyQString(c);
		if ((flags & 1) != 0)
		{
			delete(c, 8uL);
		}
		return c;
	}

	internal unsafe static std.po* CopyAllocator(std.po* c, std.po* _Right)
	{
		return c;
	}

	internal unsafe static std.pq* CopyAllocator(std.pq* c, std.pq* _Right)
	{
		return c;
	}

	[SpecialName]
	internal unsafe static std.sd* AssignStateless(std.sd* c, std.sd* other)
	{
		return c;
	}

	[SpecialName]
	internal unsafe static std.sf* AssignStateless(std.sf* c, std.sf* other)
	{
		return c;
	}

	internal unsafe static void DestroyPointer(std.rg* c, ushort** _Ptr)
	{
	}

	internal unsafe static void ConstructPointer(std.rg* c, ushort** _Ptr, ushort** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal unsafe static void DestroyPointer(std.ps* c, sbyte** _Ptr)
	{
	}

	internal unsafe static void ConstructPointer(std.ps* c, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal static void InitResources()
	{
		// Calls qInitResources_cad2cop and keeps its result in blg.
		blg = qInitResources_cad2cop();
	}

	internal unsafe static void RegisterResourceCleanup()
	{
		// Queues CleanupResources on the managed exit list, so the resources registered by
		// InitResources are released during exit processing.
		_atexit_m((delegate*<void>)(&CleanupResources));
	}

	internal unsafe static qCleanupResources_cad2cop__dest_class__* ConstructCleanupGuard(qCleanupResources_cad2cop__dest_class__* c)
	{
		// The guard holds no state, so construction just returns c; the work happens in
		// DestroyCleanupGuard.
		return c;
	}

	internal unsafe static void DestroyCleanupGuard(qCleanupResources_cad2cop__dest_class__* c)
	{
		// Releases the resources when the guard is torn down.
		qCleanupResources_cad2cop();
	}

	internal static void CleanupResources()
	{
		qCleanupResources_cad2cop();
	}

	internal static void ThrowNestedLoadException(Exception innerException, Exception nestedException)
	{
		// Used when cleanup after a failed load throws again: the original cause and the second
		// exception both travel inside the thrown exception.
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowLoadException(string errorMessage)
	{
		// Always throws, so a call to it ends the caller's path.
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterUninitializer(EventHandler handler)
	{
		// Adds handler to the module uninitializer's list; InitializeUninitializer uses it for
		// DomainUnload.
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		int num;
		// True only when __scrt_native_dllmain_reason is above 1: a value of 0 or 1 gives false,
		// and 2 or 3 gives true.
		if (__scrt_native_dllmain_reason > 1)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		// Returns 0 after the keep-alive call.
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializationNeeded()
	{
		int num;
		// Needed in either of two cases: cny() is true and blw is false, or cnz() is true, bmc is
		// false and native start-up is still uninitialized. When cny() holds but blw is already
		// set, the second case is still tested.
		if (cny() && !blw)
		{
			num = 1;
		}
		else if (cnz() && !bmc && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVtableInitialized()
	{
		// Reports blu directly.
		return blu;
	}

	internal static void ResetModuleEntered()
	{
		// The Reset methods each write 0, false or CC_Idle back into one of the start-up fields
		// above.
		moduleEntered = 0;
	}

	internal static void ResetModuleExiting()
	{
		moduleExiting = 0;
	}

	internal static void ResetInitialized()
	{
		initializedFlag = false;
	}

	internal static void ResetNativeProgress()
	{
		nativeProgress = Progress.CC_Idle;
	}

	internal static void ResetInitializationProgress()
	{
		initializationProgress = Progress.CC_Idle;
	}

	internal static void ResetAppDomainProgress()
	{
		appDomainProgress = Progress.CC_Idle;
	}

	internal static void ResetVtableProgress()
	{
		vtableProgress = Progress.CC_Idle;
	}

	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultDomain(LanguageSupport* c)
	{
		// The text is set before coc runs, so if coc throws, the message that
		// InitializeLanguageSupport reads back through GetErrorMessage names this step.
		SetErrorMessage((zy*)c, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		coc();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(LanguageSupport* c)
	{
		// Sets this step's error text first, then hooks DomainUnload to the unload events.
		SetErrorMessage((zy*)c, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializer(DomainUnload);
	}

	[SecurityCritical]
	internal static void ExitAppDomain()
	{
		// Runs the app-domain exit handlers.
		_app_exit_callback();
	}

	[SecurityCritical]
	internal unsafe static int NativeExitCallback(void* cookie)
	{
		// Runs _exit_callback and clears blw. Only when blz is set does it also run _cexit, mark
		// native start-up uninitialized and clear blz. bmc is cleared in every case, and 0 is
		// returned.
		_exit_callback();
		blw = false;
		if (blz)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			blz = false;
		}
		bmc = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	[SecurityCritical]
	internal static void DomainUnload(object sender, EventArgs e)
	{
		// Acts only if the module was entered and this call is the first to swap moduleExiting
		// from 0 to 1; any later call sees 1 and returns.
		if (moduleEntered != 0 && Interlocked.Exchange(ref moduleExiting, 1) == 0)
		{
			// The decrement result is taken before ExitAppDomain, and cov runs afterwards only if
			// blx reached 0, so only the last holder of the count reaches cov.
			bool flag = Interlocked.Decrement(ref blx) == 0;
			ExitAppDomain();
			if (flag)
			{
				cov();
			}
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void Cleanup(LanguageSupport* c, Exception innerException)
	{
		try
		{
			// Reverses the increment made in InitializeLanguageSupport: decrement blx, run the
			// app-domain exit, and call cov when the count reaches 0.
			int num = ((Interlocked.Decrement(ref blx) == 0) ? 1 : 0);
			ExitAppDomain();
			if (num != 0)
			{
				cov();
			}
		}
		catch (Exception nestedException)
		{
			// A failure during cleanup is rethrown with both the load failure and this exception
			// attached, so neither is lost.
			ThrowNestedLoadException(innerException, nestedException);
		}
	}

	[SecurityCritical]
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* c)
	{
		// Allocates the GCHandle that holds the error text. SetErrorMessage and GetErrorMessage
		// need this to have run first, and DestroyLanguageSupport frees it.
		AllocateErrorMessage((zy*)c);
		return c;
	}

	[SecurityCritical]
	internal unsafe static void DestroyLanguageSupport(LanguageSupport* c)
	{
		// Releases the error-text handle allocated at construction.
		FreeErrorMessage((zy*)c);
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void InitializeLanguageSupport(LanguageSupport* c)
	{
		// flag records whether blx was incremented, so the catch knows whether Cleanup has
		// something to undo.
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// Generic text in case a failure comes before any later step sets its own message.
			SetErrorMessage((zy*)c, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// Empty try with the work in finally: finally blocks of a constrained region are not
			// cut short by thread aborts, so the increment and flag = true happen together or not
			// at all.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref blx);
				flag = true;
			}
			// Runs the rest of start-up; its steps may replace the error text before they can
			// fail.
			cos(c);
		}
		catch (Exception innerException)
		{
			// If the increment never happened, Cleanup is skipped so blx is not decremented below
			// its prior value.
			if (flag)
			{
				Cleanup(c, innerException);
			}
			// Throws with whatever error text was current when the failure happened, keeping the
			// original exception as the inner one.
			ThrowLoadException(GetErrorMessage((zy*)c), innerException);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static string GetErrorMessage(zy* c)
	{
		// Rebuilds the GCHandle from the raw value in the first 8 bytes and returns its target as
		// a string, which is null before any SetErrorMessage.
		GCHandle gCHandle = (GCHandle)new IntPtr((void*)(*(long*)c));
		return (string)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static zy* SetErrorMessage(zy* c, string text)
	{
		// Replaces the target of the existing handle, so repeated calls allocate no new handle.
		GCHandle gCHandle = (GCHandle)new IntPtr((void*)(*(long*)c));
		gCHandle.Target = text;
		return c;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeErrorMessage(zy* c)
	{
		// Frees the handle, then zeroes the field so the old handle value cannot be used again.
		GCHandle gCHandle = (GCHandle)new IntPtr((void*)(*(long*)c));
		gCHandle.Free();
		*(long*)c = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static zy* AllocateErrorMessage(zy* c)
	{
		*(long*)c = (long)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return c;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		// Widens count to ulong and forwards to the overload taking ulong; a negative count would
		// turn into a very large value.
		__ehvec_dtor(ptr, size, (ulong)count, destructor);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		// Returns a boxed GCHandle rebuilt from lockHandle, or null when no handle is stored.
		if (lockHandle != null)
		{
			IntPtr intPtr = new IntPtr(lockHandle);
			return (ValueType)(object)GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void SetLockObject(object value)
	{
		// Clears the old raw handle before cpi takes the new object.
		lockHandle = null;
		cpi(value);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockCreated()
	{
		int num;
		// The lock counts as created exactly when cpj returns a non-null object.
		if (cpj() == null)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void AddLockReference()
	{
		// Creates the lock object on first use and restarts the count at 0 before counting this
		// call, so the first call leaves the count at 1 and the second at 2.
		if (!IsLockCreated())
		{
			SetLockObject(new object());
			lockReferenceCount = 0;
		}
		lockReferenceCount++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void RemoveLockReference()
	{
		// cpk runs when the count returns to 0, so three InitializeLock calls need three
		// TerminateLock calls before it runs.
		lockReferenceCount--;
		if (lockReferenceCount == 0)
		{
			cpk();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		// Locks on the object from cpj; Monitor.Enter throws on a null object, so the lock must
		// exist, which TryEnterLock checks first.
		Monitor.Enter(cpj());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		// Must come after a matching EnterLock on the same thread, or Monitor.Exit throws.
		Monitor.Exit(cpj());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		// Without a lock it returns false at once; otherwise it blocks until the lock is entered
		// and returns true.
		if (IsLockCreated())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		// Mirrors TryEnterLock: exits only when a lock exists and reports whether it did.
		if (IsLockCreated())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		// Adds a reference, creating the lock if needed, then reports whether a lock now exists.
		AddLockReference();
		return IsLockCreated();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void TerminateLock()
	{
		// Drops one reference; the lock goes away when the count reaches 0.
		RemoveLockReference();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		// Only when the lock is available: allocates 256 unmanaged bytes and stores the encoded
		// pointer as both begin (bog) and end (bok), so the list starts empty. Capacity boh is set
		// to 32, which is 256 / 8 for 8-byte function pointers. Returns 1 on success and 0
		// otherwise.
		if (InitializeLock())
		{
			bog = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
			bok = bog;
			boh = 32uL;
			result = 1;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		// Same set-up as _initatexit_m for the app-domain list, but 1 is returned even when
		// InitializeLock fails and nothing was allocated.
		if (InitializeLock())
		{
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// Takes the module from a type defined in it, so tokens resolve against this module.
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		// The pointer value is narrowed to its low 32 bits and used as a method token in this
		// module. Its native entry point is returned, and a value that is not a valid token makes
		// ResolveMethodHandle throw.
		IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
