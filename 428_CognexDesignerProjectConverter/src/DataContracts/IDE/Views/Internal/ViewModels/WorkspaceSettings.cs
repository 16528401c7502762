/*
 * Declares a data contract type with only an empty constructor and no serialized members.
 */
using System.Runtime.Serialization;
namespace Cognex.Designer.ProjectConverter.DataContracts.IDE.Views.Internal.ViewModels
{
    [DataContract]
    public class WorkspaceSettings
    {
        public WorkspaceSettings()
        {
        }
    }
}
