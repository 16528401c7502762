#pragma warning disable 1591

namespace Cognex.VisionPro.Implementation.Internal
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Security;

	using Cognex.VisionPro;

		[CogDocNone]
		internal partial class ccComFactory : IDisposable
	{
		private unsafe IClassFactory* _ClassFactory;		// this is the unmanaged IClassFactory interface to be used by our implementation
		private unsafe _GUID* _ComIID;

		private void ReleaseFactory()
		{
			CleanupObject();
		}

		/// <summary>
		/// Both branches call CleanupObject, so the native factory and IID are released on explicit
		/// disposal and on the finalizer path alike.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				CleanupObject();
			else
				CleanupObject();
		}

		/// <summary>
		///	Standard IDisposable method
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			// Finalization is suppressed only after cleanup has run, so a throwing cleanup still
			// leaves the finalizer to try again.
			GC.SuppressFinalize(this);
		}
	}
}
#pragma warning restore 1591
