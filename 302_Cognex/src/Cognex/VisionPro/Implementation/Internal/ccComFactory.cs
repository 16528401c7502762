/*
 * Holds a native class factory pointer and a native IID. Dispose releases the factory and deletes
 * the IID.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
	/// <exclude/>
	[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
	public partial class ccComFactory : global::System.IDisposable
	{
		private unsafe void *_ClassFactory; // the native IClassFactory, a type that no built file declares

		private unsafe global::_GUID *_ComIID;

		private unsafe void cii()
		{
			// Each pointer is nulled after release, so repeated disposal skips work already done.
			if (_ClassFactory != null) { global::Module1.ReleaseClassFactory(_ClassFactory); _ClassFactory = null; }
			if (_ComIID != null) { global::Module1.delete(_ComIID); _ComIID = null; }
		}

		private void cih()
		{
			cii();
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			// Both branches run cii alike.
			if (!A_0)
			{
				cii();
			}
			else
			{
				cii();
			}
		}

		/// <exclude/>
		public void Dispose()
		{
			Dispose(true);
			global::System.GC.SuppressFinalize(this);
		}
	}
}
