/*
 * Lets the user edit the project name and version next to the inherited deployment settings, and
 * runs a deployment when the model is updated. RefreshFromModel copies the name and version from
 * the general project settings into bindable properties. UpdateModel writes them back and then
 * calls Deploy. Deploy first applies unsaved document changes, then runs the deployment service
 * under a wait indicator and reports the outcome in a message box. Validation runs the base checks
 * first, then adds filename and version checks for the two properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Deployer;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{    
    public class DeploymentViewModel : DeploymentSettingsViewModel
    {
        private readonly ILogger m_Logger = LogManager.GetLogger(typeof (DeploymentViewModel));
        private readonly IDeploymentService m_DeploymentService;
        private readonly IDocumentManager m_DocumentManager;
        private readonly IGeneralProjectSettings m_ProjectSettings;
        private readonly IProjectSource m_ProjectSource;
        private readonly IBackgroundWaiter m_Waiter;

        private string m_ProjectName;
        private string m_ProjectVersion;
        
        public DeploymentViewModel(IGeneralProjectSettings projectSettings, IProjectSource projectSource, IDocumentManager documentManager, IBackgroundWaiter waiter, IDeploymentService deploymentService)
        {
            m_ProjectSettings = projectSettings;
            m_ProjectSource = projectSource;
            m_DocumentManager = documentManager;
            m_Waiter = waiter;
            m_DeploymentService = deploymentService;
        }

        // The Project name
        public string ProjectName
        {
            get { return m_ProjectName; }
            set
            {
                m_ProjectName = value;
                OnPropertyChanged(nameof(ProjectName));
            }
        }

        // The Project version
        public string ProjectVersion
        {
            get { return m_ProjectVersion; }
            set
            {
                m_ProjectVersion = value;
                OnPropertyChanged(nameof(ProjectVersion));
            }
        }

        public override void RefreshFromModel()
        {
            base.RefreshFromModel();

            // When no name is stored, the project folder's name becomes the default and is also
            // written into the settings; for example, a local path of C:\Work\Inspect gives
            // "Inspect".
            if (string.IsNullOrEmpty(m_ProjectSettings.Settings.ProjectName))
            {
                if (!string.IsNullOrEmpty(m_ProjectSource.ProjectPath.LocalPath))
                {
                    DirectoryInfo info = new DirectoryInfo(m_ProjectSource.ProjectPath.LocalPath);
                    m_ProjectSettings.Settings.ProjectName = info.Name;
                }
            }
            ProjectName = m_ProjectSettings.Settings.ProjectName;
            ProjectVersion = m_ProjectSettings.Settings.Version.ToString();
        }

        public override DeploymentSettings UpdateModel(bool updateOrCreate = true)
        {
            base.UpdateModel(updateOrCreate);
            m_ProjectSettings.Settings.ProjectName = ProjectName;
            // Version.Parse accepts two to four dot-separated numbers, such as "1.2.0"; any other
            // text throws here, before Deploy runs.
            m_ProjectSettings.Settings.Version = System.Version.Parse(ProjectVersion);
            // The model is returned whether or not deployment succeeds, so a failure reaches the
            // user only through the message box shown in Deploy.
            Deploy();
            return Model;
        }
        protected override IEnumerable<string> GetPropertiesToValidate()
        {
            return new[] { nameof(ProjectName), nameof(ProjectVersion) };
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // A failure from the base check returns the base message unchanged; the switch below
            // only runs once the base check passes.
            if (!base.ValidateProperty(propertyName, out errorMessage))
                return false;

            // The message is reset so that properties not named in the switch pass with an empty
            // message.
            errorMessage = string.Empty;

            switch (propertyName)
            {
                case nameof(ProjectName):
                    return ValidationHelper.ValidateFilename(ProjectName, out errorMessage);

                case nameof(ProjectVersion):
                    return ValidationHelper.ValidateFileVersion(ProjectVersion, ref errorMessage, true);
            }

            return true;
        }

        private void Deploy()
        {
            // If applying unsaved changes returns false, the method returns without deploying or
            // showing any message.
            if (!m_DocumentManager.ApplyUnsavedChanges())
                return;

            // The exception is kept and acted on after the using block, so the wait indicator is
            // disposed before either message box appears.
            Exception exception = null;
            using (m_Waiter.Wait(Properties.Resources.Deploying))
            {
                try
                {
                    m_DeploymentService.Deploy(Model);
                }
                catch (Exception ex)
                {
                    // The failure is logged with an empty message text; the error dialog below
                    // sends the user to the log files for details.
                    m_Logger.WarnException("", ex);
                    exception = ex;
                }
            }

            if (exception == null)
            {
                MessageBoxHelper.ShowInformation(
                    string.Format(Properties.Resources._0HasBeenSuccessfullyDeployedTo1,
                        ProjectName, DeploymentFolder), Properties.Resources.DeploymentSuccessful);
                return;
            }

            MessageBoxHelper.ShowError(Properties.Resources.DeploymentHasFailedPleaseCheckDetailedLogFilesFor,
                Properties.Resources.DeploymentFailed);
        }
    }
}
