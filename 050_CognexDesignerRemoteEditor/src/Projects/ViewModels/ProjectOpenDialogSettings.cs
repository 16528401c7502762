using System.Runtime.Serialization;

namespace Cognex.Designer.Remote.Editor.Projects.ViewModels
{
    /// <summary>
    /// Settings for the ProjectOpenDialog so settings are retained between sessions
    /// </summary>
    [DataContract(Name = nameof(ProjectOpenDialogSettings))]
    public class ProjectOpenDialogSettings
    {
        /// <summary>
        /// Storage key for these settings; changing it loses the stored values.
        /// </summary>
        public const string Key = "ProjectOpenDialog";

        private string _lastLocalProjectPath;
        /// <summary> Last local project path</summary>
        [DataMember(Name = "LastLocalProjectDirectory")]
        public string LastLocalProjectPath
        {
            get => _lastLocalProjectPath;
            set => _lastLocalProjectPath = value;
        }

        private string _lastProjectProvider;
        /// <summary>Last project provider</summary>
        [DataMember]
        public string LastProjectProvider
        {
            get => _lastProjectProvider;
            set => _lastProjectProvider = value;
        }
    }
}
