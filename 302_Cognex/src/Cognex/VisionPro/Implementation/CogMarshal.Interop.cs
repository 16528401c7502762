using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// CogMarshal's conversions between objects and COM interface pointers (CogInteropMarshal's callers), on the
	/// framework's Marshal: the engine's own object table is not rebuilt.
	/// </summary>
	public partial class CogMarshal
	{
		/// <summary>The object behind an IUnknown pointer; the caller keeps its own reference.</summary>
		public static object GetObjectForIUnknown(IntPtr pUnk)
		{
			return Marshal.GetObjectForIUnknown(pUnk);
		}

		/// <summary>An AddRef'd IUnknown pointer for the object; the caller releases it.</summary>
		public static IntPtr GetIUnknownForObject(object o)
		{
			return Marshal.GetIUnknownForObject(o);
		}
	}
}
