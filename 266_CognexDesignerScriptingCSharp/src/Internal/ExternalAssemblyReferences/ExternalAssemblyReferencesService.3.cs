/*
 * Keeps the project's saved list of external assembly references and loads them for C# scripting
 * when the service starts. Loading first drops entries whose file name the type provider reports
 * as internal. It then asks the type provider to load each remaining path and loads the result
 * into the current AppDomain. Paths that fail are gathered into one Yes/No/Cancel box: Cancel
 * aborts startup, No logs each path as a startup error, and Yes opens one file dialog per missing
 * path. Settings must be assigned before OnStart, because loading reads it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Scripting.CSharp.Properties;
using Cognex.Diagnostics.Logging;
using Microsoft.Win32;

namespace Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences
{
	[TypeName("CSharpExternalAssemblyReferencesService")]
	[Layer(ApplicationLayer.CSharpScriptEditing, -1e6)]
	public partial class ExternalAssemblyReferencesService : ProjectComponentContainerService, IProjectSettingHost
	{
		[Saved]
		public ExternalAssemblyReferenceSettings Settings
		{
			get => settings;
			// The same object is handed to the path converter and to the type provider as its
			// external reference provider. A null value throws at SetPathConverter before the type
			// provider is updated.
			set
			{
				settings = value;
				settings.SetPathConverter(environmentPathConverter);
				cSharpTypeProvider.ExternalReferenceProvider = value;
			}
		}

		public IProjectSetting GetSetting() => Settings;

		protected override string GetServiceName() => "CSharpExternalAssemblyReferences";

		protected override void OnStart()
		{
			base.OnStart();
			// The base start runs before any reference is loaded.
			LoadExternalAssemblyReferences();
		}

		private void LoadExternalAssemblyReferences()
		{
			// A snapshot is taken so that removing entries inside the loop does not alter the
			// sequence being enumerated.
			foreach (var assemblyReference in Settings.ExternalReferences.ToList())
			{
				if (cSharpTypeProvider.IsInternalAssembly(Path.GetFileName(assemblyReference)))
				{
					Settings.Remove(assemblyReference);
				}
			}

			var missingReferences = new List<string>();
			// A second snapshot is taken, so this pass only sees references that survived the
			// internal-assembly filter.
			foreach (var assemblyReference in Settings.ExternalReferences.ToList())
			{
				var assemblyDefinition = cSharpTypeProvider.LoadAssembly(assemblyReference, "CSharpScripting", true);
				if (assemblyDefinition != null)
				{
					// The assembly name is read from the path the type provider resolved, not from
					// the stored reference.
					AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(assemblyDefinition.AssemblyPath));
				}
				else
				{
					logger.Debug("Cannot load assembly " + assemblyReference);
					missingReferences.Add(assemblyReference);
				}
			}

			if (missingReferences.Count > 0)
			{
				var message = new StringBuilder();
				message.AppendFormat(Resources.TheFollowing0AssembliesWereNotFoundInTheProper, missingReferences.Count);
				message.AppendLine();
				message.AppendLine();
				// At most ten paths are listed. With 13 missing, the box shows ten paths and then
				// "...", while the header count still says 13.
				foreach (var assemblyReference in missingReferences.Take(10))
				{
					message.AppendLine(assemblyReference);
				}
				if (missingReferences.Count > 10)
				{
					message.AppendLine("...");
				}
				message.AppendLine();
				message.AppendLine(Resources.CognexStronglySuggestsBrowsingTheFileSystemAnd);
				message.AppendLine();
				message.AppendLine(Resources.DoYouWantToBrowseForTheMissingAssemblies);
				message.AppendLine(Resources.WarningBySelectingNoAndContinuingAtStartupThe);
				// Any result other than Cancel, No or Yes falls through all three checks, and
				// startup continues silently.
				var dialogResult = ShowMessageBox(message.ToString());
				if (dialogResult == MessageBoxResult.Cancel)
				{
					logger.Info("Startup cancelled because of missing external assembly references.");
					throw new AbortStartupException(string.Format("{0} external assembly references could not be found.", missingReferences.Count), true);
				}
				if (dialogResult == MessageBoxResult.No)
				{
					logger.Info("Continuing without the missing external assembly references.");
					missingReferences.ForEach(missingReference => SystemLog.LogStartupError(string.Format(Resources.TheFollowingAssemblyCannotBeFoundAtTheGiven, missingReference), null, Resources.ReferencedAssemblies));
					return;
				}
				if (dialogResult == MessageBoxResult.Yes)
				{
					logger.Info("Browsing for the missing external assembly references.");
					foreach (var missingReference in missingReferences)
					{
						var fileName = Path.GetFileName(missingReference);
						var fileDialog = new OpenFileDialog();
						fileDialog.Multiselect = false;
						// Both the label and the pattern are the expected file name, so the dialog
						// only offers files with exactly that name.
						fileDialog.Filter = fileName + "|" + fileName;
						fileDialog.Title = Resources.SelectMissingAssembly + fileName;
						var disallowBrowsing = fileDialog.ShowDialog();
						// A null or false dialog result counts as not chosen. It is logged like a
						// plain missing reference, and the next path is offered.
						if (!(disallowBrowsing ?? false))
						{
							SystemLog.LogStartupError(string.Format(Resources.TheFollowingAssemblyCannotBeFoundAtTheGiven, missingReference), null, Resources.ReferencedAssemblies);
							continue;
						}
						// SafeFileName has no directory, and the case-insensitive match accepts,
						// for example, "Foo.DLL" for "foo.dll".
						if (!fileDialog.SafeFileName.Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
						{
							SystemLog.LogStartupError(string.Format(Resources.TheNameOfTheSelectedFile0DoesNotMatchTheName, fileDialog.FileName, fileName), null, Resources.ReferencedAssemblies);
							continue;
						}
						var assemblyDefinition = cSharpTypeProvider.LoadAssembly(fileDialog.FileName, "CSharpScripting", true);
						if (assemblyDefinition == null)
						{
							SystemLog.LogStartupError(string.Format(Resources.TheBrowsedAssemblyCouldNotBeLoaded0, fileDialog.FileName), null, Resources.ReferencedAssemblies);
							continue;
						}
						AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(assemblyDefinition.AssemblyPath));
						Settings.Remove(missingReference);
					}
				}
			}
		}

		/// <summary>
		/// The owner is the WPF root window behind the process main window handle. If there is
		/// none, a new topmost window is made to own the box.
		/// </summary>
		private static MessageBoxResult ShowMessageBox(string message)
		{
			var currentProcess = Process.GetCurrentProcess();
			var hwndSource = HwndSource.FromHwnd(currentProcess.MainWindowHandle);

			var currentSplashScreen = hwndSource?.RootVisual as Window;
			bool ownerCreated = false;
			if (currentSplashScreen == null)
			{
				currentSplashScreen = new Window();
				currentSplashScreen.Topmost = true;
				ownerCreated = true;
			}
			// When the owner belongs to another thread, the box is shown through that window's
			// dispatcher.
			if (!currentSplashScreen.CheckAccess())
			{
				return currentSplashScreen.Dispatcher.Invoke(() => MessageBox.Show(currentSplashScreen, message, Resources.MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation));
			}
			try
			{
				return MessageBox.Show(currentSplashScreen, message, Resources.MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
			}
			finally
			{
				// The window made only to own the box is closed again.
				if (ownerCreated)
				{
					currentSplashScreen.Close();
				}
			}
		}

		private static readonly ILogger logger = LogManager.GetLogger(typeof(ExternalAssemblyReferencesService));
		private ExternalAssemblyReferenceSettings settings;
		private readonly ICSharpTypeProvider cSharpTypeProvider;
		private readonly IEnvironmentPathConverter environmentPathConverter;
	}
}
