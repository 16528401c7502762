using System.Runtime.Serialization;
using System.Windows;
using WPF = System.Windows;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    /// <summary>
    /// IDE settings
    /// </summary>
    [DataContract(Name = "WorkspaceSettings")]
    public class WorkspaceSettings
    {
        /// <summary>
        /// The Key value differs from the class name, so it is presumably the storage key saved
        /// workspace settings are found under.
        /// </summary>
        public const string Key = "Workspace";

        public WorkspaceSettings()
        { }

        /// <summary>
        /// False is the default for a new instance; deserialized data lacking the member also
        /// leaves it false.
        /// </summary>
        private bool explorerTreeNodesExpandedOnStartup = false;
        /// <summary>
        /// Flag indicating if the explorer tree nodes should be expanded when the Explorer is opened.
        /// </summary>
        [DataMember]
        public bool ExplorerTreeNodesExpandedOnStartup
        {
            get
            {
                return explorerTreeNodesExpandedOnStartup;
            }
            set
            {
                explorerTreeNodesExpandedOnStartup = value;
            }
        }
    }
}
