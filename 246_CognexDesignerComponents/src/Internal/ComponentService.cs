using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Components.Internal
{
	/// <summary>
	/// Holds child components of type <see cref="IUserComponent"/>.
	/// </summary>
	[Cognex.Designer.Core.TypeName("ComponentService")]
	[Layer(ApplicationLayer.Default, -500000)]
	[AutoImport(ConflictResolution.None
		)]
	public class ComponentService : ProjectComponentContainerService
	{
		/// <summary>
		/// The service name.
		/// </summary>
		public const string ComponentServiceName = "Components"; //NON-LOCALIZABLE, NON-BINDABLE.

		/// <summary>
		/// Gets the name of the service.
		/// </summary>
		protected override string GetServiceName()
		{
			return ComponentServiceName;
		}

		/// <summary>
		/// Called when the service is enabled.
		/// </summary>
		protected override void OnEnabled()
		{
			// Every child follows the service state, whatever its own Enabled value was before.
			IUserComponent[] components = GetAll<IUserComponent>();
			for (int i = 0; i < components.Length; i++)
			{
				components[i].Enabled = true;
			}
		}

		/// <summary>
		/// Called when the service is disabled.
		/// </summary>
		protected override void OnDisabled()
		{
			IUserComponent[] components = GetAll<IUserComponent>();
			for (int i = 0; i < components.Length; i++)
			{
				components[i].Enabled = false;
			}
		}

		/// <summary>
		/// Called when a component is registered.
		/// </summary>
		/// <param name="component">The component.</param>
		protected override void OnRegisterChild(IProjectComponent component)
		{
			// Init runs only after the base has registered the child; the cast throws if the child
			// is not an IUserComponent.
			base.OnRegisterChild (component);
			((IUserComponent) component).Init();
		}

		/// <summary>
		/// Called when a child component is about to get removed.
		/// </summary>
		/// <param name="component">The component about to be removed.</param>
		protected override void OnRemovingChild(IProjectComponent component)
		{
			// The component is disabled as it leaves the service.
			base.OnRemovingChild(component);
			((IUserComponent) component).Enabled = false;
		}

		/// <summary>
		/// Called when the service is automatically started.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();
			// Without telemetry, the counting below is skipped entirely.
			if (!telemetryService.Enabled) return;

			var dictComponents = new Dictionary<string, double>();

			// Each type name occurs once as a key, so Add cannot see duplicates; a null FullName
			// counts under "<NULL>". For example, three children of type A and one of type B give
			// {A: 3, B: 1}.
			foreach (var grouping in this.ChildComponents.GroupBy(c => (c.GetType().FullName ?? "<NULL>")))
			{
				dictComponents.Add(grouping.Key, grouping.Count());
			}
			telemetryService.Track($"{ServiceName}{".OnComponentsServiceStarted"}", null, dictComponents);
		}
		/// <summary>
		/// Static, so every instance shares the telemetry service obtained when the type
		/// initializes.
		/// </summary>
		private static readonly ITelemetryService telemetryService = TelemetryServiceManager.GetInstance();

	}
}
