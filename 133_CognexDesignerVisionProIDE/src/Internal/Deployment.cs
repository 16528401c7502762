using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Plugin;
using Cognex.Designer.UI.Utils;
using NLog;
using Microsoft.CSharp;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// Contains a set of methods used to create the production Launcher.
    /// </summary>
    internal class Deployment
    {
        /// <summary>
        /// The source code of the production Launcher.
        /// </summary>
        internal static readonly string SourceFormat;

        /// <summary>
        /// The logger for this class.
        /// </summary>
        private static readonly Logger LOG;

        /// <summary>
        /// Initializes the Deployment class.
        /// </summary>
        static Deployment()
        {
            LOG = LogManager.GetCurrentClassLogger();

            try
            {
                Assembly assembly = Assembly.GetAssembly(typeof(Deployment));
                // A missing resource returns a null stream, and the reader then throws, which is
                // caught and logged below.
                using (Stream stream = assembly.GetManifestResourceStream("Cognex.Designer.VisionPro.IDE.Launcher.cs"))
                {
                    StreamReader reader = new StreamReader(stream);
                    SourceFormat = reader.ReadToEnd();
                }
            }
            catch (Exception exception)
            {
                LOG.WarnException("SourceFormat resource not found in assembly.", exception);
                SourceFormat = null;
            }
        }

        /// <summary>
        /// Creates the production Launcher and returns the C# compiler results.
        /// </summary>
        /// <param name="projectName">Name of the project.</param>
        /// <param name="path">Path to the directory where the Launcher will be written.</param>
        /// <param name="version">Project version.</param>
        /// <param name="scaleOption">Scaling specification for VPro.Studio GUI.</param>
        /// <param name="password">Plain text password.</param>
        /// <param name="isWindowed">If set to <c>true</c>, the production Launcher will operate in Windowed mode.</param>
        /// <returns>The object containing the C# compiler results.</returns>
        public static CompilerResults DeployLauncher(string projectName, string path, Version version, RuntimeScreenScale scaleOption, string password, bool isWindowed)
        {
            // The working directory is moved to the application's base directory, and the change
            // stays in effect for the rest of the process after this call returns.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            CompilerParameters compilerParams = new CompilerParameters();
            // The executable goes in a bin subfolder under the given path and takes the project
            // name as its file name.
            compilerParams.OutputAssembly = Path.Combine(path, "bin\\" + projectName + ".exe");
            compilerParams.GenerateExecutable = true;
            compilerParams.GenerateInMemory = false;
            compilerParams.MainClass = "Cognex.Designer.VisionPro.Runtime.Launcher";
            // The icon path is quoted so that a base directory containing spaces still passes as a
            // single compiler option.
            compilerParams.CompilerOptions = "/unsafe /optimize+ /win32icon:\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Launcher.ico") + "\"";
            compilerParams.ReferencedAssemblies.Add("System.Management.dll");

            // If the resource failed to load, SourceFormat is null and the StringBuilder starts
            // empty, so nothing is replaced and the compiler gets empty source.
            StringBuilder launcherSource = new StringBuilder(SourceFormat);
            // Replace changes every occurrence of a placeholder. Values go in without escaping, so
            // a project name or path containing a quote or backslash lands in the source exactly
            // as given.
            launcherSource.Replace("{PATHTOCODERUNNER}", AppDomain.CurrentDomain.BaseDirectory);
            launcherSource.Replace("{SCALE}", scaleOption.ToString());
            launcherSource.Replace("{PROJECT_VERSION}", version.ToString());
            launcherSource.Replace("{SDK_VERSION}", PluginManager.ApiVersionString);
            launcherSource.Replace("{PROJECT_NAME}", projectName);

            // Backslash and double quote are escaped so the password can sit inside a C# string
            // literal in the template; the placeholder is presumably inside quotes there. For
            // example, a"b\c becomes a\"b\\c.
            password = formatPlainTextForLaunchCode(password);
            launcherSource.Replace("{PASSWORD}", password);

            // bool.ToString yields "True" or "False", which are not C# literals by themselves. The
            // template has to use the placeholder in a form that accepts that text.
            launcherSource.Replace("{WINDOWED}", isWindowed.ToString());

            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                return provider.CompileAssemblyFromSource(compilerParams, launcherSource.ToString());
            }
        }

        /// <summary>
        /// Creates a shortcut to the given file or folder.
        /// </summary>
        /// <param name="destinationFolder">The directory where the shortcut will be saved.</param>
        /// <param name="fileToLink">The name of the file or folder that will be returned via the shortcut.</param>
        /// <param name="title">The title of the shortcut.</param>
        public static void CreateShortCut(string destinationFolder, string fileToLink, string title = "")
        {
            try
            {
                Type t = Marshal.GetTypeFromCLSID(new Guid("72c24dd5-d70a-438b-8a42-98424b88afb8"));
                IWshRuntimeLibrary.WshShell shell = (IWshRuntimeLibrary.WshShell)Activator.CreateInstance(t);

                FileInfo file = new FileInfo(fileToLink);
                if (string.IsNullOrEmpty(title))
                {
                    title = Path.GetFileNameWithoutExtension(file.Name);
                }

                string linkPath = Path.Combine(destinationFolder, title + ".lnk");
                IWshRuntimeLibrary.IWshShortcut link = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(linkPath);
                // The target is wrapped in quotes so a full path containing spaces is kept as one
                // path.
                link.TargetPath = string.Concat("\"", file.FullName, "\"");
                link.Save();
            }
            catch (Exception exception)
            {
                LOG.ErrorException("Failed to create shortcut.", exception);
                // If the failure happened before title was filled in, an empty title shows up in
                // the message.
                MessageBoxHelper.ShowError("Failed to create shortcut to " + title + ".", "Deployment Export");
            }
        }

        /// <summary>
        /// Format plain text password to be used in production Launcher.
        /// </summary>
        /// <param name="text">String to transform.</param>
        /// <returns>A Launcher-ready password.</returns>
        private static string formatPlainTextForLaunchCode(string text)
        {
            StringBuilder sb = new StringBuilder();
            var specialCharacters = new[] { '\\', '"' };

            foreach (var letter in text)
            {
                // Only backslash and double quote get a prefix; other characters, including
                // newlines, are copied unchanged. A null text throws here, since foreach needs an
                // instance.
                if (specialCharacters.Any(c => letter == c))
                {
                    sb.Append('\\');
                }
                sb.Append(letter);
            }

            return sb.ToString();
        }
    }
}
