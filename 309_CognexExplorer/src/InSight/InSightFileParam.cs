/*
 * Bundles a SolmetorInSight and a file name, both fixed at construction, with a settable
 * Exception. One object can then carry an asynchronous file call's inputs and hand any error
 * recorded during the call back to the caller.
 */
using System;
using Microsoft.Win32.SafeHandles;
using Cognex.InSight;
using Cognex.InSight.UserAccess;

namespace Cognex.Explorer.InSight
{
    /// <summary>
    /// Parameter class to help with Async Enabled calls
    /// </summary>
    internal class InSightFileParam
    {
        private readonly SolmetorInSight mInSight;
        private readonly string mFilename;
        
        public SolmetorInSight InSight { get { return mInSight; } }
        public string Filename { get { return mFilename; } }

        private Exception mException;
        public Exception Exception { get { return mException; } set { mException = value; } }

        public InSightFileParam(SolmetorInSight insight, string filename)
        {
            mInSight = insight;
            mFilename = filename;
        }
    }
}
