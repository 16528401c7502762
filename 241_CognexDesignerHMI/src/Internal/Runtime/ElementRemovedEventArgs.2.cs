/*
 * Event arguments carrying the removed element, which is set once in the constructor because the
 * setter is private.
 */
using System.ComponentModel;
using System;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    public class ElementRemovedEventArgs : EventArgs
    {
        public ElementRemovedEventArgs(IElement element)
        {
            this.RemovedElement = element;
        }

        public IElement RemovedElement
        {
            get;
             private set;
        }
    }
}
