/*
 * Keeps registered user components in step with the service. Enabling or disabling the service
 * sets Enabled on every IUserComponent returned by base GetAll. Each new child is initialised
 * after base registration, and a child being removed is disabled after base removal handling.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core;

namespace Cognex.Designer.Components.Internal
{
    [Layer(ApplicationLayer.Default, -500000d)]
    [AutoImport(ConflictResolution.NoConflict)]
    [TypeName("ComponentService")]
    public class ComponentService : ProjectComponentContainerService
    {
        #region Public Methods

        #endregion

        #region Protected Methods
        protected override string GetServiceName() { return Components.Resources.ServiceName; }
        protected override void OnEnabled()
        {
            int count = 0;
            // The array is read once before the loop, so components registered while the loop runs
            // are not visited.
            IUserComponent[] values = base.GetAll<IUserComponent>();
            while (count < values.Length)
            {
                values[count].Enabled = true;
                count = count + 1;
            }
        }
        protected override void OnDisabled()
        {
            int count = 0;
            IUserComponent[] values = base.GetAll<IUserComponent>();
            while (count < values.Length)
            {
                values[count].Enabled = false;
                count = count + 1;
            }
        }
        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);
            // This is a direct cast, so a child that is not an IUserComponent throws
            // InvalidCastException here, after base registration has already run.
            IUserComponent values = ((IUserComponent)(component));
            values.Init();
        }
        protected override void OnRemovingChild(IProjectComponent component)
        {
            base.OnRemovingChild(component);
            ((IUserComponent)(component)).Enabled = false;
        }
        #endregion

        #region Private Methods
        #endregion

    }
}
