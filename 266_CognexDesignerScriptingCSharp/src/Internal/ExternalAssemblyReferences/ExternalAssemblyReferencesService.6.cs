/*
 * Owns the project's external-reference settings, hands them to the C# type provider, and checks
 * at start that each referenced assembly can be loaded. Replacing Settings through its setter
 * gives the new object the path converter and makes it the type provider's external-reference
 * provider. OnStart runs BrowseForMissingAssemblies, which drops references the provider calls
 * internal and loads the rest into the current AppDomain. If any cannot be loaded, a Yes/No/Cancel
 * box follows: Yes browses for each file, No keeps the references and logs startup errors, and
 * Cancel aborts startup by throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal;
using Microsoft.Win32;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;

using Properties = Cognex.Designer.Scripting.CSharp.Properties;

namespace Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences
{
	[TypeName("CSharpExternalAssemblyReferencesService")]
	[Layer(ApplicationLayer.ApplicationRootLevel, -1e6)]
	public class ExternalAssemblyReferencesService : ProjectComponentContainerService, IProjectSettingHost
	{
		public const string RegisteredName = "ExternalProjectReferencesService";

		private readonly IEnvironmentPathConverter pathConverter;

		private readonly ICSharpTypeProvider typeProvider;

		private static readonly ILogger logger;

		private ExternalAssemblyReferenceSettings settings;

		/// <summary>
		/// The setter keeps the converter and the type provider in step with whatever object is
		/// assigned. A null value throws at SetPathConverter.
		/// </summary>
		[Saved]
		public ExternalAssemblyReferenceSettings Settings
		{
			get
			{
				return settings;
			}
			set
			{
				settings = value;
				settings.SetPathConverter(pathConverter);
				typeProvider.ExternalReferenceProvider = value;
			}
		}

		public ExternalAssemblyReferencesService(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration, ICSharpTypeProvider typeProvider, IEnvironmentPathConverter pathConverter) : base(projectSource, projectOverrideConfiguration)
		{
			this.typeProvider = typeProvider;
			this.pathConverter = pathConverter;
			// Going through the property registers the empty settings with the type provider.
			// pathConverter must already be assigned, because the setter passes that field on.
			this.Settings = new ExternalAssemblyReferenceSettings();
			this.Settings.SetPathConverter(pathConverter);
		}

		public IProjectSetting GetSetting()
		{
			return this.Settings;
		}

		protected override string GetServiceName()
		{
			return "ExternalProjectReferencesService";
		}

		protected override void OnStart()
		{
			base.OnStart();
			this.BrowseForMissingAssemblies();
		}

		private void BrowseForMissingAssemblies()
		{
			// Iterating a copy lets Remove change the stored list inside the loop. Only the file
			// name is checked, not the folder.
			foreach (string text in this.Settings.ExternalReferences.ToList<string>())
			{
				if (this.typeProvider.IsInternalAssembly(Path.GetFileName(text)))
				{
					this.Settings.Remove(text);
				}
			}
			// The second snapshot is taken after the removals, so internal assemblies are never
			// loaded below.
			List<string> list = this.Settings.ExternalReferences.ToList<string>();
			List<string> missingReferences = new List<string>();
			foreach (string text in list)
			{
				// A null definition counts as missing. Otherwise the assembly is loaded by the
				// name read from the definition's path.
				CustomAssemblyDefinition customAssemblyDefinition = this.typeProvider.LoadAssembly(text, "Designer Plugins Directory", true);
				if (customAssemblyDefinition != null)
				{
					AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(customAssemblyDefinition.AssemblyPath));
				}
				else
				{
					ExternalAssemblyReferencesService.logger.Debug("Missing reference found: " + text);
					missingReferences.Add(text);
				}
			}
			// With nothing missing, no box is shown.
			if (missingReferences.Count <= 0)
			{
				return;
			}
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendFormat(Properties.Resources.TheFollowing0AssembliesWereNotFoundInTheProper, missingReferences.Count);
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			// At most ten names are listed. For example, with 12 missing the header says 12, ten
			// paths follow, and then "...".
			foreach (string text2 in missingReferences.Take(10))
			{
				stringBuilder.AppendLine(text2);
			}
			if (missingReferences.Count > 10)
			{
				stringBuilder.AppendLine("...");
			}
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(Properties.Resources.CognexStronglySuggestsBrowsingTheFileSystemAnd);
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(Properties.Resources.DoYouWantToBrowseForTheMissingAssemblies);
			stringBuilder.AppendLine(Properties.Resources.WarningBySelectingNoAndContinuingAtStartupThe);
			MessageBoxResult messageBoxResult = ExternalAssemblyReferencesService.ShowMissingFilesMessageBox(stringBuilder.ToString());
			// With No, the references stay in the settings and each one is logged as a startup
			// error.
			if (messageBoxResult == MessageBoxResult.No)
			{
				ExternalAssemblyReferencesService.logger.Info("Missing references were not removed from the project.");
				missingReferences.ForEach(missingReference => SystemLog.LogStartupError(string.Format(Properties.Resources.TheFollowingAssemblyCannotBeFoundAtTheGiven, missingReference), null, Properties.Resources.ReferencedAssemblies));
				return;
			}
			if (messageBoxResult == MessageBoxResult.Cancel)
			{
				ExternalAssemblyReferencesService.logger.Info("Loading of the project has been cancelled.");
				string message = string.Format(Properties.Resources.TheFollowing0AssembliesWereNotFoundInTheProper, missingReferences.Count);
				// Cancel stops the project load with the same count message as the box header.
				throw new AbortStartupException(message, true);
			}
			if (messageBoxResult == MessageBoxResult.Yes)
			{
				ExternalAssemblyReferencesService.logger.Info("Starting to browse for missing references.");
				// Each file dialog is filtered to the exact missing file name.
				foreach (string text4 in missingReferences)
				{
					string missingFileName = Path.GetFileName(text4);
					OpenFileDialog openFileDialog = new OpenFileDialog();
					openFileDialog.Multiselect = false;
					openFileDialog.Filter = missingFileName + "|" + missingFileName;
					openFileDialog.Title = Properties.Resources.SelectMissingAssembly + missingFileName;
					OpenFileDialog openFileDialog2 = openFileDialog;
					bool? flag2 = openFileDialog2.ShowDialog();
					// A null or false result counts as not chosen. The error is logged and the
					// reference is kept.
					if (!flag2.GetValueOrDefault())
					{
						SystemLog.LogStartupError(string.Format(Properties.Resources.TheFollowingAssemblyCannotBeFoundAtTheGiven, text4), null, Properties.Resources.ReferencedAssemblies);
						continue;
					}
					// The chosen file's name must equal the missing one, ignoring case. Otherwise
					// nothing is loaded and the reference stays.
					bool flag4 = !openFileDialog2.SafeFileName.Equals(missingFileName, StringComparison.InvariantCultureIgnoreCase);
					if (flag4)
					{
						SystemLog.LogStartupError(string.Format(Properties.Resources.TheNameOfTheSelectedFile0DoesNotMatchTheName, openFileDialog2.FileName, missingFileName), null, Properties.Resources.ReferencedAssemblies);
					}
					else
					{
						CustomAssemblyDefinition customAssemblyDefinition = this.typeProvider.LoadAssembly(openFileDialog2.FileName, "Designer Plugins Directory", true);
						bool flag5 = customAssemblyDefinition == null;
						if (flag5)
						{
							SystemLog.LogStartupError(string.Format(Properties.Resources.TheBrowsedAssemblyCouldNotBeLoaded0, openFileDialog2.FileName), null, Properties.Resources.ReferencedAssemblies);
						}
						else
						{
							AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(customAssemblyDefinition.AssemblyPath));
							// The old entry is removed only after the browsed assembly has loaded.
							this.Settings.Remove(text4);
						}
					}
				}
				return;
			}
		}

		/// <summary>
		/// The owner is the process main window when one can be found. Otherwise a temporary
		/// topmost window is made so the box shows in front.
		/// </summary>
		private static MessageBoxResult ShowMissingFilesMessageBox(string message)
		{
			HwndSource hwndSource = HwndSource.FromHwnd(Process.GetCurrentProcess().MainWindowHandle);
			Window owner = (hwndSource != null ? hwndSource.RootVisual : null) as Window;
			bool ownerCreated = false;
			if (owner == null)
			{
				owner = new Window();
				owner.Topmost = true;
				ownerCreated = true;
			}
			// On the owner's thread the box is shown directly, and the temporary window is closed
			// in finally.
			if (owner.CheckAccess())
			{
				try
				{
					return MessageBox.Show(owner, message, Properties.Resources.MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
				}
				finally
				{
					// The window made only to own the box is closed again.
					if (ownerCreated)
					{
						owner.Close();
					}
				}
			}
			// From another thread the call is marshalled to the owner's dispatcher and blocks
			// until the user answers.
			return owner.Dispatcher.Invoke<MessageBoxResult>(() => MessageBox.Show(owner, message, Properties.Resources.MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation));
		}

		static ExternalAssemblyReferencesService()
		{
			ExternalAssemblyReferencesService.logger = LogManager.GetLogger(typeof(ExternalAssemblyReferencesService));
		}
	}
}
