#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.IDE.Views.Internal.ViewModels
{
    using System.Runtime.Serialization;

    using Newtonsoft.Json;

    /// <summary>The workspace settings.</summary>
    [DataContract]
    public class WorkspaceSettings
    {
    }
}
