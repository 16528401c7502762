using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using Cognex.Designer.Core;
using Cognex.Designer.Devices.ATF;
using Cognex.Designer.Devices.Sequences;
using Cognex.Designer.InSight;
using Cognex.Designer.InSight.Multicam.Properties;
using Cognex.Designer.Sequences.MSP;
using Cognex.InSight;
using Cognex.InSight.ATF;
using Cognex.InSight.Sequences.MSP;
using Cognex.InSight.Sequences.MSP.Norbelor;
using Cognex.InSight.Sequences.MSP.Norbelor.PropertyList;
using Cognex.InSight.Sequences.MSP.Vpm;
using Cognex.InSight.Sequences.MSP.Vpm.PropertyList;
using Cognex.InSight.StringProtocol;
// using Cognex.InSight.Tools; (no part declares it, nothing of it is used)
// using Cognex.InSight.Tools.Vpm; (no part declares it, nothing of it is used)

namespace Cognex.Designer.InSight.Multicam.Device
{
    /// <summary>
    /// Provides the base class for any AdjustableRegionProperty class.
    /// </summary>
    public abstract class AdjustableRegionProperty : ICustomProperty
    {
        protected readonly object _owner;

        protected readonly string _category;

        protected readonly string _name;

        protected readonly string _displayName;

        protected readonly string _description;

        protected readonly InSightDevice _inSightDevice;

        /// <summary>
        /// Starts as false, so a new property is editable until ReadOnly is set.
        /// </summary>
        protected bool _readOnly;

        protected readonly int _order;

        /// <summary>
        /// Never assigned in this class; only code inside this class can set it.
        /// </summary>
        public int Index { get; private set; }

        protected ToolboxAdjustableRegion _value;

        /// <summary>
        ///  Occurs when the value of the Value property has changed.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add { _valueChanged += value; }
            remove { _valueChanged -= value; }
        }
        /// <summary>
        /// Subclasses raise these backing events directly; the public events only add and remove
        /// handlers.
        /// </summary>
        protected event EventHandler _valueChanged;

        /// <summary>
        /// Occurs when the value of the DisplayName property has changed.
        /// </summary>
        public event EventHandler DisplayNameChanged
        {
            add { _displayNameChanged += value; }
            remove { _displayNameChanged -= value; }
        }
        protected event EventHandler _displayNameChanged;

        /// <summary>
        /// Occurs when the value of the ReadOnly property has changed.
        /// </summary>
        public event EventHandler ReadOnlyChanged
        {
            add { _readOnlyChanged += value; }
            remove { _readOnlyChanged -= value; }
        }
        protected event EventHandler _readOnlyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustableRegionProperty" /> class.
        /// </summary>
        /// <param name="owner">The owner of the property.</param>
        /// <param name="category">The category of the property.</param>
        /// <param name="name">The property name.</param>
        /// <param name="displayName">The display name of the property.</param>
        /// <param name="description">The description of the property.</param>
        /// <param name="order">The order of the property.</param>
        /// <param name="inSightDevice">The InSight device.</param>
        /// <param name="val">The property value.</param>
        public AdjustableRegionProperty(object owner, string category, string name, string displayName, string description, int order, InSightDevice inSightDevice, ToolboxAdjustableRegion val)
        {
            // Arguments are stored as given with no null checks; the initial region is set without
            // raising ValueChanged.
            _owner = owner;
            _category = category;
            _name = name;
            _displayName = displayName;
            _description = description;
            _order = order;
            _inSightDevice = inSightDevice;
            _value = val;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this property is read only.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                // Setting the same value again returns early, so ReadOnlyChanged fires only on an
                // actual change.
                if (_readOnly == value)
                    return;
                // The field is updated before the event is raised so listeners reading ReadOnly or
                // IsReadOnly see the new state.
                _readOnly = value;
                if (_readOnlyChanged != null)
                    _readOnlyChanged(this, EventArgs.Empty);
            }
        }

        string ICustomProperty.Category
        {
            get { return _category; }
        }

        CategoryInfo ICustomProperty.CategoryInfo => ((ICustomProperty)this).Category;
        public event EventHandler EditorOptionsChanged;

        ICustomProperty[] ICustomProperty.ChildProperties
        {
            get { return null; }
        }

        /// <summary>
        /// Occurs when the child properties of ICustomProperty have changed.
        /// </summary>
        public event EventHandler ChildPropertiesChanged
        {
            // Empty accessors because ChildProperties is always null, so there are never child
            // changes to report.
            add {}
            remove {}
        }

        ICustomProperty ICustomProperty.ChildProperty(string name)
        {
            throw new NotImplementedException();
        }

        string ICustomProperty.Description
        {
            get { return _description; }
        }

        object ICustomProperty.DevelopmentModeValue
        {
            // Always reports true, whatever the current region is.
            get { return true; }
        }

        string ICustomProperty.DisplayName
        {
            get { return _displayName; }
        }

        object[] ICustomProperty.EditorOptions
        {
            // The editor receives the device as its only option; it may be null if the constructor
            // was given null.
            get { return new object[] { _inSightDevice }; }
        }

        string ICustomProperty.EditorType
        {
            // The editor is named by its full type name string, so renaming or moving that type
            // breaks editing without a compile error.
            get { return "Cognex.Designer.InSight.Multicam.Device.AdjustableRegionEditor.AdjustableRegionEditor"; }
        }

        bool ICustomProperty.IsBindable
        {
            get { return false; }
        }

        bool ICustomProperty.IsEditable
        {
            get { return true; }
        }

        bool ICustomProperty.IsExpandable
        {
            get { return false; }
        }

        bool ICustomProperty.IsReadOnly
        {
            get { return _readOnly; }
        }

        string ICustomProperty.Name
        {
            get { return _name; }
        }

        int ICustomProperty.Order
        {
            get { return _order; }
        }

        object ICustomProperty.Owner
        {
            get { return _owner; }
        }

        ICustomProperty ICustomProperty.Parent
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        string ICustomProperty.Path
        {
            get { throw new NotImplementedException(); }
        }

        Type ICustomProperty.Type
        {
            // The grid sees the declared type here, while Value may still hold null.
            get { return typeof(ToolboxAdjustableRegion); }
        }

        object ICustomProperty.Value
        {
            get { return _value; }
            set
            {
                // The casts make this a reference comparison, so an equal but distinct region
                // still raises ValueChanged; a value that is not a ToolboxAdjustableRegion throws
                // InvalidCastException before any state changes.
                if ((object)_value == (object)(ToolboxAdjustableRegion)value)
                    return;
                // The field is assigned before the event fires so handlers that read Value see the
                // new region.
                _value = (ToolboxAdjustableRegion)value;
                if (_valueChanged != null)
                    _valueChanged(this, EventArgs.Empty);
            }
        }
    }
}
