/*
 * Holds a native class factory and interface id; ReleaseResources suppresses the finalizer, then
 * runs FinalizeCore at once.
 */
using System;
using COGWIN;
using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation.Internal
{
    [CogDocNone]
    internal partial class ccComFactory
    {
        unsafe private IClassFactory* _ClassFactory;
        unsafe private _GUID* _ComIID;
        public void ReleaseResources()
        {
            System.GC.SuppressFinalize(this);
            this.FinalizeCore();
        }
    }
}
