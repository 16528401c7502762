using System;

namespace Cognex.Designer.IDE.Controls.Internal.CustomEventArgs
{
    /// <summary>Contains data related to the addition of a component to the toolbox.</summary>
    public class ToolBoxComponentAddedEventArgs : EventArgs
    {
        private readonly object _component;

        /// <summary>Gets the component that was added to the toolbox.</summary>
        public object Component => _component;

        /// <summary>Initializes an instance of ToolBoxComponentAddedEventArgs.</summary>
        /// <param name="component">The component that was added.</param>
        public ToolBoxComponentAddedEventArgs(object component)
        {
            // The component is stored exactly as given, with no null check, so handlers receive
            // whatever object the raiser passed.
            _component = component;
        }
    }
}
