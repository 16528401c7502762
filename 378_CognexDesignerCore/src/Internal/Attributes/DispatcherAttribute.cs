using System;
namespace Cognex.Designer.Core.Internal.Attributes
{
    // Specifies the dispatcher id to use for a class or method.  The designer will ensure the code
    // runs on the thread with the specified id
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class DispatcherAttribute : Attribute
    {
        /// <summary>
        /// Stored as given; null or empty ids are not rejected here. Inherited = true, so derived
        /// members use the base dispatcher unless they declare their own.
        /// </summary>
        private readonly string dispatcherId;
        public DispatcherAttribute(string dispatcherId)
        {
            this.dispatcherId = dispatcherId;
        }
        public string DispatcherId => dispatcherId;
    }
}
