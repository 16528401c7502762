/*
 * Declares fixed-size value types marked NativeCppClass whose single field is private, so managed
 * code can hold, copy and point to them but cannot read into them. It also declares the support
 * types a mixed module uses when it unloads or fails to load. ModuleUninitializer is a
 * lock-guarded stack of handlers, created once by its static constructor, and it runs the pushed
 * handlers when the app domain unloads or the process exits. ModuleLoadException reports load
 * failures, and its subclass also carries a nested exception through serialization and ToString.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

/// <summary>
/// StructLayout Size fixes the struct at 20 bytes even though the declared field is a 4-byte int,
/// so the runtime pads 16 bytes after it. The other int-based blobs follow the same rule, for
/// example 12 bytes minus 4 leaves 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeBlob20
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeBlob28
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeBuffer36
{
    private int data;
}

/// <summary>
/// Size 31 with an 8-byte long leaves 23 bytes of padding. UnsafeValueType marks the struct as
/// holding a buffer that could overflow, so the runtime places overrun checks around it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 31)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob31
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeBlob12
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob32
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 45)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob45
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 34)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob34
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob33
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob36
{
    private long data;
}

/// <summary>
/// This and the next three named structs are exactly 8 bytes, the width of their one long field, so
/// no padding is added.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IClassFactory
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogArchive
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICLRRuntimeHost
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogCircle
{
    private long data;
}

namespace Interop
{
    /// <summary>
    /// Deriving from Stack means enumeration is last-in-first-out, so the most recently added
    /// handler runs first at unload.
    /// </summary>
    internal class ModuleUninitializer : System.Collections.Stack
    {
        /// <summary>
        /// Taken by both AddHandler and SingletonDomainUnload, so no handler can be pushed while
        /// the stack is being walked; Stack itself offers no thread safety.
        /// </summary>
        private static object @lock;
        /// <summary>
        /// The only instance. Creating it subscribes it to the unload events.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;
        [System.Security.SecuritySafeCritical()]
        internal void AddHandler(EventHandler handler)
        {
            // Monitor.Enter sets flag only once the lock is actually held, so the finally block
            // releases only a lock this call took.
            bool flag = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref flag);
                // Prepares the handler ahead of time so it can run inside the constrained region
                // used at unload.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (flag)
                {
                    System.Threading.Monitor.Exit(@lock);
                }
            }
        }
        [System.Security.SecurityCritical()]
        static ModuleUninitializer()
        {
            // Creates the lock and then the single instance; the instance constructor does the
            // event subscription.
            ModuleUninitializer.@lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }
        [System.Security.SecuritySafeCritical()]
        private ModuleUninitializer()
        {
            // One delegate is attached to both DomainUnload and ProcessExit, so either event walks
            // the handler stack.
            var newhandler = new EventHandler(this.SingletonDomainUnload);
            {
                AppDomain.CurrentDomain.DomainUnload += newhandler;
                AppDomain.CurrentDomain.ProcessExit += newhandler;
            }
        }
        [System.Security.SecurityCritical(), System.Runtime.ConstrainedExecution.PrePrepareMethod()]
        private void SingletonDomainUnload(object source, System.EventArgs arguments)
        {
            // Same lock pattern as AddHandler. If a handler throws, the handlers after it are
            // skipped and the exception leaves only after the enumerator is disposed and the lock
            // is released.
            bool flag = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref flag);
                System.Collections.IEnumerator enumerator = this.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current)(source, arguments);
                    }
                }
                finally
                {
                    System.IDisposable disposable = enumerator as System.IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (flag)
                {
                    System.Threading.Monitor.Exit(@lock);
                }
            }
        }
    }
    [System.Serializable()]
    internal class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Message text for a second failure raised while the primary load failure was being
        /// handled.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)

        {
        }
        public ModuleLoadException(string message) : base(message)

        {
        }
    }
    [System.Serializable()]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders 0 to 3 take, in order, the exception type, the message, the primary (inner)
        /// exception text and the nested exception text, each section framed by start and end
        /// markers.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private System.Exception m_NestedException;
        protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            // Restores the nested exception under the "NestedException" key, the same key
            // GetObjectData writes.
            m_NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }
        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)

        {
            m_NestedException = nestedException;
        }
        public System.Exception NestedException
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
        public override string ToString()
        {
            string innerExceptionText;
            string nestedExceptionText;
            // Any missing inner or nested exception becomes an empty string, so the format always
            // receives four strings. With no nested exception, for example, the nested section
            // prints empty between its markers.
            if ((InnerException != null))
            {
                innerExceptionText = InnerException.ToString();
            }
            else
            {
                innerExceptionText = string.Empty;
            }
            if ((NestedException != null))
            {
                nestedExceptionText = NestedException.ToString();
            }
            else
            {
                nestedExceptionText = string.Empty;
            }
            return string.Format(formatString, GetType(), ((Message != null) ?
                        Message : string.Empty), ((innerExceptionText !=
                        null) ?
                        innerExceptionText : string.Empty), ((nestedExceptionText !=
                        null) ? nestedExceptionText : string.Empty));
        }
        [System.Security.SecurityCritical()]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base data goes first, then the nested exception with its declared type Exception,
            // matching the serialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(System.Exception));
        }
    }
}
