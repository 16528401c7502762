/*
 * Extends InSightController with a startup mode and a startup project name, both freely settable.
 * Copy makes a new instance and passes it to CopyTo, which runs the base copy before assigning the
 * two startup values.
 */
namespace Cognex.Launcher.Sdk.InSightController
{
    public class InSightControllerStartupSettings : InSightController
    {
        private InSightControllerStartupMode _startup;
        private string _startupProject;

        public InSightControllerStartupMode Startup
        {
            get => _startup;
            set => _startup = value;
        }

        public string StartupProject
        {
            get => _startupProject;
            set => _startupProject = value;
        }

        public override InSightController Copy()
        {
            InSightControllerStartupSettings temp = new InSightControllerStartupSettings();
            // Because temp is typed as InSightControllerStartupSettings, this call binds to the
            // overload in this class rather than the base one, so the startup values are copied
            // too.
            CopyTo(temp);
            return temp;

        }

        internal void CopyTo(InSightControllerStartupSettings copyTo)
        {
            base.CopyTo(copyTo);
            copyTo.Startup = this.Startup;
            copyTo.StartupProject = this.StartupProject;
        }
    }
}
