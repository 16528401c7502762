/*
 * Builds, once per process, the five launch actions that this single-target controller offers, and
 * stores each in a static field. Four of them run an external executable and one is an in-process
 * document action. Three executable paths join an environment-variable value with a relative part
 * from the localized string table. The fourth path is the folder of the assembly that defines
 * PluginConfig. Every executable action is enabled only if its file exists when the type
 * initializes, and the small static helpers below wrap each cast, property set and library call
 * that the static constructor makes in sequence.
 */
namespace ExplorerPlugin {
    internal partial class ActionSetupController : Cognex.Explorer.Integration.SingleTargetController {

        /// <summary>
        /// Assigned, along with the multi-target mode below, to each of the four executable
        /// actions, so changing either constant changes all four at once; the document action gets
        /// neither.
        /// </summary>
        private const Cognex.Explorer.Common.TargetAccessMode ActionAccessMode = (Cognex.Explorer.Common.TargetAccessMode)2;

        private const Cognex.Explorer.Common.MultiTargetMode ActionMultiTargetMode = (Cognex.Explorer.Common.MultiTargetMode)2;

        /// <summary>
        /// Runs once, before first use of the type. Each path field is assigned before the action
        /// that reads it for both IsEnabled and ExecutablePathFormat, so those assignments must
        /// stay ahead of the action blocks. Any exception thrown here surfaces as a
        /// TypeInitializationException, and the type stays unusable for the rest of the process.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ActionSetupController() {
            InitializeHost();

            // A missing variable becomes an empty string through ??, and Path.Combine with an
            // empty first part returns the second part unchanged, so the path turns relative and
            // File.Exists resolves it against the current directory.
            object z = ReadEnvironmentVariable(GetString(228)) ?? "";
            toolPath = (string) CombinePaths(z, GetString(250));

            // Same lookup and same string index as the two neighbouring path steps, only called on
            // Environment and the string table directly instead of through the helpers.
            string w = System.Environment.GetEnvironmentVariable(StringTables.LocalizedStrings.tlYEtM0Fs(228)) ?? "";
            EWJPxmNgK = (string) CombinePaths(w, GetString(302));

            object x = ReadEnvironmentVariable(GetString(228)) ?? "";
            gigEConfigPath = (string) CombinePaths(x, GetString(406));
            // Unlike the other three paths, this one does not depend on an environment variable:
            // it is the full directory of the file that holds the PluginConfig assembly, joined
            // with a name from the string table.
            pluginConfiguratorPath = System.IO.Path.Combine(
                (string) GetDirectoryName(
                    new System.IO.FileInfo((string)
                        GetAssemblyLocation(GetTypeFromHandle(typeof(Cognex.Designer.Plugin.PluginConfig).TypeHandle).Assembly))),
                (string) GetString(452));

            // Every action gets a new GUID string as its UniqueId, so the ids differ on each
            // process start.
            Cognex.Explorer.Common.Actions.ExecutableTargetAction ab =
                new Cognex.Explorer.Common.Actions.ExecutableTargetAction();
            // Name, display name and description all read string index 552, through the direct
            // call and the helper alike.
            SetActionName(ab, StringTables.LocalizedStrings.tlYEtM0Fs(552));
            SetUniqueId(ab, CreateGuid().ToString());
            SetDisplayName(ab, GetString(552));
            SetDescription(ab, StringTables.LocalizedStrings.tlYEtM0Fs(552));
            SetAccessMode(ab, ActionAccessMode);
            SetMultiTargetMode(ab, ActionMultiTargetMode);
            // File existence is checked only once, here, so the enabled state reflects the file
            // system at type initialization.
            SetEnabled(ab, System.IO.File.Exists(toolPath));
            SetExecutablePathFormat(ab, toolPath);
            SetActionIcon(ab, LoadIcon(GetString(578)));
            ToolAction = ab;

            Cognex.Explorer.Common.Actions.ExecutableTargetAction aa =
                new Cognex.Explorer.Common.Actions.ExecutableTargetAction();
            SetActionName(aa, GetString(612));
            SetUniqueId(aa, CreateGuid().ToString());
            // Display name and description come from resource accessors typed as object; the
            // setters cast them to string, so the accessors must return a string or null or an
            // InvalidCastException is thrown.
            SetDisplayName(aa, GetExecutableIcon());
            SetDescription(aa, GetPluginIcon());
            aa.AccessMode = ActionAccessMode;
            SetMultiTargetMode(aa, ActionMultiTargetMode);
            SetEnabled(aa, FileExists(EWJPxmNgK));
            SetExecutablePathFormat(aa, EWJPxmNgK);
            SetActionIcon(aa, LoadIcon(GetString(656)));
            oVphaZhuL = aa;

