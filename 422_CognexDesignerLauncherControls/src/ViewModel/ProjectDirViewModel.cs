/*
 * Presents a DirectoryInfo as a read-only project-folder view model, computing each property from
 * the wrapped Model on every read.
 */
using System;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.UI.Utils;
using System.IO;

namespace Cognex.Designer.Launcher.Controls.ViewModel
{
    public class ProjectDirViewModel : ViewModelBase<DirectoryInfo>
    {
        public string DirectoryName
        {
            get
            {
                return Model.Name;
            }
        }

        public DateTime LastModified
        {
            get
            {
                // Expects a project file named after its folder, e.g. folder C:\Work\Demo gives
                // C:\Work\Demo\Demo plus ProjectExtension.
                string projectFile = Path.Combine(Model.FullName, Model.Name) + ProjectUtilities.ProjectExtension;
                FileInfo info = new FileInfo(projectFile);

                if (info.Exists)
                {
                    return info.LastWriteTime;
                }
                else
                {
                    // When that file is absent, the folder's own write time is shown instead.
                    return Model.LastWriteTime;
                }
            }
        }

        public bool HasProjectFile
        {
            get
            {
                return ProjectUtilities.ContainsProjectFile(Model.FullName);
            }
        }

        public string DirectoryPath
        {
            get
            {
                return Model.FullName;
            }
        }

        /// <summary>
        /// Returns the wrapped DirectoryInfo unchanged, whatever the flag.
        /// </summary>
        public override DirectoryInfo UpdateModel(bool updateOrCreate = true)
        {
            return Model;
        }

        public override void RefreshFromModel()
        {

        }

        /// <summary>
        /// Every property passes, with an empty error message.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }
    }
}
