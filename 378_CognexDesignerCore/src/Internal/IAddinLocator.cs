using System;
using System.Collections.ObjectModel;

namespace Cognex.Designer.Core.Internal
{
	using Cognex.Designer.Core.ObjectModel.Internal;

    /// <summary>
    /// This interface is used to access all addins. Addins need to be available before the augmented tree can be activated.
    /// </summary>
    public interface IAddinLocator
    {
        /// <summary>
        /// Gets the list of all addins to be used at designtime.
        /// </summary>
        ReadOnlyCollection<AddinModule> DevelopmentModules { get; }

        /// <summary>
        /// Gets the list of all addins to be used at runtime.
        /// </summary>
        ReadOnlyCollection<AddinModule> RuntimeModules { get; }

        /// <summary>
        /// Gets the list of all services available.
        /// </summary>
        IApplicationService[] Services { get; }

        /// <summary>
        /// Adds a service that is enabled and disabled with the runtime.
        /// </summary>
        void AddService(IApplicationService service);

		/// <summary>
		/// Fallback for provoking partial type loading.
		/// </summary>
		void Enable();

		/// <summary>
		/// Fallback, in case type loading could not be completed.
		/// </summary>
		void Disable();

		/// <summary>
		/// Creates an application component.
		/// </summary>
		/// <param name="addin">the run-time type of the application component</param>
		/// <param name="name">the specified name for the run-time instance.</param>
		/// <param name="parent">the (optional) parent of the component.</param>
		IApplicationComponent CreateComponent(Type addin, string name = "", IApplicationComponent parent = null);

        /// <summary>
        /// Creates an application component.
        /// </summary>
		/// <typeparam name="T">the run-time type of the application component</typeparam>
        /// <param name="name">the specified name for the run-time instance.</param>
		/// <param name="parent">the (optional) parent of the component.</param>
        /// <returns>The created application component.</returns>
        T CreateComponent<T>(string name = "", IApplicationComponent parent = null)
			where T : IApplicationComponent;

		/// <summary>
		/// Creates an application component.
		/// </summary>
		/// <typeparam name="T">the run-time type of the application component</typeparam>
		/// <param name="addin">the type of the addin, which provides the application component.</param>
		/// <param name="name">the specified name for the run-time instance.</param>
		/// <param name="parent">the (optional) parent of the component.</param>
		/// <returns>The created application component.</returns>
		T CreateComponent<T>(Type addin, string name = "", IApplicationComponent parent = null)
			where T : IApplicationComponent;

        /// <summary>
        /// Tears down an application component.
        /// </summary>
        /// <param name="component">An application component to be destroyed.</param>
        void DeleteComponent(IApplicationComponent component);

        /// <summary>
        /// Finds all known addins that could be created as the given type.
        /// </summary>
        /// <param name="baseType">The type that the addin needs to derive from.</param>
        /// <returns>A list of all found addin types.</returns>
        Addin[] FindCompatibleAddins(Type baseType);

        /// <summary>
        /// Finds all known addins that could be created as the given type.
        /// </summary>
        /// <param name="baseType">The type that the addin needs to derive from.</param>
        /// <param name="attributeType">The compatible addin needs to be marked with this attribute.</param>
        /// <returns>A list of all found addin types.</returns>
        Addin[] FindCompatibleAddins(Type baseType, Type attributeType);

        /// <summary>
        /// Waits for a service change. If the service is already ready when registering, the callback is called immediately.
        /// </summary>
        /// <param name="serviceName">The service.</param>
        /// <param name="callback">The callback for receiving the events.</param>
        void WaitForServiceStart(string serviceName, Action callback);
    }
}
