using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;

using Cognex.Diagnostics;
using System.ComponentModel;
using System.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.Core.ObjectModel;
using System.Xml.Serialization;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting;
using System.Runtime.CompilerServices;
using System.Reflection;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.WebHMI.Controls;
using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;
using CategoryAttribute = Cognex.Designer.Core.CategoryAttribute;
using BindableAttribute = Cognex.Designer.Core.BindableAttribute;

namespace Cognex.Designer.WebHMI
{
    /// <summary>
    ///   An element that can be placed on a web page in a design.
    /// </summary>
    [DataContract]
    public abstract class WebElement : ProjectComponentContainer, IWebElement, IScriptableObject
    {
        private string _name;
        private readonly Dictionary<string, BindingDescriptor> _bindings = new Dictionary<string, BindingDescriptor>();
        private ScriptObjectCollection _scriptObjects;
        private ScriptablePoint[] _scriptPoints;
        private double _x;
        private double _y;
        private double _width;
        private double _height;
        private bool _isLocked;

        protected WebElement()
        {
            ScriptObjects = new ScriptObjectCollection();
        }

        #region Properties

        /// <summary>
        ///   Gets or sets the GUID for this web element
        /// </summary>
        [DataMember(Order = 0)]
        [Saved]        
        public virtual string GUID { get; set; }
   

        /// <summary>
        ///   Gets the name of this project component.
        /// </summary>
        string IProjectComponent.Name
        {
            // Once registered, the name comes from the handle, and values set through this
            // property are kept only for use before registration.
            get => (Handle != null) ? Handle.ShortName : _name;
            set => _name = value;
        }

        /// <summary>
        ///   Occurs when this component has been fully registered.
        /// </summary>
        public override void Registered()
        {
            // The script collection must know its owner before the base registration runs, so
            // scripts attached earlier report against this element.
            ScriptObjects.ScriptOwnerHandle = Handle;
            base.Registered();
        }
        
        /// <summary>
        /// Notifies the change to a property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void NotifyChange([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Elements are enabled unless cleared; this flag carries no serialization attributes,
        /// unlike the position and lock state.
        /// </summary>
        private bool _isEnabled = true;

        /// <summary>
        /// Whether or not the element should be displayed at runtime.
        /// </summary>
        public bool Enabled
        {
            get => _isEnabled;
            // No change notification is raised for this property.
            set => _isEnabled = value;
        }

        /// <summary>
        ///   Contains this element's bindings.
        /// </summary>
        public BindingDescriptor[] Bindings => _bindings.Values.ToArray();

        /// <summary>
        ///   Adds a data binding to this web element.
        /// </summary>
        /// <param name="propertyName"> The name of the property to which to bind. </param>
        /// <param name="expression"> The bound expression. </param>
        public void AddBinding(string propertyName, ExpressionData expression)
        {
            // A binding stored under an old property name of this control is renamed to its
            // current name, so the dictionary key and the bound property always use the mapped
            // name.
            if (PropertyNameMapper.ControlPropertyChanged(_name, propertyName))
            {
                propertyName = PropertyNameMapper.NewPropertyName(_name, propertyName);
            }

            // A property holds at most one binding; a new binding replaces the earlier one instead
            // of making Add throw on a duplicate key.
            if (_bindings.ContainsKey(propertyName))
            {
                _bindings.Remove(propertyName);
            }
                
            var binding = new BindingDescriptor { BoundPropertyName = propertyName, Expression = expression };
            // The descriptor and its runtime binding are built from the same mapped name, so
            // lookups by GetBinding must also use the mapped name.
            binding.Binding = new WebElementBinding(this, propertyName, expression);
            _bindings.Add(propertyName, binding);                        
        }
        
        /// <summary>
        /// Tries to get the binding on the specified property
        /// </summary>
        /// <param name="name">The name of the property to get a binding</param>
        /// <returns>null if no binding is present, else the binding</returns>
        public BindingDescriptor GetBinding(string name)
        {
            BindingDescriptor binding;
            _bindings.TryGetValue(name, out binding);
            return binding;
        }

