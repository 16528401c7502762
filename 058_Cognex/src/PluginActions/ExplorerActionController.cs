/*
 * Builds, once per process, the launchable actions this controller exposes: three executables
 * found under an install root read from an environment variable, one executable found beside the
 * plugin's own assembly, and an in-process document action whose entry point is the assembly
 * defining VProDevEnvControl. The static constructor resolves every path first, then fills each
 * action through small static setters that take object arguments and cast them to the concrete
 * action type, so a wrong argument type fails at the cast. Each executable action is enabled only
 * if its file exists when the type initializes. Strings and icons come from lookup helpers keyed
 * by number or name.
 */
namespace PluginActions
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Media.Imaging;
    using Cognex.Designer.Plugin;
    using Cognex.Designer.VisionPro.Shell.Editor;
    using Cognex.Explorer.Common;
    using Cognex.Explorer.Common.Actions;
    using Cognex.Explorer.Common.Targets;
    using Cognex.Explorer.Integration;

    internal partial class ExplorerActionController : SingleTargetController
    {
        /// <summary>
        /// Runs once, before the first use of the type; if any step throws, the runtime wraps it in
        /// a TypeInitializationException and the type stays unusable for the rest of the process,
        /// so every path and lookup below must succeed.
        /// </summary>
        static ExplorerActionController()
        {
            // Called ahead of every string and image lookup in this constructor.
            EnsureControllerBootstrapped();

            // When the variable is unset the root becomes empty, and Path.Combine then returns the
            // second part as is, so the three paths below end up relative to the current
            // directory.
            object installRoot = GetEnvironmentValue(LookupString(228)) ?? "";
            toolPath = (string)CombinePaths(installRoot, LookupString(250));
            shellToolPath = (string)CombinePaths(installRoot, LookupString(302));
            gigEConfigPath = (string)CombinePaths(installRoot, LookupString(406));
            // Unlike the three paths above, the configurator is looked for in the folder holding
            // the assembly that defines PluginConfig, so it follows where the plugin is installed
            // rather than the environment variable.
            configuratorPath = (string)CombinePaths(
                GetDirectoryName(new FileInfo(TypeFromHandle(typeof(PluginConfig).TypeHandle).Assembly.Location)),
                LookupString(452));

            // Each executable action follows the same sequence: name, fresh GUID id, display text,
            // description, read-write access, multiple-target mode, enabled flag, executable path
            // and icon; the id is regenerated at every process start, so it is not stable across
            // runs.
            ExecutableTargetAction toolAction = new ExecutableTargetAction();
            SetActionName(toolAction, LookupString(552));
            // Calls Guid.NewGuid directly, which gives the same kind of value as CreateUniqueId
            // used by the other actions.
            SetActionUniqueId(toolAction, Guid.NewGuid().ToString());
            // Name, display name and description all come from the same lookup key, so this action
            // shows one text for all three.
            SetActionDisplayName(toolAction, LookupString(552));
            SetActionDescription(toolAction, LookupString(552));
            SetActionAccessMode(toolAction, TargetAccessMode.ReadWrite);
            SetMultiTargetMode(toolAction, MultiTargetMode.Multiple);
            // Existence is checked only here, at type initialization; a file installed or removed
            // later does not change the flag until the process restarts.
            SetActionEnabled(toolAction, File.Exists(toolPath));
            SetExecutablePathFormat(toolAction, toolPath);
            SetActionIcon(toolAction, LoadResourceImage(LookupString(578)));
            ToolAction = toolAction;

            ExecutableTargetAction shellAction = new ExecutableTargetAction();
            SetActionName(shellAction, LookupString(612));
            SetActionUniqueId(shellAction, CreateUniqueId().ToString());
            SetActionDisplayName(shellAction, GetShellResource());
            SetActionDescription(shellAction, Cognex.Designer.VisionPro.Shell.Properties.Resources.HwWLb8jcw());
            SetActionAccessMode(shellAction, TargetAccessMode.ReadWrite);
            SetMultiTargetMode(shellAction, MultiTargetMode.Multiple);
            SetActionEnabled(shellAction, File.Exists(shellToolPath));
            SetExecutablePathFormat(shellAction, shellToolPath);
            SetActionIcon(shellAction, LoadResourceImage(LookupString(656)));
            ShellAction = shellAction;

            ExecutableTargetAction gigEAction = new ExecutableTargetAction();
            SetActionName(gigEAction, LookupString(684));
            SetActionUniqueId(gigEAction, CreateUniqueId().ToString());
            SetActionDisplayName(gigEAction, GetGigEConfigResource());
            SetActionDescription(gigEAction, GetDescriptionResource());
            SetActionAccessMode(gigEAction, TargetAccessMode.ReadWrite);
            SetMultiTargetMode(gigEAction, MultiTargetMode.Multiple);
            SetActionEnabled(gigEAction, FileExists(gigEConfigPath));
            SetExecutablePathFormat(gigEAction, gigEConfigPath);
            SetActionIcon(gigEAction, LoadResourceImage(LookupString(708)));
            GigEConfigAction = gigEAction;

            // The start action is a document action rather than an executable one, so it goes
            // through the separate document setters, and its UniqueId and IsDefault are assigned
            // directly.
            XProcDocumentAction startAction = new XProcDocumentAction();
            SetDocumentName(startAction, LookupString(728));
            startAction.UniqueId = CreateUniqueId().ToString();
            SetDocumentDisplayName(startAction, Cognex.Designer.VisionPro.Shell.Properties.Resources.Start);
            SetDocumentDescription(startAction, GetDocumentDescription());
            SetDocumentEntryPoint(startAction, GetAssemblyLocation(typeof(VProDevEnvControl).Assembly));
            startAction.IsDefault = true;
            // Enabled unconditionally, with no file check, unlike the executable actions.
            SetDocumentEnabled(startAction, true);
            SetDocumentIcon(startAction, LoadResourceImage(LookupString(742)));
            StartAction = startAction;

            ExecutableTargetAction configuratorAction = new ExecutableTargetAction();
            SetActionName(configuratorAction, LookupString(764));
            SetActionUniqueId(configuratorAction, CreateUniqueId().ToString());
            SetActionDisplayName(configuratorAction, GetProjectPluginConfiguratorName());
            SetActionDescription(configuratorAction, Cognex.Designer.VisionPro.Shell.Properties.Resources.MpOAP9qdR());
            SetActionAccessMode(configuratorAction, TargetAccessMode.ReadWrite);
            SetMultiTargetMode(configuratorAction, MultiTargetMode.Multiple);
            SetActionEnabled(configuratorAction, FileExists(configuratorPath));
            SetExecutablePathFormat(configuratorAction, configuratorPath);
            SetActionIcon(configuratorAction, LoadResourceImage(LookupString(818)));
            ConfiguratorAction = configuratorAction;
        }

        internal static void EnsureControllerBootstrapped()
        {
            Bootstrapper.okPmSSWa80XolaetFi.RfkKh9Tze8mFo();
        }

        /// <summary>
        /// Casts to SingleTargetController and returns its Info; any other object type throws
        /// InvalidCastException.
        /// </summary>
        internal static object GetControllerInfo(object o)
        {
            return ((SingleTargetController)o).Info;
        }

        /// <summary>
        /// Sets DisplayType on a ManagedTarget; the second argument must be a string or null.
        /// </summary>
        internal static void SetDisplayType(object o, object s)
        {
            ((ManagedTarget)o).DisplayType = (string)s;
        }

        /// <summary>
        /// Maps a numeric key to a string through ResourceStrings; each call site above passes its
        /// own key.
        /// </summary>
        internal static object LookupString(int o)
        {
            return ResourceStrings.tnxF4MOcrxWMXs7QVq.LT1xESB2D(o);
        }

        internal static object LoadResource(object o)
        {
            return ResourceLoader.yURQc87kI8WFcDVEVc.XnVsjABpI((string)o);
        }

        internal static object GetEnvironmentValue(object o)
        {
            return Environment.GetEnvironmentVariable((string)o);
        }

        /// <summary>
        /// Both arguments must be strings; Path.Combine throws ArgumentNullException on null, which
        /// is why the install root is defaulted to an empty string before it reaches here.
        /// </summary>
        internal static object CombinePaths(object o, object s)
        {
            return Path.Combine((string)o, (string)s);
        }

        internal static Type TypeFromHandle(RuntimeTypeHandle o)
        {
            return Type.GetTypeFromHandle(o);
        }

        /// <summary>
        /// Used with a FileInfo built from an assembly location to get the folder that holds that
        /// assembly.
        /// </summary>
        internal static object GetDirectoryName(object o)
        {
            return ((FileInfo)o).DirectoryName;
        }

        /// <summary>
        /// These setters cast the target to ExecutableTargetAction, so passing a document action
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetActionName(object o, object s)
        {
            ((ExecutableTargetAction)o).Name = (string)s;
        }

        internal static void SetActionUniqueId(object o, object s)
        {
            ((ExecutableTargetAction)o).UniqueId = (string)s;
        }

        internal static void SetActionDisplayName(object o, object s)
        {
            ((ExecutableTargetAction)o).DisplayName = (string)s;
        }

        internal static void SetActionDescription(object o, object s)
        {
            ((ExecutableTargetAction)o).Description = (string)s;
        }

        internal static void SetActionAccessMode(object o, TargetAccessMode s)
        {
            ((ExecutableTargetAction)o).AccessMode = s;
        }

        internal static void SetMultiTargetMode(object o, MultiTargetMode s)
        {
            ((ExecutableTargetAction)o).MultiTargetMode = s;
        }

        internal static void SetActionEnabled(object o, bool s)
        {
            ((ExecutableTargetAction)o).IsEnabled = s;
        }

        internal static void SetExecutablePathFormat(object o, object s)
        {
            ((ExecutableTargetAction)o).ExecutablePathFormat = (string)s;
        }

        /// <summary>
        /// Casts the icon to BitmapSource, so the image loader's result must be one or null.
        /// </summary>
        internal static void SetActionIcon(object o, object s)
        {
            ((ExecutableTargetAction)o).Icon = (BitmapSource)s;
        }

        /// <summary>
        /// Returns a new random GUID on every call, used as an action's UniqueId.
        /// </summary>
        internal static Guid CreateUniqueId()
        {
            return Guid.NewGuid();
        }

        internal static object GetShellResource()
        {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.WMcIpWaLL();
        }

        /// <summary>
        /// Loads an image by name through ResourceLoader; the result goes straight to the icon
        /// setters.
        /// </summary>
        internal static object LoadResourceImage(object o)
        {
            return ResourceLoader.yURQc87kI8WFcDVEVc.VwTCmDWYx((string)o);
        }

        internal static object GetGigEConfigResource()
        {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.GigEConfig;
        }

        internal static object GetDescriptionResource()
        {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.DoJUEQIHw();
        }

        /// <summary>
        /// Same check as File.Exists: it returns false for null, empty or unreachable paths rather
        /// than throwing.
        /// </summary>
        internal static bool FileExists(object o)
        {
            return File.Exists((string)o);
        }

        /// <summary>
        /// The document setters mirror the executable ones but cast to XProcDocumentAction.
        /// </summary>
        internal static void SetDocumentName(object o, object s)
        {
            ((XProcDocumentAction)o).Name = (string)s;
        }

        internal static void SetDocumentDisplayName(object o, object s)
        {
            ((XProcDocumentAction)o).DisplayName = (string)s;
        }

        internal static object GetDocumentDescription()
        {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.Ayg5C3Ypt();
        }

        internal static void SetDocumentDescription(object o, object s)
        {
            ((XProcDocumentAction)o).Description = (string)s;
        }

        internal static object GetAssemblyLocation(object o)
        {
            // For an assembly loaded from a byte array, Location is an empty string, and that
            // string becomes the entry point as is.
            return ((Assembly)o).Location;
        }

        internal static void SetDocumentEntryPoint(object o, object s)
        {
            ((XProcDocumentAction)o).EntryPoint = (string)s;
        }

        internal static void SetDocumentEnabled(object o, bool s)
        {
            ((XProcDocumentAction)o).IsEnabled = s;
        }

        internal static void SetDocumentIcon(object o, object s)
        {
            ((XProcDocumentAction)o).Icon = (BitmapSource)s;
        }

        internal static object GetProjectPluginConfiguratorName()
        {
            // Supplies the display label for the configurator action.
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.ProjectPluginConfigurator;
        }
    }
}
