using System;

namespace Cognex.Designer.Components.Internal
{
	/// <summary>
	/// Argument class for events related to user components.
	/// </summary>
	public class UserComponentEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UserComponentEventArgs"/> class.
		/// </summary>
		/// <param name="component">The user component.</param>
		public UserComponentEventArgs(IUserComponent component)
		{
			// The component is fixed at construction, and a null is stored as given.
			Component = component;
		}

		/// <summary>
		/// Gets the user component.
		/// </summary>
		/// <value>
		/// The user component.
		/// </value>
		public IUserComponent Component
		{
			get
			{
				return _component;
			}
			// The private setter keeps handlers from replacing the component.
			private set
			{
				_component = value;
			}
		}
		private IUserComponent _component;
	}
}
