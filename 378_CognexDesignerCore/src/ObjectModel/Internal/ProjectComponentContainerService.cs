namespace Cognex.Designer.Core.ObjectModel.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;
    using System.Runtime.Serialization;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Properties;

    /// <summary>
    /// Encapsulates a component container that is created and loaded when a project loads, to be used to store large project components with the project.
    /// </summary>
    [DataContract(IsReference = true)]   // Serialization identifier kept to not break old single file project types
    public abstract class ProjectComponentContainerService : ProjectComponentContainer, IProjectComponentRoot, IApplicationService
    {
        /// <summary>
        /// Occurs when the enabled state of the service is set.
        /// </summary>
        protected event EventHandler EnabledChanged;

        /// <summary>
        /// Indicates whether the service is enabled.
        /// </summary>
        private bool enabled;

        /// <summary>
        /// The project override configuration for the service.
        /// </summary>
        private readonly IProjectOverrideConfiguration projectOverrideConfiguration;

        private readonly IProjectSource projectSource;

        #region Events

        /// <summary>
        /// Occurs when the project has finished loading.
        /// </summary>
        public event EventHandler Loaded;

        /// <summary>
        /// Occurs when the project is loading.
        /// </summary>
        public event EventHandler Loading;

        /// <summary>
        /// Occurs when the project has finished unloading.
        /// </summary>
        public event EventHandler Unloaded;

        /// <summary>
        /// Occurs when the project is unloading.
        /// </summary>
        public event EventHandler Unloading;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ProjectComponentContainerService class with the
        /// project source and override configuration that the service locator holds.
        /// </summary>
        protected ProjectComponentContainerService()
            : this(Cognex.ServiceLocator.Locator.Current.GetInstance<IProjectSource>(), Cognex.ServiceLocator.Locator.Current.GetInstance<IProjectOverrideConfiguration>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProjectComponentContainerService class.
        /// </summary>
        protected ProjectComponentContainerService(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration)
        {
            this.projectSource = projectSource;
            this.projectOverrideConfiguration = projectOverrideConfiguration;
        }

        /// <summary>
        /// Initializes a new instance of the ProjectComponentContainerService class with the specified list of supported component types.
        /// </summary>
        /// <param name="supportedChildTypes">A variable-length parameters list containing supported component types.</param>
        /// <exception cref="System.ArgumentNullException">The supportedChildTypes parameter is null.</exception>
        /// <exception cref="System.ArgumentException">The supportedChildTypes parameter is empty.</exception>
        protected ProjectComponentContainerService(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration, params Type[] supportedChildTypes)
            : base(supportedChildTypes)
        {
            this.projectSource = projectSource;
            this.projectOverrideConfiguration = projectOverrideConfiguration;
        }

        #endregion

        #region Overridables/event triggers

        /// <summary>
        /// Gets a value indicating whether this component service is in development mode.
        /// </summary>
        public bool DevelopmentModeEnabled
        {
            get { return this.IsDevelopmentModeEnabled(); }
        }

        /// <summary>
        /// Gets a value indicating whether this component service is enabled.
        /// </summary>
        public bool Enabled 
        { 
            get { return this.enabled; } 
            set 
            {
                // The field is set before the hooks run, so OnEnabled and OnDisabled see the new
                // value. The hooks and the event fire on every set, even when the value is
                // unchanged.
                this.enabled = value; 
                if (this.enabled) 
                    this.OnEnabled();
                else
                    this.OnDisabled();

                if (this.EnabledChanged != null)
                    this.EnabledChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gets the service name that is displayed in the project tree for this component service.
        /// </summary>
        public string ServiceName
        {
            get { return this.GetServiceName(); }
        }

        #endregion

        #region IProjectComponentRoot Members

        /// <summary>
        /// Applies the contents of the specified project content object to this rooted project component object.
        /// </summary>
        /// <param name="content">The project content that define this component.</param>
        /// <param name="largeObjects">The large object table that defines the properties for ResourceData instances.</param>
        public virtual void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            // With null content or null SubContents, nothing is applied at all, not even the
            // properties or bindings.
            if (content == null || content.SubContents == null)
                return;

            ProjectContentUtilities.ApplyProperties(this, content, largeObjects);

            ProjectContentUtilities.ApplyBindings(this, content);

            // Children are appended to any existing ones. Only Unload's Clear empties the
            // container between projects.
            foreach (ProjectContent subContent in content.SubContents)
                this.AddChild(ProjectContentFactories.CreateInstance(subContent, largeObjects));
        }

        /// <summary>
        /// Indicates that the project is loading.
        /// </summary>
        public virtual void Load()
        {
            this.OnLoading();

            // Content is looked up by GetServiceName, so a derived class must return the same name
            // under which its content was saved.
            ProjectContent content = this.projectSource.Current.GetContent(this.GetServiceName());

            // A project with no saved content for this service calls OnNewProjectStarted and
            // returns early. Loading has already been raised, but Loaded is not raised on this
            // path.
            if (content == null)
            {
                this.OnNewProjectStarted();
                return;
            }

            // Overrides are written into the content before Apply, so the applied properties
            // already carry the overridden values.
            if (this.projectOverrideConfiguration.Enabled && this.projectOverrideConfiguration.AllOverrides.Any())
            {
                IList<string> invalidOverridePaths = ProjectContentUtilities.OverrideProjectContents(content, this.projectOverrideConfiguration.AllOverrides);

                // Diagnostics, including invalid configuration lines, are only reported when
                // overrides are enabled and at least one override exists.
                this.ReportDiagnostics(invalidOverridePaths);
            }

            // The project's resource data serves as the large object table for resolving
            // ResourceData properties.
            this.Apply(content, (this.projectSource.Current as IProject).ResourceData);

            this.OnLoaded();
        }

        private void ReportDiagnostics(IList<string> invalidOverridePaths)
        {
            // Invalid lines come from the shared override configuration, not from this content.
            if (this.projectOverrideConfiguration.InvalidLines.Any())
            {
                // The message names the project folder with the *.codconfig pattern rather than a
                // specific file.
                string error = Resources.CognexDesignerCouldNotLoadTheConfigurationFileThatThisProjectIsUsing + Environment.NewLine
                    + string.Format(Resources.ErrorInFile0, System.IO.Path.Combine(this.projectSource.ProjectPath.LocalPath, "*.codconfig")) + Environment.NewLine + Environment.NewLine
                    + Resources.TheFollowingLinesAreIncorrectlyFormatted + Environment.NewLine;

                foreach (var errorLine in this.projectOverrideConfiguration.InvalidLines)
                {
                    error += errorLine + Environment.NewLine;
                }

                error += Environment.NewLine + Resources.PleaseEnsureThatAllInputLinesHaveTheCorrectFormat;

                SystemLog.LogStartupError(error.Trim(), null, "Configuration");

                // Clearing the list after logging means a later report with the same configuration
                // does not log these lines again.
                this.projectOverrideConfiguration.InvalidLines.Clear();
            }

            if (invalidOverridePaths.Any())
            {
                string error = Resources.CognexDesignerCouldNotLoadTheConfigurationFileThatThisProjectIsUsing + Environment.NewLine +
                    string.Format(Resources.ErrorInFile0, System.IO.Path.Combine(this.projectSource.ProjectPath.LocalPath, "*.codconfig")) + Environment.NewLine + Environment.NewLine +
                    Resources.TheFollowingPathsAreInvalid + Environment.NewLine;

                foreach (var errorLine in invalidOverridePaths)
                {
                    error += errorLine + Environment.NewLine;
                }

                error += Environment.NewLine + Resources.PleaseEnsureThatAllSpecifiedPathsExistAndAreValid;

                // Unlike invalid lines, invalid paths are logged under a category prefixed with
                // this service's name.
                SystemLog.LogStartupError(error.Trim(), null, this.ServiceName + " Configuration");
            }
        }

        public void StartService() 
        {
            // OnStart defaults to Load, so starting the service loads its project content unless a
            // derived class overrides OnStart.
            this.OnStart();
        }

        public void StopService() 
        {
            this.OnStop();
        }

        /// <summary>
        /// Indicates that the project is unloading.
        /// </summary>
        public virtual void Unload()
        {
            this.OnUnloading();

            // Children are cleared after Unloading is raised, so Unloading handlers still see
            // them, and Unloaded handlers see an empty container.
            this.Clear();
            this.OnUnloaded();
        }

        #endregion

        /// <summary>
        /// Returns a value indicating whether development mode is enabled for this service.
        /// </summary>
        /// <returns>Returns a value indicating whether development mode is enabled for this service.</returns>
        protected virtual bool IsDevelopmentModeEnabled() => false;

        /// <summary>
        /// Returns the name that is displayed in the project tree for this component service.
        /// </summary>
        /// <returns>Returns the name that is displayed in the project tree for this component service.</returns>
        protected abstract string GetServiceName();

        /// <summary>
        /// Indicating that the component container service is disabled.
        /// </summary>
        protected virtual void OnDisabled() { }

        /// <summary>
        /// Indicating that the component container service is enabled.
        /// </summary>
        protected virtual void OnEnabled() { }

        /// <summary>
        /// Indicating that the project has finished loading.
        /// </summary>
        protected virtual void OnLoaded()
        {
            // Loaded stays unraised when nobody subscribes. A derived override must call this base
            // method to keep the event working.
            if (this.Loaded == null)
                return;

            this.Loaded(this, EventArgs.Empty);
        }

        /// <summary>
        /// Indicating that the project is loading.
        /// </summary>
        protected virtual void OnLoading()
        {
            if (this.Loading == null)
                return;

            this.Loading(this, EventArgs.Empty);
        }

        /// <summary>
        /// Indicating that the project service has no project data, and is moved to a new project.
        /// </summary>
        protected virtual void OnNewProjectStarted() { }

        /// <summary>
        /// Indicating that the project has finished unloading.
        /// </summary>
        protected virtual void OnUnloaded()
        {
            if (this.Unloaded == null)
                return;

            this.Unloaded(this, EventArgs.Empty);
        }

        /// <summary>
        /// Indicating that the project is unloading.
        /// </summary>
        protected virtual void OnUnloading()
        {
            if (this.Unloading == null)
                return;

            this.Unloading(this, EventArgs.Empty);
        }

        protected virtual void OnStart() => Load();
        protected virtual void OnStop() { }
    }
}
