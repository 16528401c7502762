using System;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// A control that a tag can be bound to automatically.
    /// </summary>
    public interface IAutoTagBindTarget
    {
        Handle Handle { get; }

        /// <summary>True when a source of the type (writable when isEditable) can be bound to the control.</summary>
        bool IsCompatible(Type t, bool isEditable);

        void BindToTag(string tag);
    }
}
