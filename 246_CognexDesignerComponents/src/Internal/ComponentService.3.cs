/*
 * Ties the user components in this container to the service's lifecycle. OnEnabled and OnDisabled
 * set Enabled on each IUserComponent that GetAll returns. A newly registered child is initialised
 * after base registration, and a child being removed is disabled after base removal.
 */
using Cognex.Designer.Scripting.API.CommandHandlers;
using Cognex.Designer.Core.API.CommandDispatching.CommandHandlers;
using Cognex.Designer.Core;
using Cognex.Designer.Core.API.CommandDispatching;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Reporting.Internal;
using Cognex.Designer.Core.Internal.Code;
using Cognex.Designer.Scripting.API;
using Cognex.Designer.Core.ObjectModel.Internal.Expressions;

namespace Cognex.Designer.Components.Internal
{
    [LayerAttribute(layer: ApplicationLayer.Components, loadOrder: -500000)]
    [Cognex.Designer.Core.TypeNameAttribute("ComponentService")]
    [AutoImport(ConflictResolution.Merge)]
    public class ComponentService : ProjectComponentContainerService
    {
        /// <inheritdoc />
        protected override string GetServiceName() => IGlobalResource.ComponentService;

        #region Protected Methods

        /// <inheritdoc />
        protected override void OnDisabled()
        {
            foreach (var component in GetAll<IUserComponent>())
            {
                component.Enabled = false;
            }
        }

        /// <inheritdoc />
        protected override void OnEnabled()
        {
            foreach (var component in GetAll<IUserComponent>())
            {
                component.Enabled = true;
            }
        }

        /// <inheritdoc />
        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);
            // This is a hard cast, so a child that is not an IUserComponent throws
            // InvalidCastException here, after base registration has already run.
            var filter = (IUserComponent)component;
            // Init comes after base registration, so it runs for each child this service
            // registers.
            filter.Init();
        }

        /// <inheritdoc />
        protected override void OnRemovingChild(IProjectComponent component)
        {
            base.OnRemovingChild(component);
            var filter = (IUserComponent)component;
            // The removed child is disabled only after base removal, and the same cast rule as in
            // OnRegisterChild applies.
            filter.Enabled = false;
        }

        #endregion Protected Methods
    }
}
