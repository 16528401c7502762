/*
 * Holds a native cc_PelRoot pointer behind IDisposable. The constructor and Init pass a non-null
 * pointer to Module1.azj before storing it. ReleaseRoot calls Module1.azk on the held pointer only
 * when Module1.ayo returns zero, then always clears the field.
 */
using System;
using System.Runtime.ExceptionServices;

internal class CogDisposablePelRoot : IDisposable
{
	private unsafe cc_PelRoot* mPelRoot;

	public unsafe CogDisposablePelRoot(cc_PelRoot* pelRoot)
	{
		if (pelRoot != null)
		{
			Module1.azj(pelRoot);
		}
		mPelRoot = pelRoot;
	}

	private void Release()
	{
		ReleaseRoot();
	}

	private unsafe void ReleaseRoot()
	{
		cc_PelRoot* pelRootMemory = mPelRoot;
		if (pelRootMemory != null && Module1.ayo(pelRootMemory) == 0)
		{
			Module1.azk(mPelRoot);
		}
		mPelRoot = null;
	}

	public unsafe void Init(cc_PelRoot* pelRoot)
	{
		if (pelRoot != null)
		{
			Module1.azj(pelRoot);
		}
		// The new pointer goes through azj before the old one is released, so calling Init with
		// the pointer already held passes it to azj first and to ayo/azk second.
		ReleaseRoot();
		mPelRoot = pelRoot;
	}

	public unsafe cc_PelRoot* Root()
	{
		return mPelRoot;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			ReleaseRoot();
			return;
		}
		ReleaseRoot();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
