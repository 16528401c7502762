/*
 * A project component container service whose display name comes from a localized resource string.
 * Registering a child component adds nothing of its own and only runs the base container
 * registration.
 */
namespace Cognex.Designer.Database.Internal
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using NLog;

    [TypeName("DatabaseManagerService")]
    [Layer(ApplicationLayer.Agent, -500000)]
    public class DatabaseManagerService : ProjectComponentContainerService
    {
        private static readonly Logger Logger = (Logger)SystemLog.GetCurrentClassLogger();

        protected override string GetServiceName()
        {
            return Strings.DatabaseManagerService_Name;
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);
        }
    }
}
