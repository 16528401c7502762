using System.Runtime.Serialization;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Bindings;
using ProtoBuf;

namespace Cognex.Designer.HMI.Controls.Tables
{
    /// <summary>
    /// Base class for Table components' columns.
    /// </summary>
    [DataContract(Name = "TableColumnView")]
    [KnownType(typeof(TableCheckboxColumn))]
    [KnownType(typeof(TableHyperlinkColumn))]
    [KnownType(typeof(TableTextColumn))]
    [ProtoInclude(20, typeof(TableCheckboxColumn))]
    [ProtoInclude(21, typeof(TableHyperlinkColumn))]
    [ProtoInclude(22, typeof(TableTextColumn))]
    public abstract class TableColumnView : IBindableObject
    {
        /// <summary>
        /// Only the column from the latest GetDataColumn call; Header and StringFormat push changes
        /// to it, earlier columns no longer follow.
        /// </summary>
        private DataGridBoundColumn dataColumn;
        private string header;
        private string stringFormat;
        private ControlBindingFactory bindingFactory;
        private BindingCollection bindingCollection;

        /// <summary>
        /// Gets or sets the 'Binding' for this object.
        /// </summary>
        [DataMember(Order = 1)]
        [Editable]
        [Category("Behavior")]
        [DisplayName("Binding")]
        public string Binding { get; set; }

        /// <summary>
        /// Gets or sets the 'Header' for this object.
        /// </summary>
        [Editable]
        [DataMember(Order = 2)]
        [DisplayName("Header")]
        [Bindable]
        [Category("Appearance")]
        public string Header
        {
            get
            {
                return this.header;
            }

            set
            {
                this.header = value;
                // Before GetDataColumn runs there is no grid column, so the value is only stored
                // and applied when the column is built.
                if (this.dataColumn != null)
                {
                    this.dataColumn.Header = this.header;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether 'IsReadOnly' for this object is True or False.
        /// </summary>
        [DataMember(Order = 3)]
        [Editable]
        [Category("Behavior")]
        [DisplayName("Is ReadOnly")]
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether 'IsSortable' for this object is True or False.
        /// </summary>
        [DataMember(Order = 4)]
        [Editable]
        [Category("Behavior")]
        [DisplayName("Is Sortable")]
        public bool IsSortable { get; set; }

        /// <summary>
        /// Gets or sets the 'StringFormat' for this object.
        /// </summary>
        [DataMember(Order = 5)]
        [Editable]
        [Bindable]
        [Category("Appearance")]
        [DisplayName("String Format")]
        public string StringFormat
        {
            get
            {
                return this.stringFormat;
            }

            set
            {
                this.stringFormat = value;
                // Relies on GetDataColumn having assigned a Binding, which it always does before
                // storing the column here.
                if (this.dataColumn != null)
                {
                    var binding = new Binding(Binding);
                    binding.Mode = BindingMode.OneWay;
                    binding.StringFormat = this.stringFormat;
                    this.dataColumn.Binding = binding;
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Width' for this object.
        /// </summary>
        [DataMember(Order = 6)]
        [Editable]
        [Category("Appearance")]
        [DisplayName("Width")]
        public double Width { get; set; }

        /// <summary>
        /// Gets the DataGridBoundColumn for the current TableColumnView.
        /// </summary>
        /// <returns>The DataGridBoundColumn for the current TableColumnView.</returns>
        public DataGridBoundColumn GetDataColumn()
        {
            // Each call replaces the tracked column, so a grid holding an earlier column stops
            // receiving Header and StringFormat updates.
            this.dataColumn = this.InternalGetDataColumn();

            // One-way: grid edits are never written back to the data path, whatever IsReadOnly
            // says.
            var binding = new Binding(Binding);
            binding.Mode = BindingMode.OneWay;
            binding.StringFormat = this.StringFormat;
            this.dataColumn.Binding = binding;

            // A width of 0, the default for an unset double, means size to content; any other
            // value is taken as pixels, e.g. 120 gives a 120-pixel column.
            if (this.Width == 0)
            {
                this.dataColumn.Width = DataGridLength.Auto;
            }
            else
            {
                this.dataColumn.Width = new DataGridLength(this.Width);
            }

            this.dataColumn.CanUserSort = this.IsSortable;
            this.dataColumn.Header = this.Header;
            this.dataColumn.IsReadOnly = this.IsReadOnly;
            return this.dataColumn;
        }

        /// <summary>
        /// Gets or sets the 'Enabled' for this object.
        /// </summary>
        public bool Enabled
        {
            get
            {
                // Toggles all expression bindings of this column together.
                return this.bindingCollection.Enabled;
            }

            set
            {
                this.bindingCollection.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Bindings' for this object.
        /// </summary>
        [DataMember(Order = 7)]
        public BindingDescriptor[] Bindings
        {
            get
            {
                // Serializes only property names and expressions; the live bindings are rebuilt
                // when the array is set back.
                return this.bindingCollection.ToDescriptorArray();
            }

            set
            {
                // A missing Bindings member leaves the collection as the constructor made it.
                if (value == null)
                {
                    return;
                }

                // Adds to the existing bindings without clearing them first, so setting the array
                // twice adds each entry again.
                foreach (BindingDescriptor b in value)
                {
                    this.AddBinding(b.BoundPropertyName, b.Expression);
                }
            }
        }

        /// <summary>
        /// Adds a binding for the specified property.
        /// </summary>
        /// <param name="propertyName">The name of the bound property.</param>
        /// <param name="expression">The expression data.</param>
        public void AddBinding(string propertyName, ExpressionData expression)
        {
            // The binding is created against this object, so the expression drives the named
            // property here, e.g. Header or StringFormat, which then reaches the grid column.
            IBinding binding = this.bindingFactory.CreateControlBinding(this, propertyName, expression);

            var bd = new BindingDescriptor();
            bd.BoundPropertyName = propertyName;
            bd.Expression = expression;
            bd.Binding = binding;
            this.bindingCollection.Add(bd);
        }

        /// <summary>
        /// Gets the binding for the specified property.
        /// </summary>
        /// <param name="name">The name of the bound property.</param>
        /// <returns>A BindingDescriptor instance or null.</returns>
        public BindingDescriptor GetBinding(string name)
        {
            // The cast assumes the collection stores BindingDescriptor instances, which AddBinding
            // always does.
            return (BindingDescriptor)this.bindingCollection.GetBinding(name);
        }

        /// <summary>
        /// Removes the binding for the specified property.
        /// </summary>
        /// <param name="propertyName">The name of the bound property.</param>
        public void RemoveBinding(string propertyName)
        {
            this.bindingCollection.Remove(propertyName);
        }

        /// <summary>
        /// Internals Get Data Column.
        /// </summary>
        /// <returns>the DataGridBoundColumn.</returns>
        protected abstract DataGridBoundColumn InternalGetDataColumn();

        /// <summary>
        /// Initializes a new instance of the TableColumnView class.
        /// </summary>
        protected TableColumnView()
        {
            // Created here rather than on demand because the Bindings setter and Enabled use these
            // fields during deserialization.
            this.bindingFactory = new ControlBindingFactory();
            this.bindingCollection = new BindingCollection();
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            this.bindingFactory = new ControlBindingFactory();
            this.bindingCollection = new BindingCollection();
        }
    }
}
