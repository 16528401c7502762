using System;
using System.Runtime.InteropServices;

/// <summary>The OLE safe array header; only pointers to it are passed around.</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct tagSAFEARRAY
{
	private long _data;
}

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// CogMarshal's members that its other files call: the error-info readers, the overload without error
	/// information, and the safe array conversions (through a VARIANT and the framework's Marshal).
	/// </summary>
	public partial class CogMarshal
	{
		[ComImport, Guid("1CF2B120-547D-101B-8E65-08002B2BD119"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		private interface IErrorInfo
		{
			void GetGUID(out Guid guid);
			void GetSource([MarshalAs(UnmanagedType.BStr)] out string source);
			void GetDescription([MarshalAs(UnmanagedType.BStr)] out string description);
			void GetHelpFile([MarshalAs(UnmanagedType.BStr)] out string helpFile);
			void GetHelpContext(out int helpContext);
		}

		/// <summary>The source (the component's id) and description of a native error info; null without one.</summary>
		internal static void GetCOMErrorInfo(IntPtr errorInfo, out string progid, out string desc)
		{
			progid = null;
			desc = null;
			if (errorInfo == IntPtr.Zero)
				return;
			IErrorInfo info = Marshal.GetObjectForIUnknown(errorInfo) as IErrorInfo;
			if (info == null)
				return;
			info.GetSource(out progid);
			info.GetDescription(out desc);
		}

		/// <summary>The description of a native error info; null without one.</summary>
		internal static void GetCOMErrorInfo(IntPtr errorInfo, out string desc)
		{
			GetCOMErrorInfo(errorInfo, out string progid, out desc);
		}

		/// <summary>The object a native VARIANT holds.</summary>
		public static object GetObjectForNativeVariant(IntPtr pVariant)
		{
			return pVariant == IntPtr.Zero ? null : Marshal.GetObjectForNativeVariant(pVariant);
		}

		private static Exception GetSystemExceptionForHR(int errorCode)
		{
			return Marshal.GetExceptionForHR(errorCode);
		}

		/// <summary>
		/// Safe arrays to and from managed arrays: a VARIANT of VT_ARRAY|vt is built around the safe
		/// array and read (or written) by the framework, which copies the elements.
		/// </summary>
		private static unsafe class NativeMethods
		{
			[DllImport("oleaut32.dll")]
			private static extern int SafeArrayDestroy(IntPtr psa);

			[DllImport("oleaut32.dll")]
			private static extern int SafeArrayGetVartype(IntPtr psa, out short vt);

			private const int VariantSize = 24;

			private static Array ToArray(tagSAFEARRAY* psa, bool freeArray, int vt)
			{
				if (psa == null)
					return null;
				IntPtr v = Marshal.AllocCoTaskMem(VariantSize);
				try
				{
					for (int i = 0; i < VariantSize; i += 8)
						Marshal.WriteInt64(v, i, 0);
					Marshal.WriteInt16(v, 0, (short)((int)VarEnum.VT_ARRAY | vt));
					Marshal.WriteIntPtr(v, 8, new IntPtr(psa));
					return (Array)Marshal.GetObjectForNativeVariant(v);
				}
				finally
				{
					Marshal.FreeCoTaskMem(v);
					if (freeArray)
						SafeArrayDestroy(new IntPtr(psa));
				}
			}

			public static Array SafeArrayToIntArray(tagSAFEARRAY* psa, bool freeArray) { return ToArray(psa, freeArray, (int)VarEnum.VT_I4); }
			public static Array SafeArrayToDoubleArray(tagSAFEARRAY* psa, bool freeArray) { return ToArray(psa, freeArray, (int)VarEnum.VT_R8); }
			public static Array SafeArrayToBoolArray(tagSAFEARRAY* psa, bool freeArray) { return ToArray(psa, freeArray, (int)VarEnum.VT_BOOL); }
			public static Array SafeArrayToVariantArray(tagSAFEARRAY* psa, bool freeArray) { return ToArray(psa, freeArray, (int)VarEnum.VT_VARIANT); }
			public static Array SafeArrayToByteArray(tagSAFEARRAY* psa, bool freeArray) { return ToArray(psa, freeArray, (int)VarEnum.VT_UI1); }
			public static Array SafeArrayToUShortArray(tagSAFEARRAY* psa, bool freeArray) { return ToArray(psa, freeArray, (int)VarEnum.VT_UI2); }

			/// <summary>The acquisition fifos of an array of interface pointers (the array's own element type).</summary>
			public static ICogAcqFifo[] SafeArrayToAcqFifoArray(tagSAFEARRAY* psa, bool freeArray)
			{
				if (psa == null)
					return null;
				short vt;
				Marshal.ThrowExceptionForHR(SafeArrayGetVartype(new IntPtr(psa), out vt));
				Array items = ToArray(psa, freeArray, vt);
				ICogAcqFifo[] result = new ICogAcqFifo[items.Length];
				int n = 0;
				foreach (object item in items)
					result[n++] = (ICogAcqFifo)item;
				return result;
			}

			/// <summary>A new safe array with the array's elements; the caller owns it.</summary>
			public static tagSAFEARRAY* CreateSafeArray(Array inArray, int vt)
			{
				IntPtr v = Marshal.AllocCoTaskMem(VariantSize);
				try
				{
					for (int i = 0; i < VariantSize; i += 8)
						Marshal.WriteInt64(v, i, 0);
					Marshal.GetNativeVariantForObject(inArray, v);
					if ((Marshal.ReadInt16(v, 0) & ~(int)VarEnum.VT_ARRAY) != vt)
					{
						SafeArrayDestroy(Marshal.ReadIntPtr(v, 8));
						throw new InvalidCastException();
					}
					return (tagSAFEARRAY*)Marshal.ReadIntPtr(v, 8).ToPointer();
				}
				finally
				{
					Marshal.FreeCoTaskMem(v);
				}
			}

			public static tagSAFEARRAY* CreateBoolSafeArray(Array inArray)
			{
				return CreateSafeArray(inArray, (int)VarEnum.VT_BOOL);
			}

			/// <summary>The VARTYPE of an element type; 0 (VT_EMPTY) for types without one here.</summary>
			public static int GetVarType(Type type)
			{
				if (type == typeof(int)) return (int)VarEnum.VT_I4;
				if (type == typeof(double)) return (int)VarEnum.VT_R8;
				if (type == typeof(bool)) return (int)VarEnum.VT_BOOL;
				if (type == typeof(byte)) return (int)VarEnum.VT_UI1;
				if (type == typeof(ushort)) return (int)VarEnum.VT_UI2;
				if (type == typeof(object)) return (int)VarEnum.VT_VARIANT;
				return (int)VarEnum.VT_EMPTY;
			}

			/// <summary>A handle from its 32-bit form, sign-extended.</summary>
			public static void* LongToHandle(int handle)
			{
				return (void*)new IntPtr(handle);
			}

			/// <summary>The low 32 bits of a handle.</summary>
			public static uint PtrToUint(void* handle)
			{
				return unchecked((uint)(long)handle);
			}
		}
	}
}
