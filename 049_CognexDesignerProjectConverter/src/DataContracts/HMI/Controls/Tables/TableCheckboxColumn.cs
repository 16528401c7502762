#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls.Tables
{
    using System.Runtime.Serialization;

    /// <summary>The table checkbox column.</summary>
    [DataContract]
    public class TableCheckboxColumn : TableColumnView
    {
    }
}
