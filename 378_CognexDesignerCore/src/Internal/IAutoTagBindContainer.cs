using System;
using System.Collections.Generic;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// A component (a page) holding controls that a tag can be bound to automatically.
    /// </summary>
    public interface IAutoTagBindContainer
    {
        IEnumerable<IAutoTagBindTarget> BindingTargets { get; }

        bool CanCreateBindingTarget { get; }

        /// <summary>The types of the new controls the container can create (each marked with AutoTagBindTargetAttribute).</summary>
        IEnumerable<Type> SupportedNewBindingTargets { get; }

        IAutoTagBindTarget CreateBindingTarget(Type bindingTargetType);
    }
}
