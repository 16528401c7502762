/*
 * Keeps the user components held by this project container in step with the service: disabling or
 * enabling the service sets Enabled on every IUserComponent child, a newly registered child gets
 * Init after base registration, and a child being removed is set to disabled after base handling.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Runtime.Internal;

namespace Cognex.Designer.Components.Internal
{
    [TypeName("ComponentService")]
    [Layer(ApplicationLayer.System, -500000d)]
    [AutoImport(ConflictResolution.ContinueAllImports)]
    public class ComponentService : ProjectComponentContainerService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetServiceName()
        {
            return "ServiceNamePlaceholder";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDisabled()
        {
            // Only children the base container returns as IUserComponent are touched; if there are
            // none, the loop does nothing.
            IUserComponent[] all = base.GetAll<IUserComponent>();
            for (int num = 0; num < all.Length; num++)
            {
                all[num].Enabled = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnEnabled()
        {
            IUserComponent[] all = base.GetAll<IUserComponent>();
            for (int num = 0; num < all.Length; num++)
            {
                all[num].Enabled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRegisterChild(IProjectComponent component)
        {
            // The base registration runs before Init, and the cast throws InvalidCastException for
            // a child that is not an IUserComponent.
            base.OnRegisterChild(component);
            ((IUserComponent)component).Init();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRemovingChild(IProjectComponent component)
        {
            // The same cast rule applies here: a child that is not an IUserComponent makes this
            // throw after the base removal has run.
            base.OnRemovingChild(component);
            ((IUserComponent)component).Enabled = false;
        }
    }
}
