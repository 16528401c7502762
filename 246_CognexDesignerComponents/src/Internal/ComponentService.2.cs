/*
 * Runs the application-layer component container, which names itself from
 * ComponentServiceInfo.ObjectNamespace and keeps its user components in step with its own state.
 * Turning the service on or off turns every IUserComponent child on or off. A child is initialized
 * when registered and disabled when being removed, each time after the base handling.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.Components.Internal
{
	/// <summary>Provides <see cref="ComponentService"/> services for the application layer.</summary>
	[AutoImport(ConflictResolution.ReplaceDerived)]
	[Layer(ApplicationLayer.Application, -500000d)]
	[TypeName("ComponentService")]
	public class ComponentService : ProjectComponentContainerService
	{
		#region ProjectComponentContainerService Overrides
		/// <inheritdoc/>
		protected override String GetServiceName()
		{	return ComponentServiceInfo.ObjectNamespace; }

		/// <inheritdoc />
		protected override void OnDisabled()
		{	// Disable all children components
			// Only children returned by GetAll<IUserComponent>() are switched off.
			foreach (var component in GetAll<IUserComponent>())
				component.Enabled = false;
		}

		/// <inheritdoc />
		protected override void OnEnabled()
		{	// Enable all children components
			foreach (var component in GetAll<IUserComponent>())
				component.Enabled = true;
		}

		/// <inheritdoc />
		protected override void OnRegisterChild(IProjectComponent component)
		{	base.OnRegisterChild(component);

			// The direct cast throws InvalidCastException for a child that is not an
			// IUserComponent.
			var filter = (IUserComponent) component;
			filter.Init();
		}

		/// <inheritdoc />
		protected override void OnRemovingChild(IProjectComponent component)
		{	base.OnRemovingChild(component);

			var filter = (IUserComponent) component;
			// A child is left disabled as it is removed.
			filter.Enabled = false;
		}
		#endregion
	}
}
