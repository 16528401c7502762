/*
 * Wraps a native IEnumVARIANT pointer and a native variant buffer behind IEnumerator and
 * IDisposable. Current hands the buffer to CogMarshal, and both Dispose paths and cif all end in
 * cig.
 */
namespace Cognex.VisionPro.Implementation
{
	/// <exclude/>
	public partial class CogCollectionEnumerator : global::System.IDisposable, global::System.Collections.IEnumerator
	{
		private unsafe global::IEnumVARIANT *m_e;

		private global::System.IntPtr m_pvnt;

		/// <exclude/>
		public virtual object Current
		{
			get
			{
				// Current reads through m_pvnt on every access and keeps no converted value of its
				// own.
				return CogMarshal.GetObjectForNativeVariant(m_pvnt);
			}
		}

		private void cif()
		{
			cig();
		}

		/// <exclude/>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			// Both branches call cig, so the flag does not change what gets cleaned up.
			if (!A_0)
			{
				cig();
			}
			else
			{
				cig();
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