        /// <summary>
        /// Removes a binding from this web element.
        /// </summary>
        /// <param name="propertyName">
        /// The name of a property on this web element that has a binding.
        /// </param>
        public void RemoveBinding(string propertyName)
        {
            if (_bindings.ContainsKey(propertyName))
            {
                _bindings.Remove(propertyName);
            }
        }

        #endregion

        #region IWebElement Members

        [DebuggerNonUserCode]
        private ScriptObjectCollection ScriptObjects
        {
            get => _scriptObjects;
            // The setter is synchronized on this instance so the unsubscribe, swap and subscribe
            // steps happen together and the handler is never attached to two collections.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The handler is removed from the old collection so its script changes no longer
                // raise ScriptsModified on this element.
                if (_scriptObjects != null)
                {
                    _scriptObjects.ScriptsModified -= OnScriptsModified;
                }

                _scriptObjects = value;

                if (_scriptObjects != null)
                {
                    _scriptObjects.ScriptsModified += OnScriptsModified;
                }
            }
        }

        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            ScriptsModified?.Invoke(this, e);
        }

        /// <summary>
        /// Attaches a script from a presentation object to this instance.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        /// <param name="script">The script's implementation.</param>
        /// <param name="scriptDefinition">The script's definition.</param>
        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            ScriptObjects.AttachScript(scriptName, script, scriptDefinition);
        }

        public void DetachScript(string scriptName)
        {
            ScriptObjects.DetachScript(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return ScriptObjects.GetScript(scriptName);
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return ScriptObjects.GetDefinition(scriptName);
        }

        public object RunScript(string scriptName, params object[] args)
        {
            string name;

            if (Handle != null)
            {
                name = Handle.ShortName;
            }
            else
            {
                name = string.Empty;
            }

            // Scripts are skipped and null is returned when no collection is present, so callers
            // cannot tell this apart from a script that returned null.
            if (ScriptObjects == null)
            {
                return null;
            }

            // The owner handle is refreshed on every run because the handle can change after
            // registration; an unregistered element runs scripts with an empty name.
            ScriptObjects.ScriptOwnerHandle = Handle;
            return ScriptObjects.RunScriptWithLogging(scriptName, args, name);
        }


        /// <summary>
        /// Indicates that the points used by this script object have been modified.
        /// </summary>
        private void OnScriptObjectChanged()
        {
            var eh = SubComponentsModified;
            eh?.Invoke(this, EventArgs.Empty);            
        }

        #endregion

        /// <summary>
        /// The X coordinate of this element.
        /// </summary>
        [DataMember(Order = 1)] 
        [Editable(0)] 
        [DisplayName("X")]
        [Bindable]
        [Category("Common")]
        [Saved]
        public virtual double X { 
            get => _x;
            set
            {
                // A locked element ignores position changes, including those from bindings and
                // deserialization that go through this setter.
                if (IsLocked) return;
                // Setting an equal value raises no change notification.
                if (value.Equals(_x)) return;

                _x = value;
                NotifyChange();
            }
        }

        /// <summary>
        /// The Y coordinate of this element.
        /// </summary>
        [DataMember(Order = 2)] 
        [Editable(0)]
        [DisplayName("Y")]
        [Bindable]        
        [Category("Common")]
        [Saved]
        public virtual double Y { 
            get => _y;
            set
            {
                if (IsLocked) return;
                if (value.Equals(_y)) return;
                
                _y = value;
                NotifyChange();                
            }
        }

        /// <summary>
        /// The width of this element.
        /// </summary>
        [DataMember(Order = 3)] 
        [Editable(0)]
        [DisplayName("Width")]
        [Bindable]
        [Category("Common")]
        [Saved]
        public virtual double Width { 
            get => _width;
            set
            {
                // The value is clamped to the range -99999 to 99999 before the lock and equality
                // checks, so setting 150000 stores 99999 and a later set of 200000 is seen as no
                // change.
                value = RestrictSize(value);

                // A locked element keeps its size, and an equal value raises no change
                // notification.
                if (IsLocked || value.Equals(_width)) return;
                
                _width = value;
                NotifyChange();                                
            }
        }

        /// <summary>
        /// The height of this element.
        /// </summary>
        [DataMember(Order = 4)] 
        [Editable(0)]
        [DisplayName("Height")]
        [Bindable]
        [Category("Common")]
        [Saved]
        public virtual double Height { 
            get => _height;
            set
            {
                value = RestrictSize(value);

                if (IsLocked || value.Equals(_height)) return;               
                                
                _height = value;
                NotifyChange();
            }          
        }

        private static double RestrictSize(double a)
        {
            if (a < -99999) return -99999;
            if (a > 99999) return 99999;
            return a;
        }

        /// <summary>
        ///   The rotation of the Element
        /// </summary>
        public virtual double Rotation { get; set; }

        /// <summary>
        ///   The X-value of the center of rotation for the Element
        /// </summary>
        public double RotationCenterX => X;

        /// <summary>
        ///   The Y-value of the center of rotation for the Element
        /// </summary>
        public double RotationCenterY => Y;

        /// <summary>
        ///   Moves the selected element.
        /// </summary>
        /// <param name="xOffset">Horizontal offset to apply to element.</param>
        /// <param name="yOffset">Vertical offset to apply to element.</param>
        public virtual void Move(double xOffset, double yOffset)
        {
            // This early return keeps a locked element from moving even if a derived class
            // overrides X or Y without the lock check.
            if (IsLocked) return;

            // Offsets are truncated toward zero before adding, so a move of 2.7 shifts by 2 and a
            // move of -0.9 does not move the element at all.
            X = X + (int) xOffset;
            Y = Y + (int) yOffset;
        }

        /// <summary>
        /// Gets or sets whether this Element is locked.
        /// </summary>
        [DataMember(Order = 5)]
        [Saved]                
        public bool IsLocked
        {
            get => _isLocked;
            set
            {
                // Only a real change of the lock state raises a notification.
                if (_isLocked.Equals(value)) return;

                _isLocked = value;
                NotifyChange();
            }
        }

        /// <summary>
        /// Sets the public instance property with the given name, converting the value to the property's type.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="value">The value to set.</param>
        public void SetProperty(string propertyName, object value)
        {
            // Only public instance properties match, and the name must match exactly; an unknown
            // name yields null, which the overload below absorbs.
            PropertyInfo propInfo = GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            SetProperty(propInfo, value);
        }

        /// <summary>
        /// Sets the given property, converting the value to the property's type. Failures are ignored.
        /// </summary>
        /// <param name="propInfo">The property to set.</param>
        /// <param name="value">The value to set.</param>
        public void SetProperty(PropertyInfo propInfo, object value)
        {
            try
            {
                if (propInfo.CanWrite)
                {
                    // Any failure, including a null property from the name lookup, a read-only
                    // conversion error or an exception thrown by the setter, is swallowed so the
                    // caller gets no signal that the value was not applied.
                    propInfo.SetValue(this, Convert.ChangeType(value, propInfo.PropertyType));
                }
            }
            catch (Exception)
            {
            }
        }

        #region Event subscriptions

        #region SubComponentsModified

        public event EventHandler<EventArgs> SubComponentsModified;

        #endregion

        /// <summary>
        /// The collection of all points that this element contains.
        /// </summary>
        [Saved]
        [DataMember(Order = 6)]
        public ScriptablePoint[] ScriptPoints
        {
            get => _scriptPoints;

            set
            {
                // Replacing the array, including with null, always raises SubComponentsModified,
                // because SubComponents exposes this same array.
                _scriptPoints = value;
                OnScriptObjectChanged();                
            }
        }

        #region ScriptsModified

        /// <summary>
        ///   Occurs when the scripts are modified.
        /// </summary>
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        #endregion

        #region SubComponents

        /// <summary>
        /// All sub-components under this containing component.
        /// </summary>
        public IEnumerable<object> SubComponents => ScriptPoints;

        #endregion

        #endregion

        public virtual bool AcceptPaste
        {
            get { return false; }
        }

        public virtual bool CanExport()
        {
            return true;
        }

        public string GetExportDataId()
        {
            // The full type name identifies exported data, so renaming or moving a derived class
            // changes its export identity.
            return GetType().FullName;
        }



        public virtual ProjectContent Export()
        {
            // The whole element is converted to project content; derived classes that cannot be
            // exported should override CanExport.
            return ProjectContentFactories.ToContent(this, null, true);
        }
    }
}
