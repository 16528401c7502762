#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls.Tables
{
    using System.Runtime.Serialization;

    /// <summary>Represents a hyperlink column displayed in the DataGrid.</summary>
    [DataContract]
    public class TableHyperlinkColumn : TableColumnView
    {
    }
}
