/*
 * Resolves paths containing environment variables into absolute paths. It redirects the system-bin
 * variable to the first deployment artifact when the deployment shares IDE resources.
 * GetAllEnvironmentVariables adds that variable, taken from the process environment, to the base
 * set.
 */
using System.Collections.Generic;
using System.Composition;


using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.Resources;
using Cognex.Designer.VisionPro.Interfaces;
using System;

namespace Cognex.Designer.VisionPro.Implementation.Internal
{
    [Export(typeof(IEnvironmentPathConverter))]
    public class VProEnvironmentPathConverter : EnvironmentPathConverter
    {
        [ImportingConstructor]
        public VProEnvironmentPathConverter(IProjectSource projectSource, IDeploymentStatus deploymentStatus) : base(projectSource)
        {
            _deploymentStatus = deploymentStatus;
        }

        public override string ConvertToAbsoluteFilePath(string pathWithEnvironmentVariable)
        {
            if (pathWithEnvironmentVariable == null)
            {
                return null;
            }

            // When sharing is off, the path goes to the base conversion unchanged. A null path has
            // already returned null without querying the deployment status.
            if (!_deploymentStatus.IsShareIdeResourcesEnabled(out var firstArtifactUri))
            {
                return base.ConvertToAbsoluteFilePath(pathWithEnvironmentVariable);
            }

            // Every occurrence of the SystemBin token is replaced before base conversion, so the
            // base never expands it from the environment.
            pathWithEnvironmentVariable = pathWithEnvironmentVariable.Replace(CommonPath.SystemBin, firstArtifactUri);

            return base.ConvertToAbsoluteFilePath(pathWithEnvironmentVariable);
        }

        protected override Dictionary<string, string> GetAllEnvironmentVariables()
        {
            var envVars = base.GetAllEnvironmentVariables();

            // Dictionary.Add throws if the base set already has this key. The value is null when
            // the variable is unset in the process.
            envVars.Add(CommonPath.SystemBin, Environment.GetEnvironmentVariable(CommonPath.SystemBin));

            return envVars;
        }

        private readonly IDeploymentStatus _deploymentStatus;
    }
}
