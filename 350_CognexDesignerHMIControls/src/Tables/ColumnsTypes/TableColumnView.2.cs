/*
 * Describes one table column as a set of serializable settings: the binding path, header, string
 * format, width, read-only and sortable flags, and a collection of expression bindings on its own
 * properties. GetDataColumn turns these settings into a WPF DataGrid column. A subclass supplies
 * the column object, and this class adds a one-way binding and copies the settings onto it. The
 * created column is kept in _dataColumn, so later changes to Header or StringFormat reach that
 * column at once. The class also reports empty Header or Binding values through IDataErrorInfo, so
 * editors can show the problem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.HMI.Internal.Bindings;
using Cognex.Designer.Core.Bindings;
using System.Windows.Data;
using System.Windows.Controls;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.HMI.Controls.Tables.ColumnsTypes
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Serves as a base class for all table column types.
    /// </summary>
    [DataContract(Name = "TableColumnView")]
    public abstract class TableColumnView : IBindableObject, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Holds the column from the most recent GetDataColumn call and is null until then; the
        /// Header and StringFormat setters update it only when it is set.
        /// </summary>
        private DataGridBoundColumn _dataColumn;
        private string _stringFormat;
        private string _headerName;
        private string _bindingPath;
        private bool _isReadOnly;
        private bool _isSortable;
        private double _width;
        private BindingCollection _bindings;
        private ControlBindingFactory _bindingFactory;

        #region public properties

        [Category(typeof(Resources), "Behavior")]
        [DisplayName(typeof(Resources), "Binding")]
        [DataMember]
        [Editable(0)]
        public string Binding
        {
            get { return _bindingPath; }
            set
            {
                _bindingPath = value;
            }
        }

        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Header")]
        [DataMember]
        [Bindable]
        [Editable(0)]
        public string Header
        {
            get { return _headerName; }
            set
            {
                _headerName = value;
                // Before any column exists, the new header is only stored and is applied by the
                // next GetDataColumn.
                if (_dataColumn != null)
                {
                    _dataColumn.Header = _headerName;
                }
            }
        }

        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "StringFormat")]
        [DataMember]
        [Bindable]
        [Editable(0)]
        public string StringFormat
        {
            get { return _stringFormat; }
            set
            {
                _stringFormat = value;
                if (_dataColumn != null)
                {
                    // This replaces the binding on the column with one using the new format, because
                    // a binding already in use cannot be changed.
                    System.Windows.Data.Binding expBinding = new System.Windows.Data.Binding(string.Format("[{0}]", this.Binding));
                    expBinding.Mode = BindingMode.OneWay;
                    expBinding.StringFormat = _stringFormat;
                    _dataColumn.Binding = expBinding;
                }
            }
        }

        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Width")]
        [DataMember]
        [Editable(0)]
        public double Width
        {
            get { return _width; }
            // Width, IsReadOnly and IsSortable only store their values; a column that already
            // exists picks them up only from a new GetDataColumn call.
            set
            {
                _width = value;
            }
        }

        [Category(typeof(Resources), "Behavior")]
        [DisplayName(typeof(Resources), "IsReadOnly")]
        [DataMember]
        [Editable(0)]
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                _isReadOnly = value;
            }
        }

        [Category(typeof(Resources), "Behavior")]
        [DisplayName(typeof(Resources), "IsSortable")]
        [DataMember]
        [Editable(0)]
        public bool IsSortable
        {
            get { return _isSortable; }
            set { _isSortable = value; }
        }
        #endregion

        #region public methods

        public DataGridBoundColumn GetDataColumn()
        {
            // Each call asks the subclass for a new column and replaces the cached one, so later
            // Header and StringFormat changes affect only the latest column.
            _dataColumn = InternalGetDataColumn();
            // The brackets make the path an indexer on the row item; a Binding of "Speed" gives
            // the path "[Speed]", which reads row["Speed"].
            System.Windows.Data.Binding expBinding = new System.Windows.Data.Binding(string.Format("[{0}]", this.Binding));
            expBinding.Mode = BindingMode.OneWay;
            expBinding.StringFormat = this.StringFormat;
            _dataColumn.Binding = expBinding;
            _dataColumn.Header = this.Header;
            // Zero is read as "not set": 0 sizes the column automatically, while 120 gives a fixed
            // width of 120 device-independent pixels.
            if (this.Width == 0)
                _dataColumn.Width = DataGridLength.Auto;
            else
                _dataColumn.Width = new DataGridLength(this.Width);
            _dataColumn.CanUserSort = this.IsSortable;
            _dataColumn.IsReadOnly = this.IsReadOnly;
            return _dataColumn;
        }

        [DataMember]
        public BindingDescriptor[] Bindings
        {
            get
            {
                // Serialization reads the bindings as a plain descriptor array rather than the
                // live collection.
                return _bindings.ToDescriptorArray();
            }
            set
            {
                // A missing array leaves the bindings as they are. A present array is added to the
                // existing bindings and does not clear them first.
                if (value == null)
                    return;

                BindingDescriptor[] data = (BindingDescriptor[])value;
                for (int i = 0; i < data.Length; i++)
                {
                    BindingDescriptor descriptor = data[i];
                    // Each entry is rebuilt through AddBinding, so a deserialized column gets a
                    // new live control binding from the factory instead of reusing a serialized
                    // one.
                    AddBinding(descriptor.BoundPropertyName, descriptor.Expression);
                }
            }
        }

        public bool Enabled
        {
            get { return _bindings.Enabled; }
            set
            {
                _bindings.Enabled = value;
            }
        }

        public void AddBinding(string propertyName, ExpressionData expression)
        {
            BindingDescriptor descriptor = new BindingDescriptor()
            {
                BoundPropertyName = propertyName,
                Expression = expression,
                Binding = _bindingFactory.CreateControlBinding(this, propertyName, expression)
            };
            _bindings.Add(descriptor);
        }

        public BindingDescriptor GetBinding(string name)
        {
            return _bindings.GetBinding(name);
        }

        public void RemoveBinding(string propertyName)
        {
            _bindings.Remove(propertyName);
        }
        #endregion

        #region data binding validation
        /// <summary>
        /// IDataErrorInfo lookup for one property name: it returns the message from OnValidate, or
        /// null when that property is valid or not checked.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return OnValidate(columnName);
            }
        }

        public string Error
        {
            get
            {
                return OnValidateAll();
            }
        }

        /// <summary>
        /// AppendLine of a null message adds only a line break, and Trim removes it. So with both
        /// values set the result is an empty string, and with only Header empty it is the single
        /// Header message.
        /// </summary>
        private string OnValidateAll()
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine(OnValidate("Header"));
            result.AppendLine(OnValidate("Binding"));
            return result.ToString().Trim();
        }

        private string OnValidate(string columnName)
        {
            switch (columnName)
            {
                case "Binding":
                    // The message joins the property name, a space and the resource text in lower
                    // case, for example "Binding " followed by that text.
                    if (string.IsNullOrEmpty(Binding))
                        return string.Concat(columnName, " ", Properties.Resources.MustBeAssignedAValue.ToLower());
                    break;
                case "Header":
                    if (string.IsNullOrEmpty(Header))
                        return string.Concat(columnName, " ", Properties.Resources.MustBeAssignedAValue.ToLower());
                    break;
            }

            // Any property name other than Binding and Header is always reported as valid.
            return null;
        }
        #endregion

        #region ctor
        /// <summary>
        /// The collection and factory are created here, before any property setter runs, because
        /// the Bindings setter calls AddBinding, which needs both. The data contract serializer
        /// skips constructors, so OnDeserializing creates them for instances it builds.
        /// </summary>
        protected TableColumnView()
        {
            _bindings = new BindingCollection();
            _bindingFactory = new ControlBindingFactory();
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _bindings = new BindingCollection();
            _bindingFactory = new ControlBindingFactory();
        }
        #endregion
        /// <summary>
        /// Returns the data column for this column view.
        /// </summary>
        /// <returns>A data column.</returns>
        protected abstract DataGridBoundColumn InternalGetDataColumn();
    }
}
