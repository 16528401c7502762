using System;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    /// <summary>Arguments indicating element removed.</summary>
    public class ElementRemovedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="ElementRemovedEventArgs"/> class.</summary>
        /// <param name="element">The element removed by the event.</param>
        public ElementRemovedEventArgs(IElement element)
        {
            // The element is stored as passed, with no null check. The private setter leaves this
            // constructor as its only writer.
            RemovedElement = element;
        }

        /// <summary>Gets or sets the removed element.</summary>
        /// <value>The removed element.</value>
        public IElement RemovedElement { get; private set; }
    }
}
