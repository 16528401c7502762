using System;

namespace Cognex.Designer.Components.Internal
{
    /// <summary>
    /// Provides data for events related to a user component.
    /// </summary>
    public class UserComponentEventArgs : EventArgs
    {
        private IUserComponent _component;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserComponentEventArgs"/> class.
        /// </summary>
        /// <param name="component">The user component related to the event.</param>
        public UserComponentEventArgs(IUserComponent component) : base()
        {
            // Null is accepted and stored as is.
            this.Component = component;
        }

        /// <summary>
        /// Gets the user component.
        /// </summary>
        public IUserComponent Component
        {
            get { return _component; }
            // Private setter: the component is fixed once the arguments are built.
            private set { _component = value; }
        }
    }
}
