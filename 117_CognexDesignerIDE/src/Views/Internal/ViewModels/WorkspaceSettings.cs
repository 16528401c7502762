/*
 * A data contract holding one workspace flag, whether explorer tree nodes start expanded, with a
 * Key constant and no change notification.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    [DataContract(Name = "WorkspaceSettings")]
    public class WorkspaceSettings
    {
        public const string Key = "Workspace";

        private bool _explorerTreeNodesExpandedOnStartup;

        [DataMember]
        public bool ExplorerTreeNodesExpandedOnStartup
        {
            get { return _explorerTreeNodesExpandedOnStartup; }
            set { _explorerTreeNodesExpandedOnStartup = value; }
        }

        /// <summary>
        /// The flag stays false here, and a deserialized instance takes its value from the data
        /// because the serializer bypasses constructors.
        /// </summary>
        public WorkspaceSettings()
        {
        }

    }
}
