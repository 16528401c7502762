#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls.Tables
{
    using System.Runtime.Serialization;

    using ProtoBuf;

    /// <summary>The table column view.</summary>
    [ProtoInclude(20, typeof(TableCheckboxColumn))]
    [ProtoInclude(21, typeof(TableHyperlinkColumn))]
    [ProtoInclude(22, typeof(TableTextColumn))]
    [KnownType(typeof(TableCheckboxColumn))]
    [KnownType(typeof(TableHyperlinkColumn))]
    [KnownType(typeof(TableTextColumn))]
    [DataContract]
    public abstract class TableColumnView
    {
        /// <summary>Gets or sets the binding.</summary>
        [DataMember(Order = 1)]
        public string Binding { get; set; }

        /// <summary>Gets or sets the header.</summary>
        [DataMember(Order = 2)]
        public string Header { get; set; }

        /// <summary>Gets or sets a value indicating whether is read only.</summary>
        [DataMember(Order = 3)]
        public bool IsReadOnly { get; set; }

        /// <summary>Gets or sets a value indicating whether this is sortable.</summary>
        [DataMember(Order = 4)]
        public bool IsSortable { get; set; }

        /// <summary>Gets or sets the string format.</summary>
        [DataMember(Order = 5)]
        public string StringFormat { get; set; }

        /// <summary>Gets or sets the width.</summary>
        [DataMember(Order = 6)]
        public double Width { get; set; }
    }
}
