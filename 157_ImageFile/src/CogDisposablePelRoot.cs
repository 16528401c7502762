/*
 * Holds one native cc_PelRoot pointer. The constructor and Init pass any non-null pointer to
 * Module1.bzt before storing it. Release calls Module1.bzu only when Module1.byb returns 0, then
 * nulls the field. Dispose, with either flag, ends in that release, so a repeated call finds null
 * and does nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
internal class CogDisposablePelRoot : IDisposable
{
    private unsafe cc_PelRoot* mPelRoot;

    public unsafe CogDisposablePelRoot(cc_PelRoot* pelRoot)
    {
        if ((IntPtr)pelRoot != IntPtr.Zero)
        {
            Module1.bzt(pelRoot);
        }
        mPelRoot = pelRoot;
    }


    /// <summary>
    ///   Release the held pel root.
    /// </summary>
    private void InjectorFinalizer()
    {
        InjectedFinalizer();
    }

    private unsafe void InjectedFinalizer()
    {
        cc_PelRoot* pelRoot = mPelRoot;
        // The field is cleared even when byb returns nonzero, so in that case bzu is never called
        // for that root.
        if (((IntPtr)pelRoot != IntPtr.Zero)
                    && (Module1.byb(pelRoot) == 0))
        {
            Module1.bzu(mPelRoot);
        }
        mPelRoot = null;
    }


    /// <summary>
    /// Any root already held is released before the new one is stored.
    /// </summary>
    public unsafe void Init(cc_PelRoot* pelRoot)
    {
        // The new root goes through bzt before the old one is released, so passing the root
        // already held runs bzt on it ahead of the byb check.
        if ((IntPtr)pelRoot != IntPtr.Zero)
        {
            Module1.bzt(pelRoot);
        }
        InjectedFinalizer();
        mPelRoot = pelRoot;
    }

    public unsafe cc_PelRoot* Root()
    {
        return mPelRoot;
    }

    #region Dispose members

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            InjectedFinalizer();
        }
        else
        {
            InjectedFinalizer();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion Dispose members
}
