/*
 * Declares a hyperlink table column as a data contract that adds no members to TableColumnView.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls.Tables
{
    [DataContract]
    public class TableHyperlinkColumn : TableColumnView
    {
    }
}
