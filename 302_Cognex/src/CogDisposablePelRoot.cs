using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Holds one reference on a native pel root: it adds a reference when given one and releases it on
/// dispose, deleting the root when the count drops to zero.
/// </summary>
internal unsafe class CogDisposablePelRoot : IDisposable
{
    private unsafe cc_PelRoot* mPelRoot;

    // Constructors
    public CogDisposablePelRoot(cc_PelRoot* pelRoot)
    {
        // A null root is allowed and stored as is; no reference is taken.
        if (pelRoot != null)
        {
            cc_PelRoot.AddRef(pelRoot);
        }
        mPelRoot = pelRoot;
    }

    private void _DisposePelRoot()
    {
        _DisposePelRootLow();
    }

    private void _DisposePelRootLow()
    {
        if (mPelRoot != null)
        {
            // Only the holder that drops the count to zero deletes the native root.
            if (mPelRoot->Release() == 0)
            {
                cc_PelRoot.Delete(mPelRoot);
            }
        }
        // Cleared after the release so a second dispose does nothing.
        mPelRoot = null;
    }

    unsafe public void Init(cc_PelRoot* pelRoot)
    {
        // The previous root is released after the new one is referenced.
        if (pelRoot != null)
        {
            cc_PelRoot.AddRef(pelRoot);
        }
        _DisposePelRootLow();
        mPelRoot = pelRoot;
    }
    unsafe public cc_PelRoot* Root()
    {
        return mPelRoot;
    }
    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        // Both paths run the same release so the clean-up logic lives in one place.
        if (disposing)
        {
            // Caller calls Dispose
            _DisposePelRootLow();
        }
        else
        {
            // Caller forgot to call Dispose
            _DisposePelRootLow();       // Do not re-create Dispose clean-up code here.
        }
    }

    // Basic Boilerplate Dispose method gunk.
    public void Dispose()
    {
        Dispose(true);
        // Cleanup is already done, so the finalizer need not run.
        System.GC.SuppressFinalize(this);
    }
};  // end class CogDisposablePelRoot
