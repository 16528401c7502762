/*
 * Supplies support types for a mixed-mode module. Two exception types describe a module load
 * failure; one of them also carries a second exception raised while the first was being handled. A
 * singleton runs registered cleanup handlers when the application domain unloads or the process
 * exits: handlers are pushed onto a stack under a shared lock and later invoked under the same
 * lock, newest first. The remaining declarations are fixed-size value types with no accessible
 * fields, which managed code uses through pointers, such as the ICogEdgeBlobTool_Disp pointer held
 * by the tool wrapper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace b
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		/// <summary>
		/// Lets the exception be rebuilt from serialized data; the derived type's serialization
		/// constructor chains to it.
		/// </summary>
		protected ModuleLoadException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ModuleLoadException(string message) : base(message)
		{
		}
	}
}
namespace b
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Placeholders 0 to 3 receive, in order, the exception type, the message, the primary
		/// (inner) exception text and the nested exception text. The two exception texts are each
		/// framed by start and end marker lines.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		/// <summary>
		/// The second failure, which occurred after the primary one held in InnerException; it may
		/// be null.
		/// </summary>
		private Exception nested;

		public Exception NestedException
		{
			get
			{
				return nested;
			}
			set
			{
				nested = value;
			}
		}

		protected ModuleLoadExceptionHandlerException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// Reads the key written by GetObjectData, so the two names must stay identical; a
			// missing entry makes GetValue throw SerializationException.
			NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}

		public override string ToString()
		{
			// A missing exception becomes an empty string, so the format call still succeeds. For
			// example, with message "load failed" and no nested exception, the output shows the
			// type, "load failed" and the inner text, then nothing between the nested markers.
			string innerText = (InnerException != null) ? InnerException.ToString() : string.Empty;
			string nestedText = (NestedException != null) ? NestedException.ToString() : string.Empty;
			object[] array = new object[4];
			object obj = GetType();
			array[0] = obj;
			object obj2;
			if (Message != null)
			{
				obj2 = Message;
			}
			else
			{
				obj2 = string.Empty;
			}
			array[1] = obj2;
			object obj3;
			if (innerText != null)
			{
				obj3 = innerText;
			}
			else
			{
				obj3 = string.Empty;
			}
			array[2] = obj3;
			object obj4;
			if (nestedText != null)
			{
				obj4 = nestedText;
			}
			else
			{
				obj4 = string.Empty;
			}
			array[3] = obj4;
			return string.Format(formatString, array);
		}

		[global::System.Security.SecurityCritical]
		public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Stored with declared type Exception so that the deserialization constructor can read
			// it back as the same type.
			info.AddValue("NestedException", NestedException, typeof(Exception));
		}
	}
}
namespace b
{
	/// <summary>
	/// Derives from Stack, so enumeration yields handlers newest first: if A and then B are added,
	/// unload runs B and then A.
	/// </summary>
	internal class ModuleUninitializer : global::System.Collections.Stack
	{
		/// <summary>
		/// Guards the stack in both AddHandler and SingletonDomainUnload. It is created in the
		/// static constructor before the singleton, so it exists before any handler can be added.
		/// </summary>
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[global::System.Security.SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool flag = false;
			global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
				// This overload records in flag whether the lock was actually taken, so the
				// finally block exits only a lock it holds.
				global::System.Threading.Monitor.Enter(@lock, ref flag);
				// Prepares the handler ahead of time so that it can later run inside the
				// constrained region of the unload path.
				global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (flag)
				{
					global::System.Threading.Monitor.Exit(@lock);
				}
			}
		}

		[global::System.Security.SecurityCritical]
		static ModuleUninitializer()
		{
			// The static constructor runs once per application domain before first use, giving one
			// lock and one handler stack per domain.
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[global::System.Security.SecuritySafeCritical]
		private ModuleUninitializer()
		{
			// The same method is subscribed to both DomainUnload and ProcessExit, so registered
			// cleanup runs on whichever of them the runtime raises. Handlers stay on the stack
			// after running.
			EventHandler eventHandler = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += eventHandler;
			AppDomain.CurrentDomain.ProcessExit += eventHandler;
		}

		[PrePrepareMethod]
		[global::System.Security.SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool flag = false;
			global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
				// Handlers are invoked while the lock is held, so an AddHandler call from another
				// thread waits until every handler has finished. A handler must not add handlers
				// on the same thread: Monitor is reentrant, and pushing during enumeration makes
				// the Stack enumerator throw.
				global::System.Threading.Monitor.Enter(@lock, ref flag);
				global::System.Collections.IEnumerator enumerator = GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current)(source, arguments);
					}
				}
				finally
				{
					// The non-generic enumerator is disposed only if it implements IDisposable.
					global::System.IDisposable disposable = enumerator as global::System.IDisposable;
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
					global::System.Threading.Monitor.Exit(@lock);
				}
			}
		}
	}
}

/// <summary>
/// NativeCppClass marks each of these as a native C++ type. Size sets the total byte count, here
/// 31, regardless of the single 8-byte field declared, so the type has a fixed length while its
/// contents stay unnamed.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 31)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord31
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord32
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord33
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 34)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord34
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord36A
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 45)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord45
{
	private long _value;
}

/// <summary>
/// Same pattern with a 4-byte field, which affects alignment; Size of 20 fixes the length.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeRecord20
{
	private int _value;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeRecord28
{
	private int _value;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeRecord36B
{
	private int _value;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeRecord12
{
	private int _value;
}

/// <summary>
/// Each type from here to IUnknown is 8 bytes long. Code holds them only through pointers, for
/// example the IUnknown pointer passed in the tool's serialization calls.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICLRRuntimeHost
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IClassFactory
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogArchive
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogBlobMeasure
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogBlobMeasureCollection
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogBlobMorphologyCollection
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogBlobSegmentationParams
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogCompositeShape
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogEdgeBlobParams
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogEdgeBlobResult
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogEdgeBlobResultCollection
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogEdgeBlobResultCollection_Disp
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogEdgeBlobResult_Disp
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogEdgeBlobResults
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogEdgeBlobResults_Disp
{
	private long _value;
}

/// <summary>
/// Public rather than internal because the tool's protected __com field is a pointer to this type,
/// and C# requires a protected member of a public class to use types at least as accessible as the
/// member.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogEdgeBlobTool_Disp
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogEdgeBlob_Disp
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogGraphicCollection
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogImage8Grey
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogObject
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogPolygon
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogRectangleAffine
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogRegion
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogRunStatus
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICorRuntimeHost
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ITypeInfo
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct IUnknown
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
	private long _value;
}

/// <summary>
/// Sixteen bytes as Size states, though only a 4-byte field is declared; the field sets 4-byte
/// alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
public struct _GUID
{
	private int _value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct __s_GUID
{
	private int _value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct __std_exception_data
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct _s__RTTIBaseClassDescriptor2
{
	private int _value;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
	private int _value;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
	private int _value;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct _s__ThrowInfo
{
	private int _value;
}

/// <summary>
/// At 264 bytes, the largest layout here; like the rest, it has one private field and its size
/// comes entirely from StructLayout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 264)]
[NativeCppClass]
[UnsafeValueType]
internal struct ccChangeEventMap
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ccComanagedPersistence
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ccNetComBSTR
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle1
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle2
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle3
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle4
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle5
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle6
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle7
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle8
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle9
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle10
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle11
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle12
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle13
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle14
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle15
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle16
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle17
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle18
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle19
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle20
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle21
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle22
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle23
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ccNetComVariant
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct csStateIDFlagInfo
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle24
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle25
{
	private long _value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct tagDISPPARAMS
{
	private long _value;
}

/// <summary>
/// Sized at 64 bytes by StructLayout; as with the others, its only field is private, so its
/// contents can be reached only through native code or raw pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct tagEXCEPINFO
{
	private long _value;
}
