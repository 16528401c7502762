using System;

namespace Cognex.InSight.Controls.UI.Services
{
	/// <summary>
	/// A provider of services.
	/// </summary>
	public interface IServiceProvider
	{
		/// <summary>
		/// Determines if the specified service type has been registered with this provider.
		/// If this returns true, calling <see cref="Retrieve"/> and passing in the type will return a service.
		/// </summary>
		/// <param name="type">The service type.</param>
		/// <returns>True if a service implementing the specified type has been registered.</returns>
		bool Has(Type type);
		/// <summary>
		/// Returns a registered service implementation that implements
		/// the specified service type.
		/// </summary>
		/// <param name="type">The service type.</param>
		/// <returns>An instance implementing the specified service.</returns>
		IService Retrieve(Type type);
		/// <summary>
		/// Occurs when the services in this provider have changed.
		/// </summary>
		event EventHandler<ServicesChangedEventArgs> ServicesChanged;
	}
}