            Cognex.Explorer.Common.Actions.ExecutableTargetAction t =
                new Cognex.Explorer.Common.Actions.ExecutableTargetAction() {Name = (string) GetString(684)};
            SetUniqueId(t, CreateGuid().ToString());
            t.DisplayName = (string) GetGigEConfigLabel();
            SetDescription(t, Cognex.Designer.VisionPro.Shell.Properties.Resources.m6J0jNg4q());
            t.AccessMode = ActionAccessMode;
            SetMultiTargetMode(t, ActionMultiTargetMode);
            SetEnabled(t, FileExists(gigEConfigPath));
            SetExecutablePathFormat(t, gigEConfigPath);
            // Calls ImageLoader directly, which is what LoadIcon does for the other actions.
            SetActionIcon(t, ResourceProvider.ImageLoader.UDmWmkaHS((string) GetString(708)));
            GigEConfigAction = t;

            // Unlike the executable actions, this one gets no access or multi-target mode, is
            // enabled without any file check, and is marked as default.
            Cognex.Explorer.Common.Actions.XProcDocumentAction u = new Cognex.Explorer.Common.Actions.XProcDocumentAction();
            SetXProcName(u, GetString(728));
            SetXProcUniqueId(u, System.Guid.NewGuid().ToString());
            SetXProcDisplayName(u, GetStartIcon());
            SetXProcDescription(u, GetXProcDescription());
            // The entry point is the full file path of the assembly that defines
            // VProDevEnvControl, found through its type handle.
            SetEntryPoint(u,
                GetAssemblyLocation(GetTypeFromHandle(typeof(Cognex.Designer.VisionPro.Shell.Editor.VProDevEnvControl).TypeHandle).Assembly));
            SetIsDefault(u, true);
            SetXProcEnabled(u, true);
            SetXProcIcon(u, LoadIcon(GetString(742)));
            StartAction = u;

            Cognex.Explorer.Common.Actions.ExecutableTargetAction y =
                new Cognex.Explorer.Common.Actions.ExecutableTargetAction();
            SetActionName(y, GetString(764));
            SetUniqueId(y, CreateGuid().ToString());
            SetDisplayName(y, GetPluginConfiguratorLabel());
            SetDescription(y, GetActionDescription());
            SetAccessMode(y, ActionAccessMode);
            SetMultiTargetMode(y, ActionMultiTargetMode);
            // Direct property assignments, equivalent to SetEnabled and SetExecutablePathFormat.
            y.IsEnabled = FileExists(pluginConfiguratorPath);
            y.ExecutablePathFormat = pluginConfiguratorPath;
            SetActionIcon(y, LoadIcon(GetString(818)));
            PluginConfiguratorAction = y;
        }

