/*
 * Holds the saved settings of one table column (binding key, header, string format, read-only,
 * sortable, width) and builds a WPF DataGridBoundColumn from them. A subclass supplies the bare
 * column through InternalGetDataColumn, and GetDataColumn fills in these settings. The Header and
 * StringFormat setters also update the last column built, while the other settings only take
 * effect on the next GetDataColumn call. Expression bindings live in a BindingCollection, are
 * serialized as descriptors through Bindings, and are rebuilt through AddBinding when read back.
 * Missing Header or Binding values are reported through IDataErrorInfo.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Bindings;

namespace Cognex.Designer.HMI.Controls.Tables.ColumnsTypes
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [DataContract(Name = "TableColumnView")]
    public abstract class TableColumnView : IBindableObject, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Last column returned by GetDataColumn; it stays null until the first call, and the
        /// Header and StringFormat setters update it while it is set.
        /// </summary>
        private DataGridBoundColumn dataColumn;
        private string stringFormat;
        private string header;
        private string colBinding;
        private bool isReadOnly;
        private bool isSortable;
        private double width;
        /// <summary>
        /// Expression bindings for this object's properties, kept as descriptors keyed by property
        /// name.
        /// </summary>
        private BindingCollection bindingCollection;
        private ControlBindingFactory bindingProvider;

        protected TableColumnView()
        {
            this.bindingCollection =
                new BindingCollection();
            this.bindingProvider =
                new ControlBindingFactory();
        }

        /// <summary>
        /// DataContractSerializer does not run constructors, so without this both fields would be
        /// null when the Bindings setter calls AddBinding during deserialization.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            this.bindingCollection =
                new BindingCollection();
            this.bindingProvider =
                new ControlBindingFactory();
        }

        /// <summary>
        /// Returns a new column of the subclass's kind; GetDataColumn applies every setting to it,
        /// so the override only needs to construct it.
        /// </summary>
        protected abstract DataGridBoundColumn
            InternalGetDataColumn();

        /// <summary>
        /// Key into each row item's indexer; GetDataColumn wraps it in brackets, so "Score" becomes
        /// the path "[Score]".
        /// </summary>
        [DataMember]
        [Editable(EditableProperty.Yes)]
        [Category(typeof(Resources), "Behavior")]
        [DisplayName(typeof(Resources), "Binding")]
        public string Binding
        {
            get
            {
                return this.colBinding;
            }
            set
            {
                // The built column is not updated here; a new key only shows after the next
                // GetDataColumn call.
                this.colBinding = value;
            }
        }

        [DataMember]
        [Bindable]
        [Editable(EditableProperty.Yes)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Header")]
        public string Header
        {
            get
            {
                return this.header;
            }

            set
            {
                this.header = value;
                // Before GetDataColumn has run, the value is only stored and is applied when the
                // column is built.
                if (this.dataColumn != null)
                {
                    this.dataColumn.Header = this.header;
                }
            }
        }

        [DataMember]
        [Editable(EditableProperty.Yes)]
        [Category(typeof(Resources), "Behavior")]
        [DisplayName(typeof(Resources), "IsReadOnly")]
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }
            set
            {
                this.isReadOnly = value;
            }
        }

        [DataMember]
        [Editable(EditableProperty.Yes)]
        [Category(typeof(Resources), "Behavior")]
        [DisplayName(typeof(Resources), "IsSortable")]
        public bool IsSortable
        {
            get
            {
                return this.isSortable;
            }
            set
            {
                this.isSortable = value;
            }
        }

        [DataMember]
        [Bindable]
        [Editable(EditableProperty.Yes)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "StringFormat")]
        public string StringFormat
        {
            get
            {
                return this.stringFormat;
            }

            set
            {
                this.stringFormat = value;
                if (this.dataColumn != null)
                {
                    // A binding in use cannot be changed, so a copy with the new format replaces it.
                    Binding current = (Binding)this.dataColumn.Binding;
                    // The cast holds for columns built by GetDataColumn, which always assigns a
                    // Binding; only Path and Mode are carried over to the copy.
                    this.dataColumn.Binding =
                        new Binding { Path = current.Path, Mode = current.Mode, StringFormat = this.stringFormat };
                }
            }
        }
        [DataMember]
        [Editable(EditableProperty.Yes)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Width")]
        public double Width
        {
            get
            {
                return this.width;
            }
            set
            {
                // Zero is read by GetDataColumn as automatic width.
                this.width = value;
            }
        }
        /// <summary>
        /// Each call creates and configures a new column and replaces dataColumn, so later Header
        /// or StringFormat changes reach only the newest column.
        /// </summary>
        public DataGridBoundColumn GetDataColumn()
        {
            this.dataColumn =
                this.InternalGetDataColumn();
            this.dataColumn.Header = Header;
            // OneWay means cell edits are never written back to the row item; a null Binding gives
            // the path "[]".
            Binding newBinding = 
                new Binding
                   (string.Format("[{0}]", Binding)) 
                   {Mode = BindingMode.OneWay, StringFormat = StringFormat};
            this.dataColumn.Binding = 
                newBinding;
            this.dataColumn.IsReadOnly =
                this.IsReadOnly;
            // A width of 0, the default for an unset double, gives Auto; a width of 120 gives a
            // fixed 120-unit column.
            if (Width != 0)
            {
                this.dataColumn.Width =
                    new DataGridLength(this.Width);
            }
            else
            {
                this.dataColumn.Width =
                    DataGridLength.Auto;
            }
            this.dataColumn.CanUserSort = this.IsSortable;
            return this.dataColumn;
        }
        /// <summary>
        /// The getter returns descriptors for serialization; the setter ignores null and adds each
        /// entry without clearing existing ones, so each live binding is rebuilt from its
        /// expression.
        /// </summary>
        [DataMember]
        public BindingDescriptor[] Bindings
        {
            get
            {
                return
                    this.bindingCollection.ToDescriptorArray();
            }
            set
            {
                if (value != null)
                {
                    for (int i = 0;
                         i < value.Length;
                         i++)
                    {
                        BindingDescriptor descriptor = value[i];
                        this.AddBinding(
                            descriptor.BoundPropertyName,
                            descriptor.Expression);
                    }
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return this.bindingCollection.Enabled;
            }
            set
            {
                this.bindingCollection.Enabled = value;
            }
        }

        /// <summary>
        /// The factory creates the live binding that targets this object's property; the descriptor
        /// also keeps the name and expression so that Bindings can write them out.
        /// </summary>
        public void AddBinding(
                   string propertyName,
                   ExpressionData expression)
        {
            IBinding binding = this.bindingProvider.
                CreateControlBinding(this, propertyName, expression);
            BindingDescriptor descriptor = new BindingDescriptor
            {
                BoundPropertyName = propertyName, 
                Expression = expression, 
                Binding = binding
            };
            this.bindingCollection.Add(descriptor);
        }

        public BindingDescriptor GetBinding(string name)
        {
            return this.bindingCollection.GetBinding(name);
        }
        public void RemoveBinding(string propertyName)
        {
            this.bindingCollection.Remove(
                   propertyName);
        }

        /// <summary>
        /// IDataErrorInfo check: for "Header" or "Binding" it returns a message such as "Header: "
        /// plus the lowercased resource text when the value is null or empty, and it returns null
        /// for valid values or other names.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string str = null;
                if (columnName == "Header")
                {
                    if (string.IsNullOrEmpty(this.Header))
                    {
                        str =
                            "Header" + ": " +
                            Resources.MustBeAssignedAValue.ToLower();
                    }
                }
                else if (columnName == "Binding")
                {
                    if (string.IsNullOrEmpty(this.Binding))
                    {
                        str =
                           "Binding" + ": " +
                           Resources.MustBeAssignedAValue.ToLower();

                    }
                }
                return str;
            }
        }

        /// <summary>
        /// Appending a null result adds only a line break, and Trim removes it, so the result is
        /// empty when both values are set, one message when one is missing, or two lines when both
        /// are missing.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(
                    this["Header"]);
                sb.AppendLine(
                    this["Binding"]);
                return sb.ToString().Trim();
            }
        }
    }
}
