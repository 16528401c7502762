/*
 * Builds, once per process, the set of actions offered for a shell target: four external programs
 * and one in-process start document. The static constructor reads an install root from an
 * environment variable and joins it with entries from a numbered string table to get program
 * paths. It then creates each action, giving it a fresh identifier and icon, and enables the
 * action only if its program file exists at that moment. The remaining static methods are thin
 * wrappers that cast object arguments to concrete types before reading or setting one property or
 * calling one framework method.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;
using Cognex.Designer.Plugin;
using Cognex.Designer.VisionPro.Shell.Editor;
using Cognex.Designer.VisionPro.Shell.Properties;
using Cognex.Designer.VisionPro.Shell.Runtime;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Actions;
using Cognex.Explorer.Common.Targets;
using Cognex.Explorer.Integration;

namespace Cognex.Designer.VisionPro.Shell.Controllers
{
	using Resources = Cognex.Designer.VisionPro.Shell.Properties.Resources; // a namespace Resources of Cognex.Designer would hide it
	internal partial class ShellTargetController : SingleTargetController
	{
		/// <summary>
		/// Runs once, before the first use of the class; an exception thrown here surfaces as a
		/// TypeInitializationException, and the type stays unusable for the rest of the process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static ShellTargetController()
		{
			// Called first so that initialization finishes before any string table lookup or path
			// building below.
			InitializeRuntime();

			// If the variable is unset, the null result becomes an empty string, and combining ""
			// with a relative name yields just that name, so the later File.Exists checks resolve
			// against the current directory.
			string installRoot = (string)GetEnvironmentVariable(GetString(234)) ?? string.Empty;
			// Path.Combine returns the second argument unchanged when it is rooted, so a rooted
			// table entry would ignore the install root here and in the next two lines.
			toolPath = Path.Combine(installRoot, (string)GetString(256));
			configurationToolPath = (string)CombinePath(installRoot, GetString(308));
			gigEConfigPath = (string)CombinePath(installRoot, GetString(412));
			// This program is found next to the assembly that defines PluginConfig rather than
			// under the install root; an empty assembly location would make the FileInfo
			// constructor throw inside this static constructor.
			pluginConfiguratorPath = (string)CombinePath(GetDirectoryName(new FileInfo((string)GetAssemblyLocation(typeof(PluginConfig).Assembly))), GetString(458));

			// The four executable actions follow the same pattern: name, new GUID, texts, any
			// access mode, a new multi-target per target, enabled state and icon.
			ExecutableTargetAction toolAction = new ExecutableTargetAction();
			// One table entry serves as name, display name and description for this action.
			toolAction.Name = (string)GetString(558);
			// A new GUID on each run means action identifiers differ between processes and cannot
			// be stored as stable keys.
			toolAction.UniqueId = NewGuid().ToString();
			toolAction.DisplayName = (string)GetString(558);
			toolAction.Description = (string)GetString(558);
			toolAction.AccessMode = TargetAccessMode.Any;
			toolAction.MultiTargetMode = MultiTargetMode.NewMultiTargetPerTarget;
			// Existence is checked only once, at type initialization, so a program installed later
			// stays disabled until the process restarts.
			toolAction.IsEnabled = File.Exists(toolPath);
			// The stored path has already been combined and checked for existence.
			toolAction.ExecutablePathFormat = toolPath;
			toolAction.Icon = (BitmapSource)LoadIcon(GetString(584));
			ToolAction = toolAction;

			ExecutableTargetAction configurationAction = new ExecutableTargetAction();
			configurationAction.Name = (string)GetString(618);
			configurationAction.UniqueId = NewGuid().ToString();
			// Display texts for this action come from the resource class, not from the string
			// table used for its name.
			configurationAction.DisplayName = (string)GetToolDisplayName();
			configurationAction.Description = (string)GetToolDescription();
			configurationAction.AccessMode = TargetAccessMode.Any;
			configurationAction.MultiTargetMode = MultiTargetMode.NewMultiTargetPerTarget;
			configurationAction.IsEnabled = FileExists(configurationToolPath);
			configurationAction.ExecutablePathFormat = configurationToolPath;
			configurationAction.Icon = (BitmapSource)LoadIcon(GetString(662));
			ConfigurationAction = configurationAction;

			ExecutableTargetAction gigEAction = new ExecutableTargetAction();
			gigEAction.Name = (string)GetString(690);
			gigEAction.UniqueId = NewGuid().ToString();
			// GigE display text is a resource property, while its description comes from a
			// resource method.
			gigEAction.DisplayName = Resources.GigEConfig;
			gigEAction.Description = Resources.BIfw3FSvf();
			gigEAction.AccessMode = TargetAccessMode.Any;
			gigEAction.MultiTargetMode = MultiTargetMode.NewMultiTargetPerTarget;
			gigEAction.IsEnabled = FileExists(gigEConfigPath);
			gigEAction.ExecutablePathFormat = gigEConfigPath;
			gigEAction.Icon = (BitmapSource)LoadIcon(GetString(714));
			GigEConfigAction = gigEAction;

			// This is the only action built as an in-process document action, and the only one
			// marked as default.
			XProcDocumentAction startAction = new XProcDocumentAction { Name = (string)GetString(734) };
			startAction.UniqueId = Guid.NewGuid().ToString();
			startAction.DisplayName = (string)GetStartDisplayName();
			startAction.Description = (string)GetStartDescription();
			// The entry point is the file location of the assembly that defines VProDevEnvControl.
			startAction.EntryPoint = (string)GetAssemblyLocation(typeof(VProDevEnvControl).Assembly);
			startAction.IsDefault = true;
			// Enabled without a file check, unlike the four executable actions.
			startAction.IsEnabled = true;
			startAction.Icon = (BitmapSource)LoadIcon(GetString(748));
			StartAction = startAction;

			ExecutableTargetAction pluginConfiguratorAction = new ExecutableTargetAction();
			pluginConfiguratorAction.Name = (string)GetString(770);
			pluginConfiguratorAction.UniqueId = NewGuid().ToString();
			pluginConfiguratorAction.DisplayName = (string)GetPluginConfiguratorDisplayName();
			pluginConfiguratorAction.Description = (string)GetPluginConfiguratorDescription();
			pluginConfiguratorAction.AccessMode = TargetAccessMode.Any;
			pluginConfiguratorAction.MultiTargetMode = MultiTargetMode.NewMultiTargetPerTarget;
			pluginConfiguratorAction.IsEnabled = FileExists(pluginConfiguratorPath);
			pluginConfiguratorAction.ExecutablePathFormat = pluginConfiguratorPath;
			pluginConfiguratorAction.Icon = (BitmapSource)LoadIcon(GetString(824));
			PluginConfiguratorAction = pluginConfiguratorAction;
		}

		/// <summary>
		/// A wrong argument type throws InvalidCastException; null passes the cast and then fails
		/// when Info is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetInfo(object controller)
		{
			return ((SingleTargetController)controller).Info;
		}

		/// <summary>
		/// Returns the string table entry for the given id as object; every caller here casts it to
		/// string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetString(int id)
		{
			return gMaV6fkXGpf8DnguJ9.kaArHWm3XeTSOjaGXm.VUpCQ38dV(id);
		}

		/// <summary>
		/// This wrapper and the setter wrappers below cast without checks, so an argument of the
		/// wrong type throws InvalidCastException at the assignment.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTargetDisplayType(object target, object value)
		{
			((ManagedTarget)target).DisplayType = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTargetIcon(object target, object value)
		{
			((ManagedTarget)target).Icon = (XImage)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTargetActions(object target, object value)
		{
			((ManagedTarget)target).Actions = (ITargetAction[])value;
		}

		/// <summary>
		/// Constant results; NoInlining, present on every method here, keeps each one as a separate
		/// call at run time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}

		/// <summary>
		/// Delegates to ModuleInitializer.Initialize; the static constructor depends on this
		/// running before its first string lookup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			ModuleInitializer.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnvironmentVariable(object name)
		{
			return System.Environment.GetEnvironmentVariable((string)name);
		}

		/// <summary>
		/// Path.Combine throws ArgumentNullException on a null part; casting a non-string argument
		/// throws InvalidCastException before that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombinePath(object first, object second)
		{
			return Path.Combine((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle typeHandle)
		{
			return Type.GetTypeFromHandle(typeHandle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyLocation(object assembly)
		{
			return ((Assembly)assembly).Location;
		}

		/// <summary>
		/// DirectoryName is null for a file at a root with no parent directory, and the null then
		/// reaches CombinePath.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDirectoryName(object fileInfo)
		{
			return ((FileInfo)fileInfo).DirectoryName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActionName(object action, object value)
		{
			((ExecutableTargetAction)action).Name = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Guid NewGuid()
		{
			return Guid.NewGuid();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActionDescription(object action, object value)
		{
			((ExecutableTargetAction)action).Description = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActionAccessMode(object action, TargetAccessMode value)
		{
			((ExecutableTargetAction)action).AccessMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActionMultiTargetMode(object action, MultiTargetMode value)
		{
			((ExecutableTargetAction)action).MultiTargetMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActionEnabled(object action, bool value)
		{
			((ExecutableTargetAction)action).IsEnabled = value;
		}

		/// <summary>
		/// Takes the icon name as a string; callers cast the result to BitmapSource, so any other
		/// result type would fail there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadIcon(object path)
		{
			return NOu8gY4pgR2M51mmeL.wDWZdj6pxYgOpJpnTJ.HdrnxCdr1((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActionIcon(object action, object value)
		{
			((ExecutableTargetAction)action).Icon = (BitmapSource)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActionUniqueId(object action, object value)
		{
			((ExecutableTargetAction)action).UniqueId = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolDisplayName()
		{
			return Resources.yckkDH4J6();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActionDisplayName(object action, object value)
		{
			((ExecutableTargetAction)action).DisplayName = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolDescription()
		{
			return Resources.KPA8ySdRA();
		}

		/// <summary>
		/// File.Exists returns false instead of throwing for null, empty or malformed paths, so a
		/// missing or bad path just leaves the action disabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActionExecutablePath(object action, object value)
		{
			((ExecutableTargetAction)action).ExecutablePathFormat = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDocumentUniqueId(object action, object value)
		{
			((XProcDocumentAction)action).UniqueId = (string)value;
		}

		/// <summary>
		/// Unlike GetToolDisplayName, this reads a named resource property rather than calling a
		/// resource method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStartDisplayName()
		{
			return Resources.Start;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDocumentDisplayName(object action, object value)
		{
			((XProcDocumentAction)action).DisplayName = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStartDescription()
		{
			return Resources.cZGU4KFvF();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDocumentDescription(object action, object value)
		{
			((XProcDocumentAction)action).Description = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDocumentEntryPoint(object action, object value)
		{
			((XProcDocumentAction)action).EntryPoint = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDocumentEnabled(object action, bool value)
		{
			((XProcDocumentAction)action).IsEnabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDocumentIcon(object action, object value)
		{
			((XProcDocumentAction)action).Icon = (BitmapSource)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPluginConfiguratorDisplayName()
		{
			return Resources.ProjectPluginConfigurator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPluginConfiguratorDescription()
		{
			return Resources.C2kVQic3W();
		}
	}
}
