/*
 * Provides the Designer's ViDi workspace provider as a shared MEF export, placing the workspace
 * folder inside the project's local storage and handing the training control to the base class. It
 * collects the workspace names that recipes refer to by walking each file recipe group, each
 * configuration in it and each spreadsheet cell that has external data IDs. The existence check
 * reuses that lazy walk. A separate method warns the user when the project storage path is too
 * long and workspaces exist.
 */
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xaml;
using Cognex.Common;
using Cognex.Common.Wpf;
using Cognex.Designer.Core.Project;
using Cognex.Designer.InSight;
using Cognex.Designer.Recipes;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Spreadsheet.ViDi.Exports;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using ViDi2.Training;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal
{
    [Export(typeof(IViDiWorkspaceManagementProvider))]
    [Shared]
    public class DesignerWorkspaceManagementProvider : BaseViDiWorkspaceManagementProvider
    {
        /// <summary>
        /// Cast into MessageBoxOptions and passed as the options argument of the path warning
        /// dialog.
        /// </summary>
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000;

        private readonly IViDiControlProvider _viDiControlProvider;
        private readonly IProjectLocalStorage _projectLocalStorage;
        private readonly IRecipeService _recipeService;
        private readonly ViDi2.Training.Local.Control _trainingControl;

        protected override ViDi2.Training.Local.Control Control { get { return _trainingControl; } }

        public override DirectoryInfo WorkspaceFolder
        {
            // A new DirectoryInfo is built on every get, so the path always follows the project's
            // current storage location.
            get { return new DirectoryInfo(_projectLocalStorage.GetAbsoluteProjectPath(Constants.ViDiWorkspacesPath)); }
        }

        /// <summary>
        /// Does nothing when there are no workspaces. Otherwise it shows a warning owned by the
        /// main window when the storage path is 115 characters or longer. For example, a
        /// 120-character path warns and a 114-character path does not.
        /// </summary>
        internal void ShowPathTooLongWarning()
        {
            if (Workspaces == null || !Workspaces.Any())
            {
                return;
            }

            // Check that path of workspace files in the ViDi2 folder not too long.
            if (_projectLocalStorage.ProjectStoragePath.Length < 115)
            {
                return;
            }

            MessageBox.Show(
                NativeWindow.FromHandle(DialogHelper.MainWindowHandle),
                string.Format(Properties.Resources.ViDiPathTooLong_MessageFormatString, 115),
                Properties.Resources.ViDiPathTooLong_Heading,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1,
                MessageBoxTopMost);
        }

        public override bool DoesTrainingWorkspaceExistInRecipe(string workspaceName)
        {
            if (_recipeService == null)
            {
                return false;
            }

            // The lazy enumeration stops at the first match. Names are compared with default
            // string equality, so the match is case-sensitive.
            return GetRecipeWorkspaces().Contains(workspaceName);
        }

        /// <summary>
        /// Lazy iterator that yields nothing when there is no recipe service. A workspace
        /// referenced by several cells or configurations is yielded once per reference, so
        /// duplicates are possible.
        /// </summary>
        public override IEnumerable<string> GetRecipeWorkspaces()
        {
            // The field is read once, so the null check and the later use see the same reference.
            var recipeService = _recipeService;
            if (recipeService is null)
            {
                yield break;
            }

            var recipeGroups = recipeService.GetRecipeGroups<FileRecipeGroup>();
            foreach (var recipeGroup in recipeGroups)
            {
                var configurations = recipeGroup.ConfigurationCollection;
                foreach (var configuration in configurations)
                {
                    // Each configuration is read by name, and then all of its cell values are
                    // scanned.
                    var sheetConfig = recipeGroup.ReadConfiguration(configuration.Name);
                    foreach (var cell in sheetConfig.Values)
                    {
                        if (!(cell.Value is SpreadsheetConfig dataCell))
                        {
                            continue;
                        }

                        if (dataCell.ExternalDataIDs == null)
                        {
                            continue;
                        }

                        foreach (var id in dataCell.ExternalDataIDs)
                        {
                            // IDs that don't yield a workspace name return null and are skipped.
                            var workspaceName = ViDiExternalCellData.GetWorkspaceNameFromID(id);
                            if (workspaceName != null)
                            {
                                yield return workspaceName;
                            }
                        }
                    }
                }
            }
        }
    }
}
