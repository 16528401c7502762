/*
 * Converts paths that contain environment-variable placeholders into absolute file paths. When
 * shared IDE resources are enabled, it first replaces the HMI resources placeholder with the
 * shared camera resources folder and then hands the path to the base converter. It also adds
 * ProgramData to the variable dictionary the base class builds.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Internal
{
    [Export(typeof(IEnvironmentPathConverter))]
    public class VProEnvironmentPathConverter : Cognex.Designer.Implementation.EnvironmentPathConverter
    {
        public override string ConvertToAbsoluteFilePath(string pathWithEnvironmentVariable)
        {
            string cameraResourcesFolder;

            // Null is returned before any replacement, since calling Replace on a null path would
            // throw.
            if (pathWithEnvironmentVariable == null)
                return null;

            if (DesignerPaths.IsShareIdeResourcesEnabled(out cameraResourcesFolder) == true)
            {
                //Replace the Camera Resources folder path.
                pathWithEnvironmentVariable = pathWithEnvironmentVariable.Replace(Cognex.Designer.Resources.Constants.MacroDesignerHmiResources, cameraResourcesFolder);
            }

           return base.ConvertToAbsoluteFilePath(pathWithEnvironmentVariable);
        }

        protected override Dictionary<string, string> GetAllEnvironmentVariables()
        {
            Dictionary<string, string> environmentVariables = base.GetAllEnvironmentVariables();
            // Add requires that the base dictionary does not already hold a ProgramData key, and
            // the value is null when the variable is not set.
            environmentVariables.Add("ProgramData", Environment.GetEnvironmentVariable("ProgramData"));
            return environmentVariables;
        }
    }
}
