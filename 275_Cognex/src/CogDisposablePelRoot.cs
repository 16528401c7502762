/*
 * Holds one counted reference to a native pel root: the constructor and Init each add a reference
 * for a non-null root, and RemoveBuffer drops it, freeing the root only when the count returned by
 * RemoveRef reaches zero.
 */
using System;

internal unsafe class CogDisposablePelRoot : IDisposable
{
    private cc_PelRoot* mPelRoot;

    public CogDisposablePelRoot (cc_PelRoot* pelRoot)
    {
        if (pelRoot != null)
        {
            ClxBufferManager.ccPelRoot_AddRef(pelRoot);
        }
        mPelRoot = pelRoot;
    }

    private void Dispose_Clx()
    {
        RemoveBuffer();
    }

    void RemoveBuffer()
    {
        if (mPelRoot != null)
        {
            if (ClxBufferManager.ccPelRoot_RemoveRef(mPelRoot) == 0)
            {
                ClxBufferManager.ccPelRoot_FreePelRoot(mPelRoot);
            }
            // Clearing the pointer makes any later release, such as a second Dispose, do nothing.
            mPelRoot = null;
        }
    }

    /// <summary>
    /// Releases any reference already held before it stores the new root.
    /// </summary>
    public void Init(cc_PelRoot* pelRoot)
    {
        if (pelRoot != null)
        {
            ClxBufferManager.ccPelRoot_AddRef(pelRoot);
        }
        // Adding the new reference before releasing the old one keeps the root alive when Init is
        // given the pointer it already holds.
        RemoveBuffer();
        mPelRoot = pelRoot;
    }

    public cc_PelRoot* Root()
    {
        return mPelRoot;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // dispose me
            RemoveBuffer();
        }
        else
        {
            // finalize me
            RemoveBuffer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
