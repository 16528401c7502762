namespace Cognex.Designer.Alarms
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;

    /// <summary>
    /// The project's alarms: a container of <see cref="Alarm"/> components, saved with the project under its service name.
    /// </summary>
    [TypeName(Constants.Alarms)]
    [Layer(ApplicationLayer.AfterProjectComponentContainerService, -500000)]
    public class AlarmEventService : ProjectComponentContainerService
    {
        public AlarmEventService()
            : base(Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Core.Project.IProjectSource>(),
                   Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Core.Project.IProjectOverrideConfiguration>(),
                   typeof(Alarm))
        {
        }

        protected override string GetServiceName()
        {
            return Constants.Alarms;
        }
    }
}
