using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Implementation
{
	/// <summary>
	/// Component factory.
	/// </summary>
	[Export(typeof(IComponentFactory))]
	[Shared]
	public class ComponentFactory : IComponentFactory
	{
		#region Fields

		private readonly IPublisher _publisher;
		private readonly IRegister _register;
		private static readonly ILogger log = LogManager.GetLogger(typeof(ComponentFactory));
        #endregion

        #region Constructors

        /// <summary>
        /// Intializes a new instance of the <see cref="ComponentFactory"/>.
        /// </summary>
        /// <param name="publisher">The <see cref="IPublisher"/> to use to publish component events to datacontext.</param>
        /// <param name="register">The <see cref="IRegister"/> instance that this factory will use to register new components.</param>
        [ImportingConstructor]
		public ComponentFactory(IPublisher publisher, IRegister register)
		{
			_publisher = publisher;
			_register = register;
		}
		#endregion

		#region IComponentFactory members

		/// <summary>
		/// Publishs and registers the addin.
		/// </summary>
		/// <param name="addin">The addin to register.</param>
		/// <param name="name">An optional friendly name for the addin if it isn't an <see cref="IApplicationService"/> instance.
		/// In that case the name is used as the addin display name.</param>
		/// <param name="parent">An optional parent for this component.</param>
		/// <returns></returns>
		public IApplicationComponent CreateComponent(Type addin, string name = "", IApplicationComponent parent = null)
		{
			return CreateComponent<IApplicationComponent>(addin, name, parent);
		}

		/// <summary>
		/// Publishs and registers the addin.
		/// </summary>
		/// <typeparam name="T">The type of the addin.</typeparam>
		/// <param name="name">An optional friendly name for the addin if it isn't an <see cref="IApplicationService"/> instance.
		/// In that case the name is used as the addin display name.</param>
		/// <param name="parent">An optional parent for this component.</param>
		/// <returns>
		/// Returns an addin.
		/// </returns>
		public T CreateComponent<T>(string name = "", IApplicationComponent parent = null)
			where T : IApplicationComponent
		{
			return CreateComponent<T>(typeof(T), name, parent);
		}

		/// <summary>
		/// Publishs and registers the addin.
		/// </summary>
		/// <typeparam name="T">The type of the addin.</typeparam>
		/// <param name="addinType">The addin to create.</param>
        /// <param name="name">An optional friendly name for the addin if it isn't an <see cref="IApplicationService"/> instance.
        /// In that case the name is used as the addin display name.</param>
		/// <param name="parent">An optional parent for this component.</param>
		/// <returns>
		/// Returns an addin.
		/// </returns>
		public T CreateComponent<T>(Type addinType, string name = "", IApplicationComponent parent = null)
			where T : IApplicationComponent
		{
			if (addinType == null)
			{
				throw new ArgumentNullException(nameof(addinType));
			}

			if(log.IsDebugEnabled)
			{
				log.Debug("Creating component: {0}", addinType.Name);
			}

			var component = (T)Locator.Current.GetInstance(addinType);
			var applicationName = name;
			if (component is IApplicationService applicationService)
			{
				applicationName = applicationService.ServiceName;
			}

			if (parent != null)
			{
				_register.RegisterComponent(component, applicationName, parent);
			}
			else
			{
				_register.RegisterComponent(component, applicationName);
			}

			_publisher.PublishAll(component);

			return component;
		}

		/// <summary>
		/// Unregisters the addin.
		/// </summary>
		/// <param name="component">The component.</param>
		public void DeleteComponent(IApplicationComponent component)
		{
			_publisher.UnPublishAll(component);
			_register.RemoveComponent(component);
		}
		#endregion
	}
}
