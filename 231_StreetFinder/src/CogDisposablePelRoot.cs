using System;
#region Using directives


#endregion

/// <summary>
/// Owns one reference to a native pel root: it takes a reference on construction or Init and gives
/// it up on dispose.
/// </summary>
internal class CogDisposablePelRoot : IDisposable
{
    #region Private data members

    unsafe private cc_PelRoot* mPelRoot;

    #endregion

    #region construction/destruction

    unsafe public CogDisposablePelRoot(cc_PelRoot* pelRoot)
    {
        if (pelRoot != null)
        {
            // Takes a reference for this holder; ReleaseRoot gives it back.
            Module1.azr(pelRoot);
        }
        mPelRoot = pelRoot;
    }

    ~CogDisposablePelRoot()
    {
        Dispose(false);
    }

    private void Destruct()
    {
        ReleaseRoot();
    }

    private unsafe void ReleaseRoot()
    {
        cc_PelRoot* root = mPelRoot;
        // The root is released with azs only when ayw returns 0. In all cases the pointer is
        // cleared, so a second dispose does nothing.
        if (root != null && Module1.ayw(root) == 0)
        {
            Module1.azs(mPelRoot);
        }
        mPelRoot = null;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Init releases a root already held before it holds the new one, so calling it on a holder that
    /// already has a root gives the old reference back.
    /// </summary>
    public unsafe void Init(cc_PelRoot* pelRoot)
    {
        if (pelRoot != null)
        {
            Module1.azr(pelRoot);
        }
        ReleaseRoot();
        mPelRoot = pelRoot;
    }

    public unsafe cc_PelRoot* Root()
    {
        return mPelRoot;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Destruct();
        }
        else
        {
            ReleaseRoot();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
