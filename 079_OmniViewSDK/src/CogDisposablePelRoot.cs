/*
 * Holds one native cc_PelRoot pointer, passing each new non-null pointer to Module1.epe; releasing
 * calls Module1.epm only when Module1.eoe returns zero, then clears the field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
internal class CogDisposablePelRoot : IDisposable
{
	private unsafe cc_PelRoot* mPelRoot;

	public unsafe CogDisposablePelRoot(cc_PelRoot* pelRoot)
	{
		if (pelRoot != null)
		{
			Module1.epe(pelRoot);
		}
		mPelRoot = pelRoot;
	}

	private unsafe void ReleaseRoot()
	{
		cc_PelRoot* ptr = mPelRoot;
		if (ptr != null && Module1.eoe(ptr) == 0)
		{
			Module1.epm(mPelRoot);
		}
		mPelRoot = null;
	}

	public unsafe void Init(cc_PelRoot* pelRoot)
	{
		if (pelRoot != null)
		{
			Module1.epe(pelRoot);
		}
		ReleaseRoot();
		mPelRoot = pelRoot;
	}

	public unsafe cc_PelRoot* Root()
	{
		return mPelRoot;
	}

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// A false argument leaves the pointer untouched.
		if (disposing)
		{
			cc_PelRoot* ptr = mPelRoot;
			if (ptr != null && Module1.eoe(ptr) == 0)
			{
				Module1.epm(mPelRoot);
			}
			mPelRoot = null;
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
