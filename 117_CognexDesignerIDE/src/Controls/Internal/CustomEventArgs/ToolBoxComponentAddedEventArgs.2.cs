namespace Cognex.Designer.IDE.Controls.Internal.CustomEventArgs
{
    using System;

    /// <summary>
    /// This class has the information about the newly created Component.
    /// It will be used by ToolboxView class to get the Component.
    /// </summary>
    public class ToolBoxComponentAddedEventArgs : EventArgs
    {
        /// <summary>
        /// The holder for the newly created component.
        /// </summary>
        private readonly object component;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBoxComponentAddedEventArgs"/> class.
        /// </summary>
        /// <param name="component">The newly created component.</param>
        public ToolBoxComponentAddedEventArgs(object component)
        {
            // The component is stored as given, with no null check, and cannot be replaced once
            // the event argument is built.
            this.component = component;
        }

        /// <summary>
        /// Gets the component that is newly added.
        /// </summary>
        public object Component
        {
            get
            {
                // The return type is object, so handlers must cast to the type of component they
                // expect.
                return this.component;
            }
        }
    }
}
