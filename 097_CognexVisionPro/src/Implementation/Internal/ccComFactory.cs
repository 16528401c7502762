/*
 * Holds a class-factory pointer and an interface GUID pointer; Destroy suppresses finalization,
 * then runs the finalizer once through reflection.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    using System;
    using Cognex.VisionPro.Implementation.Internal;
    using System.Reflection;

    [CogDocNone]
    internal class ccComFactory
    {
        private unsafe IClassFactory* _ClassFactory;
        private unsafe _GUID* _ComIID;

        public void Destroy()
        {
            GC.SuppressFinalize(this);
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
        }
    }
}
