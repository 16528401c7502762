/*
 * Holds one native cc_PelRoot pointer for managed code and pairs a reference taken with
 * cc_PelRoot_NewChild, in the constructor or Init, with a later cc_PelRoot_Close and
 * cc_PelRoot_Release in DoDispose. Root hands out the raw pointer without taking a reference of
 * its own. Dispose and Init both go through DoDispose to let go of the held root.
 */
using System;
using System.Security;

namespace Cognex.VisionPro.PointMatcher
{
    internal class CogDisposablePelRoot : IDisposable
    {
        unsafe private cc_PelRoot* mPelRoot;

        unsafe public CogDisposablePelRoot(cc_PelRoot* pelRoot)
        {
            // A null root takes no reference and is stored as is.
            if (pelRoot != null)
            {
                Module1.cc_PelRoot_NewChild(pelRoot);

            }
            mPelRoot = pelRoot;
        }

        #region Dispose

        private void Cleanup()
        {
            DoDispose();
        }
        
        unsafe private void DoDispose()
        {
            // Release is called only when Close returns 0, and only for a non-null root.
            if ((mPelRoot!= null && Module1.cc_PelRoot_Close(mPelRoot) == 0))
            {
                Module1.cc_PelRoot_Release(mPelRoot);
            }
            // Clearing the field makes any later Dispose or Init do nothing to the old root.
            mPelRoot = null;
        }

        /// <summary>
        /// Init takes a new reference and releases any root already held.
        /// </summary>
        unsafe public void Init(cc_PelRoot* pelRoot)
        {
            if (pelRoot != null)
            {
                Module1.cc_PelRoot_NewChild(pelRoot);
            }
            // The new reference is taken before the old root is let go.
            DoDispose();
            mPelRoot = pelRoot;
        }

       
        unsafe public cc_PelRoot* Root()
        {
            return mPelRoot;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoDispose();
            }
            else
            {
                DoDispose();
            }

        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }


}
