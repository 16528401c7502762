/*
 * Holds native class-factory and interface-ID pointers; the disposing and non-disposing paths of
 * Dispose both end in the same nt() call.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation.Internal
{
	[CogDocNoneAttribute]
	public unsafe partial class ccComFactory : IDisposable
	{
		private IClassFactory* _ClassFactory;
		private _GUID* _ComIID;

		private unsafe void Dispose1()
		{
			nt();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
			{
				Dispose1();
			}
			else
			{
				nt();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Runs only after Dispose(true) returns, so if that call throws, finalization stays
			// enabled.
			GC.SuppressFinalize(this);
		}
	}
}
