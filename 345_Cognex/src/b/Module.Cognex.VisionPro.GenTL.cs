/*
 * Defines the exceptions raised when this mixed managed and native module fails to load, a
 * singleton that runs registered cleanup callbacks when the application domain unloads or the
 * process exits, and a set of opaque fixed-size value types marked as native C++ classes.
 * ModuleLoadExceptionHandlerException extends ModuleLoadException with a second, nested exception
 * that it formats and serializes next to the primary one. ModuleUninitializer is built once by its
 * static constructor, subscribes a single handler to both shutdown events, and on either event
 * runs every delegate pushed through AddHandler under one shared lock. The structs expose no
 * members; each StructLayout Size fixes how many bytes the type occupies, whatever its one private
 * field.
 */
using b;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace b
{
    //lint -e765
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        //lint -esym(1925, "b::ModuleLoadException::Nested")
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        /// <summary>
        /// Deserialization constructor; all state, including message and inner exception, is
        /// restored by the base Exception constructor.
        /// </summary>
        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Keeps the exception that made loading fail as InnerException so it survives into
        /// ToString and serialization.
        /// </summary>
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }

    }

    /// <summary>
    /// Used when a second exception is thrown while the first load failure is being handled, so
    /// both can be reported together.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException: ModuleLoadException
    {
        /// <summary>
        /// Placeholders: {0} is the runtime type, {1} the message, {2} the text of InnerException
        /// (the primary failure) and {3} the text of the nested exception.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        /// <summary>
        /// Held apart from InnerException because Exception keeps only one inner exception; it is
        /// written and read under the key "NestedException".
        /// </summary>
        private Exception m_NestedException;

        /// <summary>
        /// Reads back the value stored by GetObjectData; the key must match exactly, or
        /// SerializationInfo.GetValue throws SerializationException.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            m_NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            m_NestedException = nestedException;
        }

        /// <summary>
        /// Settable after construction, so a handler can attach the nested failure to an exception
        /// that already exists.
        /// </summary>
        public Exception NestedException
        {
            get
            {
                return m_NestedException;
            }
            set
            {
                m_NestedException = value;
            }

        }

        /// <summary>
        /// A null InnerException or NestedException becomes an empty string, so ToString never
        /// throws and the matching section is printed empty between its Start and End markers.
        /// </summary>
        public override string ToString()
        {
            string inner_str;

            if (InnerException != null)
                inner_str = InnerException.ToString();
            else
                inner_str = String.Empty;

            string nested_str;

            if (NestedException != null)
                nested_str = NestedException.ToString();
            else
                nested_str = String.Empty;

            return String.Format(formatString,
                                 GetType(),
                                 Message ?? String.Empty,
                                 inner_str ?? String.Empty,
                                 nested_str ?? String.Empty
                                 );
        }

        /// <summary>
        /// Base data goes in first, then the nested exception is added under the same key the
        /// deserialization constructor reads.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Passing the type explicitly lets a null NestedException be stored and read back as
            // null.
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
    }

    /// <summary>
    /// A Stack of EventHandler delegates; the single instance lives in _ModuleUninitializer.
    /// </summary>
    internal class ModuleUninitializer: System.Collections.Stack
    {
        /// <summary>
        /// Static, so AddHandler and the shutdown callback on the singleton both lock the same
        /// object.
        /// </summary>
        private static Object objLock = new Object();
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// The runtime runs this once, before _ModuleUninitializer is first read, so the event
        /// subscriptions exist before any handler can be added.
        /// </summary>
        [SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // One delegate is attached to both events, so the registered handlers run each time
            // either event is raised; the stack is never popped.
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>
        /// PrePrepareMethod asks the runtime to prepare this method ahead of time so it can run in
        /// a constrained execution region during shutdown.
        /// </summary>
        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            // Taking the same lock as AddHandler keeps a push from happening mid-enumeration,
            // which would make the Stack enumerator throw InvalidOperationException.
            lock (objLock)
            {
                // Stack enumeration is last-in-first-out: if A is added and then B, B runs before
                // A. An exception from a handler stops the handlers after it.
                foreach (EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
        }

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            lock (objLock)
            {
                // Preparing the delegate at registration time means it needs no just-in-time
                // compilation when it is called during shutdown.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
        }
    }
}

/// <summary>
/// Size pins the type to 31 bytes, more than its single 8-byte field; the field gives the struct a
/// member and alignment, and the declared size sets the rest. UnsafeValueType marks it as holding a
/// buffer that could be overrun.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 31)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock31
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock32
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 33)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock33
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 34)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock34
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 35)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock35
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock36A
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock39
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock40
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 45)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock45
{
    private long _data;
}

/// <summary>
/// Same pattern with a 4-byte int field; the declared Size of 20 bytes still sets the full layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeBlock20
{
    private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeBlock28
{
    private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeBlock36B
{
    private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeBlock12
{
    private int _data;
}

/// <summary>
/// Here the declared Size equals the 8-byte field, so nothing beyond the field is reserved.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICLRRuntimeHost
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IClassFactory
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogAcqFifo
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogAcqFifoGenTL_Disp
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogArchive
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogCoordinateSpaceTree
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogFeatureAccessGenTL
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogFrameGrabber
{
    private long _data;
}

/// <summary>
/// Public because CogFrameGrabberGenTL exposes a protected field typed as a pointer to this struct,
/// and C# requires that type to be at least as accessible as the field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogFrameGrabberGenTL_Disp
{
    private long _data;
}

/// <summary>
/// Public for the same reason: CogFrameGrabberGenTLs declares its protected __com field as a
/// pointer to this struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogFrameGrabberGenTLs_Disp
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogImage
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogInputLines
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogObject
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogOutputLines
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogStringCollection
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IPellaRioData
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICorRuntimeHost
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ITypeInfo
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct IUnknown
{
    private long _data;
}

/// <summary>
/// Sixteen bytes described by one 8-byte field; the declared Size fills the remaining bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
    private long _data;
}

/// <summary>
/// _GUID and __s_GUID both span 16 bytes over a 4-byte field; only _GUID is public.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
public struct _GUID
{
    private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct __s_GUID
{
    private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct __std_exception_data
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct _s__RTTIBaseClassDescriptor2
{
    private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
    private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
    private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct _s__ThrowInfo
{
    private int _data;
}

/// <summary>
/// The largest layout here at 264 bytes, again with a single 8-byte field covering only its start.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 264)]
[UnsafeValueType]
[NativeCppClass]
internal struct ccChangeEventMap
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ccComanagedPersistence
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ccNetComBSTR
{
    private long _data;
}

/// <summary>
/// NativeHandle01 through NativeHandle25 share one shape: an 8-byte Size matching a single private
/// long, with no members to read from managed code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle01
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle02
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle03
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle04
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle05
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle06
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle07
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle08
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle09
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle10
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle11
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle12
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle13
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle14
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle15
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle16
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle17
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle18
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle19
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle20
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle21
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle22
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle23
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle24
{
    private long _data;
}

/// <summary>
/// Last of the series and identical in shape; renaming or resizing any of these changes the layout
/// seen by code that uses them by size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle25
{
    private long _data;
}
