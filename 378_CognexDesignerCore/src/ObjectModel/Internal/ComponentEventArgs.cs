using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// Names the handle of the component that the register added, removed or renamed.
    /// </summary>
    public class ComponentEventArgs : EventArgs
    {
        public ComponentEventArgs(Handle handle)
        {
            this.Handle = handle;
        }

        public Handle Handle { get; }
    }
}