        /// <summary>
        /// Throws InvalidCastException if the argument is not a SingleTargetController.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControllerInfo(object o) {
            return ((Cognex.Explorer.Integration.SingleTargetController)o).Info;
        }

        /// <summary>
        /// Returns object, so every caller casts the result; used for each string-table index read
        /// by the static constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetString(int o) {
            return StringTables.LocalizedStrings.tlYEtM0Fs(o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeHost() {
            RuntimeSupport.TraceSupport.YWMlZnPz0KY4t();
        }

        /// <summary>
        /// Returns null when the variable is not defined; the constructor turns that into an empty
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadEnvironmentVariable(object o) {
            return System.Environment.GetEnvironmentVariable((string)o);
        }

        /// <summary>
        /// If the second part is a rooted path, Path.Combine returns it alone and drops the first;
        /// a null argument throws ArgumentNullException, which is why callers apply ?? to the
        /// environment value first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombinePaths(object o, object s) {
            return System.IO.Path.Combine((string)o, (string)s);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle o) {
            return System.Type.GetTypeFromHandle(o);
        }

        /// <summary>
        /// Location is the full path of the file the assembly was loaded from.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAssemblyLocation(object o) {
            return ((System.Reflection.Assembly)o).Location;
        }

        /// <summary>
        /// DirectoryName is the full path of the file's containing directory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDirectoryName(object o) {
            return ((System.IO.FileInfo)o).DirectoryName;
        }

        /// <summary>
        /// Each setter of this kind casts its target to ExecutableTargetAction: a target of another
        /// type throws InvalidCastException and a null target throws NullReferenceException, while
        /// a null value passes through the string cast as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetActionName(object o, object s) {
            ((Cognex.Explorer.Common.Actions.ExecutableTargetAction)o).Name = (string)s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Guid CreateGuid() {
            return System.Guid.NewGuid();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUniqueId(object o, object s) {
            ((Cognex.Explorer.Common.Actions.ExecutableTargetAction)o).UniqueId = (string)s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDisplayName(object o, object s) {
            ((Cognex.Explorer.Common.Actions.ExecutableTargetAction)o).DisplayName = (string)s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDescription(object o, object s) {
            ((Cognex.Explorer.Common.Actions.ExecutableTargetAction)o).Description = (string)s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAccessMode(object o, Cognex.Explorer.Common.TargetAccessMode s) {
            ((Cognex.Explorer.Common.Actions.ExecutableTargetAction)o).AccessMode = s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMultiTargetMode(object o, Cognex.Explorer.Common.MultiTargetMode s) {
            ((Cognex.Explorer.Common.Actions.ExecutableTargetAction)o).MultiTargetMode = s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEnabled(object o, bool s) {
            ((Cognex.Explorer.Common.Actions.ExecutableTargetAction)o).IsEnabled = s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetExecutablePathFormat(object o, object s) {
            ((Cognex.Explorer.Common.Actions.ExecutableTargetAction)o).ExecutablePathFormat = (string)s;
        }

        /// <summary>
        /// Returns object; SetActionIcon and SetXProcIcon later cast the result to BitmapSource.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadIcon(object o) {
            return ResourceProvider.ImageLoader.UDmWmkaHS((string)o);
        }

        /// <summary>
        /// The icon must be a BitmapSource or null, otherwise the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetActionIcon(object o, object s) {
            ((Cognex.Explorer.Common.Actions.ExecutableTargetAction)o).Icon = (System.Windows.Media.Imaging.BitmapSource)s;
        }

        /// <summary>
        /// Despite the name, the constructor uses this result as a display name, cast to string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExecutableIcon() {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.w8GM4h9oJ();
        }

        /// <summary>
        /// Used by the constructor as a description, cast to string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPluginIcon() {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.ObN8bVTfx();
        }

        /// <summary>
        /// File.Exists returns false instead of throwing for null, empty or invalid paths and when
        /// access is denied, so an action with a bad path is simply disabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool FileExists(object o) {
            return System.IO.File.Exists((string)o);
        }

        /// <summary>
        /// Supplies the display name of the action enabled by gigEConfigPath.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGigEConfigLabel() {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.GigEConfig;
        }

        /// <summary>
        /// These setters mirror the executable-action ones but cast to XProcDocumentAction, so
        /// passing an ExecutableTargetAction here throws InvalidCastException unless the types are
        /// related.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetXProcName(object o, object s) {
            ((Cognex.Explorer.Common.Actions.XProcDocumentAction)o).Name = (string)s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetXProcUniqueId(object o, object s) {
            ((Cognex.Explorer.Common.Actions.XProcDocumentAction)o).UniqueId = (string)s;
        }

        /// <summary>
        /// Used as the document action's display name, cast to string by SetXProcDisplayName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStartIcon() {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.Start;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetXProcDisplayName(object o, object s) {
            ((Cognex.Explorer.Common.Actions.XProcDocumentAction)o).DisplayName = (string)s;
        }

        /// <summary>
        /// Supplies the document action's description.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetXProcDescription() {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.XNiSoYJ6q();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetXProcDescription(object o, object s) {
            ((Cognex.Explorer.Common.Actions.XProcDocumentAction)o).Description = (string)s;
        }

        /// <summary>
        /// Receives the assembly file path computed in the static constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEntryPoint(object o, object s) {
            ((Cognex.Explorer.Common.Actions.XProcDocumentAction)o).EntryPoint = (string)s;
        }

        /// <summary>
        /// The constructor passes true for the document action only; no executable action sets this
        /// flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetIsDefault(object o, bool s) {
            ((Cognex.Explorer.Common.Actions.XProcDocumentAction)o).IsDefault = s;
        }

        /// <summary>
        /// Called with true and no file check, unlike SetEnabled for the executable actions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetXProcEnabled(object o, bool s) {
            ((Cognex.Explorer.Common.Actions.XProcDocumentAction)o).IsEnabled = s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetXProcIcon(object o, object s) {
            ((Cognex.Explorer.Common.Actions.XProcDocumentAction)o).Icon = (System.Windows.Media.Imaging.BitmapSource)s;
        }

        /// <summary>
        /// Supplies the display name of the action built on pluginConfiguratorPath.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPluginConfiguratorLabel() {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.ProjectPluginConfigurator;
        }

        /// <summary>
        /// Supplies the description of that same action.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetActionDescription() {
            return Cognex.Designer.VisionPro.Shell.Properties.Resources.G9y9imeqd();
        }
    }
}
