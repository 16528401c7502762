/*
 * Provides the property-sheet view model for a read tool, with all displayed names looked up by id
 * in a shared resource string table. Initialization finishes the base setup and then expands the
 * dynamic argument group recursively. Setting up the default workspace opens the named workspace's
 * "Default" stream and checks for the read tool. If no blue tool of that name exists, it adds one
 * with a single string model and saves the changes.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.Globalization;
	using global::System.IO;
	using global::System.Runtime.CompilerServices;
	using global::System.Threading.Tasks;
	using global::System.Windows;
	using Cognex.Common.License;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Attributes;
	using Cognex.Designer.Core.Interfaces;
	using Cognex.Designer.Core.Resources;
	using Cognex.Designer.IDE;
	using Cognex.Designer.IDE.SelectionDialogs;
	using Cognex.Designer.Spreadsheet.ViDi;
	using Cognex.Designer.Spreadsheet.ViDi.Editor;
	using Cognex.Designer.Spreadsheet.ViDi.Editor.Drawing;
	using Cognex.Designer.Spreadsheet.ViDi.IDE;
	using Cognex.InSight;
	using Cognex.InSight.Common;
	using Cognex.InSight.Controls.ViewModels;
	using ViDi2;
	using ViDi2.Training;

	public class ViDiReadViewModel : ViDiAppToolViewModel
	{
		public const string DefaultReadToolName = "Read";
		public const string DefaultStringModelName = "Model 1 (String)";

		public ViDiReadViewModel(ViDiPropertySheetConfiguration vidiConfiguration) : base(vidiConfiguration)
		{
			Stubs.StubHolder.Initialize();
		}

		public async override global::System.Threading.Tasks.Task InitializeAsync()
		{
			await base.InitializeAsync();
			// Expansion runs only once the awaited base initialization has completed.
			VarArgPropertySheetViewModel.DynamicArgumentsGroup.ExpandArguments(Cognex.InSight.Controls.ViewModels.ArgumentGroupViewModel.ExpansionMode.Recursive);
		}

		public override string Name
		{
			get
			{
				// The name is fetched from the string table on every get rather than cached.
				return ((string)GetResourceString2(0x748));
			}
		}

		protected async override global::System.Threading.Tasks.Task InitializeDefaultWorkspace()
		{
			await base.InitializeAsync();
			IViDiWorkspaceManagementProvider workspaceManagementProvider = await GetWorkspaceManagementProviderAsync();
			ViDi2.Training.IWorkspace trainingWorkspace = workspaceManagementProvider.Workspaces[ViDiWorkspaceName];
			ViDi2.Training.IStream stream = trainingWorkspace.Streams["Default"];
			string readStringToolName = ((string)GetResourceString2(0x849));
			ViDi2.Training.ITool existingTool = stream.Tools[readStringToolName];
			// A missing (null) tool and a tool of another kind both lead to creation; an existing
			// blue tool leaves the stream untouched and nothing is saved.
			if (!(existingTool is ViDi2.IBlueTool))
			{
				string modelName = ((string)GetResourceString2(0x987));
				ViDi2.IBlueTool tool = ((ViDi2.IBlueTool)stream.Tools.Add(readStringToolName));
				ViDi2.IModel model = (ViDi2.IModel)((ViDi2.IModelList)tool.Models).Add(modelName, ViDi2.ModelType.String);
				// The new string model is set to expect one occurrence.
				model.Occurrences = 1;
				ViDi2.Training.IBlueToolParameters parameters = ((ViDi2.Training.IBlueTool)tool).Parameters;
				// Changes are saved only on this creation path.
				SaveChanges();
			}
		}

		/// <summary>
		/// Returns object, so each caller casts the looked-up entry to string.
		/// </summary>
		internal static object GetResourceString2(int c)
		{
			return ResourceStrings.StringTable.GetString(c);
		}
	}
}
