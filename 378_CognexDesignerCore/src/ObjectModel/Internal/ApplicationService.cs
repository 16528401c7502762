namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// Base of the application services that are not project containers: the service controller
    /// starts and stops them through <see cref="OnStart"/> and <see cref="OnStop"/>.
    /// </summary>
    public abstract class ApplicationService : ApplicationComponent, IApplicationService
    {
        private bool enabled = true;

        /// <summary>Setting it runs <see cref="OnEnabled"/> or <see cref="OnDisabled"/>.</summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                this.enabled = value;
                if (value)
                    this.OnEnabled();
                else
                    this.OnDisabled();
            }
        }

        public string ServiceName => this.GetServiceName();

        /// <summary>Gets whether the service runs in development mode.</summary>
        public bool DevelopmentModeEnabled => this.IsDevelopmentModeEnabled();

        public void StartService()
        {
            this.OnStart();
        }

        public void StopService()
        {
            this.OnStop();
        }

        protected abstract string GetServiceName();

        protected virtual bool IsDevelopmentModeEnabled()
        {
            return false;
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnEnabled()
        {
        }

        protected virtual void OnDisabled()
        {
        }
    }
}
