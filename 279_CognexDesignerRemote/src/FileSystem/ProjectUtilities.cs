using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Cognex.Designer.Remote.Controller;
using Cognex.Diagnostics;
using Cognex.Designer.Utils.Project;

#nullable enable
namespace Cognex.Designer.Remote.FileSystem
{
    class ProjectUtilities
    {
        public const string ProjectExtension = ".cdp";

        /// <summary>
        /// Checks if the specified directory contains any file with .cdp extension.
        /// </summary>
        /// <param name="controller"> The controller.  </param>
        /// <param name="path"> The path to check. </param>
        public static bool ContainsProjectFile(ControllerInfo controller, string path, NetworkCredential credentials)
        {
            return ContainsProjectFileAsync(controller, path, credentials).Result;
        }

        /// <summary>
        /// Checks if the specified directory contains any file with .cdp extension.
        /// </summary>
        /// <param name="controller"> The controller.  </param>
        /// <param name="path"> The path to check. </param>
        public static async Task<bool> ContainsProjectFileAsync(ControllerInfo controller, string path, NetworkCredential credentials)
        {
            // Without a controller, or for a path without a double backslash, only the local disk
            // is checked.
            if (controller is null || !path.Contains(@"\\"))
            {
                if (!Directory.Exists(path))
                    return false;
                // The project file must be named after the folder, e.g. C:\Apps\Demo needs
                // Demo.cdp. A backup of that file, found by GetLatestBackupFile, also counts.
                if (!File.Exists(Path.Combine(path, Path.GetFileName(path) + ProjectExtension)) &&
                    Cognex.Designer.Utils.Project.ProjectUtilities.GetLatestBackupFile(Path.Combine(path, Path.GetFileName(path) + ProjectExtension)) == null)
                    return false;
                return true;
            }
            // Any exception during the remote check is reported as no project.
            try
            {
                ControllerFile applicationsDir = new ControllerFile(controller, ControllerFile.Combine(@"\\", path));
                ControllerFileSystem x = new ControllerFileSystem(controller, credentials);
                // The folder must be resolved before Exists and IsDirectory are read.
                if (await x.ResolveAsync(applicationsDir, false).ConfigureAwait(false) == false)
                    return false;
                if (!applicationsDir.Exists)
                    return false;
                if (!applicationsDir.IsDirectory)
                    return false;
                // Same naming rule as locally (folder Demo, file Demo.cdp). Unlike the local
                // check, no backup is accepted here.
                ControllerFile cdpProject = new ControllerFile(controller, applicationsDir.Path + @"\" + applicationsDir.Filename + ProjectExtension);
                if (await x.ResolveAsync(cdpProject, false).ConfigureAwait(false) == false)
                    return false;
                if (cdpProject.Exists && !cdpProject.IsDirectory)
                    return true;
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks if the specified directory contains any file with .cdp extension.
        /// </summary>
        public static bool ContainsProjectFile(ControllerFile folder, NetworkCredential credentials)
        {
            return ContainsProjectFileAsync(folder, credentials).Result;
        }

        /// <summary>
        /// Checks if the specified directory contains any file with .cdp extension.
        /// </summary>
        public static async Task<bool> ContainsProjectFileAsync(ControllerFile folder, NetworkCredential credentials)
        {
            // A folder that is already resolved is not resolved again. One that fails to resolve
            // counts as holding no project.
            if (!folder.IsResolved && !await folder.ResolveAsync(credentials).ConfigureAwait(false))
                return false;

            if (folder.Exists == false)
                return false;
            if (folder.IsDirectory == false)
                return false;
            // There is no try/catch in this overload, so exceptions from resolving reach the
            // caller.
            ControllerFileSystem x = new ControllerFileSystem(folder.ConInfo, credentials);
            ControllerFile cdpProject = new ControllerFile(folder.ConInfo, folder.Path + @"\" + folder.Filename + ProjectExtension);
            if (await x.ResolveAsync(cdpProject, false).ConfigureAwait(false) == false)
                return false;
            if (cdpProject.IsDirectory)
                return false;
            if (!cdpProject.Exists)
                return false;
            return true;
        }
    }
}
