/*
 * Column subtype with no members, serializing only the inherited column fields.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls.Tables
{
    [DataContract]
    public class TableCheckboxColumn : TableColumnView
    {
    }
}
