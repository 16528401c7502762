/*
 * Declares a private constructor plus a static volatile instance field and a lock object, so
 * instances can be made only from inside the type. Disposal, on both the managed and finalizer
 * paths, calls UnsafeCore_ccCommIFGigEBind_v1.
 */
using System;
using System.Diagnostics.CodeAnalysis; 
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Comm.Implementation;

namespace Cognex.VisionPro.Comm.Implementation.Internal
{
	public sealed partial class CogModuleLoader : IDisposable 
	{		
		// Private constructors
		#region Private constructors
		private CogModuleLoader() 
		{	
		}
		#endregion

		// Public methods
		#region Public methods
		#region Dispose
		public void Dispose() 
		{
			Dispose( true );
			// Keeps the finalizer from repeating the same release.
			GC.SuppressFinalize( this );
		}
		#endregion
		#endregion
		// Protected methods
		#region Protected methods
		#region Dispose
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing) 
		{
			// selectively handle disposing
			if ( disposing )
			{
				UnsafeCore_ccCommIFGigEBind_v1();
			}
			else
			{
				// Clean up unmanaged resources here
				UnsafeCore_ccCommIFGigEBind_v1();
			}
					
		}
		#endregion
		#endregion

		// Backing fields
		#region Backing fields
		private static volatile CogModuleLoader _instance;
		private static object _syncRoot;
		#endregion

		#region Static constructors
		static CogModuleLoader()
		{      
			_instance = null;
			// Created once when the type initialises, so it exists before any code can lock on it.
			_syncRoot = new Object(); 
		}
		#endregion
	}
}
