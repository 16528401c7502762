/*
 * Abstract base contract for table columns, holding the binding, header, flags, format and width
 * that every subtype serializes. KnownType lets DataContract serialization accept the three
 * subtypes, and ProtoInclude gives each one a protobuf field number from 20 to 22.
 */
using System.Runtime.Serialization;

using ProtoBuf;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls.Tables
{
    [DataContract]
    [KnownType(typeof(TableCheckboxColumn))]
    [KnownType(typeof(TableTextColumn))]
    [ProtoBuf.ProtoInclude(22, typeof(TableTextColumn))]
    [ProtoBuf.ProtoInclude(20, typeof(TableCheckboxColumn))]
    [ProtoBuf.ProtoInclude(21, typeof(TableHyperlinkColumn))]
    [KnownType(typeof(TableHyperlinkColumn))]
    public abstract class TableColumnView
    {
        /// <summary>
        /// Gets or sets the binding.
        /// </summary>
        [DataMember(Order = 1)]
        public string Binding { get; set; }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        [DataMember(Order = 2)]
        public string Header { get; set; }

        /// <summary>
        /// protobuf-net takes each DataMember Order as the field number, so Orders 1 to 6 must stay
        /// unique and clear of the subtype numbers 20 to 22.
        /// </summary>
        [DataMember(Order = 3)]
        public bool IsReadOnly { get; set; }

        [DataMember(Order = 4)]
        public bool IsSortable { get; set; }

        [DataMember(Order = 5)]
        public string StringFormat { get; set; }

        [DataMember(Order = 6)]
        public double Width { get; set; }
    }
}
