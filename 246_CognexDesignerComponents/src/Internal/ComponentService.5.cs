/*
 * Keeps the service's user components in step with the service: enabling or disabling it sets
 * Enabled on each IUserComponent returned by GetAll, a registered child is initialised once base
 * registration has run, and a child being removed is disabled after base removal handling.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Components.Internal
{
    [AutoImport(ConflictResolution.Replace)]
    [TypeName("ComponentService")]
    [Layer(ApplicationLayer.UnitOperation, -500000d)]
    public partial class ComponentService : ProjectComponentContainerService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetServiceName()
        {
            // The value comes from the localized resource string assigned once in the static
            // constructor.
            return ComponentService.DisplayName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDisabled()
        {
            IUserComponent[] all = base.GetAll<IUserComponent>();
            for (int i = 0; i < all.Length; i++)
            {
                all[i].Enabled = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnEnabled()
        {
            IUserComponent[] all = base.GetAll<IUserComponent>();
            for (int i = 0; i < all.Length; i++)
            {
                all[i].Enabled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRegisterChild(Cognex.Designer.Core.IProjectComponent component)
        {
            // Base registration runs first, so Init sees a component the container already holds.
            base.OnRegisterChild(component);
            ((IUserComponent)component).Init();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRemovingChild(Cognex.Designer.Core.IProjectComponent component)
        {
            // The direct cast requires every child to implement IUserComponent; any other type
            // throws InvalidCastException.
            base.OnRemovingChild(component);
            ((IUserComponent)component).Enabled = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ComponentService()
        {
            ComponentService.DisplayName = Components.Properties.Resources.Components;
        }
    }
}
