using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using System.Linq;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.WebHMI.Controls;
using PropertyNameMapper = Cognex.Designer.WebHMI.Controls.PropertyNameMapper;
using Cognex.Designer.WebHMI.Controls.Properties;
using System.Reflection;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.WebHMI
{
    /// <summary>
    /// Represents an element of a web HMI page.
    /// </summary>
    [DataContract]
    public abstract partial class WebElement : ProjectComponentContainer, IWebElement, IRectangle, IApplicationComponent, System.ComponentModel.INotifyPropertyChanged, IExportable, IProjectComponent, IWebComponent, IProjectComponentContainer, IBindableObject, IScriptableObject, ISubComponentContainer
    {
        #region IWebElement members

        [Saved]
        [DataMember(Order = 0)]
        public virtual string GUID { get; set; }

        /// <summary>
        /// Once a handle exists its ShortName is the name. Values set through this interface are
        /// kept in guidName and are only returned while there is no handle.
        /// </summary>
        string IProjectComponent.Name { get => Handle != null ? Handle.ShortName : guidName; set => guidName = value; }

        /// <inheritdoc />
        public override void Registered()
        {
            // The owner handle is given to the script collection before base registration
            // continues. RunScript sets it again in case the handle has changed since.
            this.scriptObjects.ScriptOwnerHandle = this.Handle;
            base.Registered();
        }

        #endregion

        #region NotifyChange

        /// <inheritdoc />
        protected virtual void NotifyChange([System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
        {
            this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Bindable properties

        /// <summary>
        /// Enabled property.
        /// </summary>
        public bool Enabled { get => enabled; set => enabled = value; }

        #endregion
        #region IBindableObject Members

        /// <inheritdoc />
        public BindingDescriptor[] Bindings
        {
            get { return bindingsBackingField.Values.ToArray(); }
        }

        /// <summary>
        /// Adds a binding to the object based on the given property and expression.
        /// </summary>
        /// <param name="propertyName">Name of the property for the binding</param>
        /// <param name="expression">Expression data for the binding</param>
        public void AddBinding(string propertyName, ExpressionData expression)
        {
            // Check for a mapped property name otherwise use default name
            if (PropertyNameMapper.ControlPropertyChanged(guidName, propertyName))
            {
                // The mapped name becomes the dictionary key as well as the bound property name.
                // GetBinding and RemoveBinding use the name exactly as given, so a caller using
                // the old name will not find this binding.
                propertyName = PropertyNameMapper.NewPropertyName(guidName, propertyName);
            }
            // If already bound remove the old binding
            if (bindingsBackingField.ContainsKey(propertyName))
            {
                bindingsBackingField.Remove(propertyName);
            }
            // Create a new binding for the given expression
            this.bindingsBackingField.Add(propertyName,
                new BindingDescriptor
                {
                    BoundPropertyName = propertyName,
                    Expression = expression,
                    Binding = new WebElementBinding(this, propertyName, expression)
                });
        }

        /// <inheritdoc />
        public BindingDescriptor GetBinding(string name)
        {
            BindingDescriptor binding;
            // Returns null when the property has no binding; callers must check for it.
            bindingsBackingField.TryGetValue(name, out binding);
            return binding;
        }

        /// <summary>
        /// Removes the bounding for the given property.
        /// </summary>
        /// <param name="propertyName">Name of the property to remove binding for</param>
        public void RemoveBinding(string propertyName)
        {
            // Check if the binding exists
            if (bindingsBackingField.ContainsKey(propertyName))
            {
                // Remove bindingsBackingField
                bindingsBackingField.Remove(propertyName);
            }
        }
        #endregion
        #region IScriptableObject Members

        /// <summary>
        /// Gets or sets the script collection of this object.
        /// </summary>
        private ScriptObjectCollection ScriptObjects
        {
            get
            {
                return scriptObjects;
            }
            // Synchronized locks on this instance, so two threads cannot swap the collection and
            // its event subscription at the same time. The getter takes no lock.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // The handler is moved from the old collection to the new one. Without this step
                // the old collection would keep raising ScriptsModified for this element, and the
                // new one would never raise it.
                if (scriptObjects != null)
                {
                    scriptObjects.ScriptsModified -= OnScriptsModified;
                }

                scriptObjects = value;

                if (scriptObjects != null)
                {
                    scriptObjects.ScriptsModified += OnScriptsModified;
                }
            }
        }

        /// <summary>
        /// Delegate for Scripts modified event.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Details of what was modified</param>
        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            // The delegate is copied into a local first, so a subscriber leaving between the null
            // check and the call cannot cause a NullReferenceException.
            EventHandler<ScriptReferenceModifiedEventArgs> handler = ScriptsModified;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when scripts are modified.
        /// </summary>
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        /// <summary>
        /// Gets or sets scripts points for this object.
        /// </summary>
        [Saved]
        [DataMember(Order = 6)]
        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                return scriptPoints;
            }
            set
            {
                // Assigning script points, even the same array again, always raises
                // SubComponentsModified.
                scriptPoints = value;
                OnSubComponentsModified();
            }
        }

        /// <inheritdoc />
        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            this.ScriptObjects.AttachScript(scriptName, script, scriptDefinition);
        }

        /// <inheritdoc />
        public void DetachScript(string scriptName)
        {
            this.ScriptObjects.DetachScript(scriptName);
        }

        /// <inheritdoc />
        public IScriptObject GetScript(string scriptName)
        {
            return (IScriptObject)ScriptObjects.GetScript(scriptName);
        }

        /// <inheritdoc />
        public IScriptDefinition GetDefinition(string scriptName)
        {
            return (IScriptDefinition)ScriptObjects.GetDefinition(scriptName);
        }

        /// <inheritdoc />
        public object RunScript(string scriptName, params object[] args)
        {
            // Scripts that run before the element has a handle are logged with an empty context.
            string _context;
            if (this.Handle != null)
            {
                _context = this.Handle.ShortName;
            }
            else
            {
                _context = string.Empty;
            }

            // With no script collection, running a script does nothing and returns null. Attach,
            // detach and lookup have no such check and go straight to ScriptObjects.
            if (this.ScriptObjects != null)
            {
                ScriptObjects.ScriptOwnerHandle = this.Handle;
                return ScriptObjects.RunScriptWithLogging(scriptName, args, _context);
            }

            return null;
        }

        #endregion
        #region ISubComponentContainer Members

        private void OnSubComponentsModified()
        {
            EventHandler<EventArgs> handler = SubComponentsModified;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the sub components are modified.
        /// </summary>
        public event EventHandler<EventArgs> SubComponentsModified;

        /// <summary>
        /// Gets the sub components of this object.
        /// </summary>
        public IEnumerable<object> SubComponents
        {
            get
            {
                // This is null until ScriptPoints has been assigned.
                return ScriptPoints;
            }
        }

        #endregion
        #region Location

        /// <summary>
        /// Gets or sets the X value for this web element.
        /// </summary>
        [Saved]
        [DataMember(Order = 1)]
        [Category(typeof(Resources), nameof(Resources.Common))]
        [DisplayName("X")]
        [Editable(EditMode.None)]
        [Bindable]
        public virtual double X
        {
            get
            {
                return x;
            }
            set
            {
                // A locked element drops every assignment without notice, including assignments
                // from bindings and from SetProperty, so the caller cannot tell the value was
                // refused.
                if (IsLocked)
                {
                    return;
                }

                // Assigning the same value returns before NotifyChange, so listeners only hear
                // about real changes.
                if (Equals(value, x))
                {
                    return;
                }

                x = value;
                NotifyChange(nameof(X));
            }
        }

        /// <summary>
        /// Gets or sets the Y value for this web element.
        /// </summary>
        [Category(typeof(Resources), nameof(Resources.Common))]
        [Bindable]
        [Editable(EditMode.None)]
        [DataMember(Order = 2)]
        [Saved]
        [DisplayName("Y")]
        public virtual double Y
        {
            get
            {
                return y;
            }
            set
            {
                if (IsLocked)
                {
                    return;
                }

                if (Equals(value, y))
                {
                    return;
                }

                y = value;
                NotifyChange(nameof(Y));
            }
        }

        private static double ClampValue(double value)
        {
            // Keeps a value within [-99999, 99999]: 123456 becomes 99999 and -200000 becomes
            // -99999. Negative sizes still pass unchanged, and NaN passes through because both
            // comparisons are false.
            return value < -99999 ? -99999 : (value > 99999 ? 99999 : value);
        }

        /// <summary>
        /// Gets or sets the width for the web element, between -99999 and 99999.
        /// </summary>
        [Category(typeof(Resources), nameof(Resources.Common))]
        [DisplayName("Width")]
        [DataMember(Order = 3)]
        [Saved]
        [Bindable]
        [Editable(EditMode.None)]
        public virtual double Width
        {
            get
            {
                return width;
            }
            set
            {
                if (IsLocked)
                {
                    return;
                }

                // Clamping comes before the equality check. A value beyond the range that clamps
                // to the current width, such as 150000 when width is already 99999, raises no
                // change notification.
                value = ClampValue(value);

                if (Equals(value, width))
                {
                    return;
                }

                width = value;
                NotifyChange(nameof(Width));
            }
        }

        /// <summary>
        /// Gets or sets the height for the web element, between -99999 and 99999.
        /// </summary>
        [Editable(EditMode.None)]
        [Category(typeof(Resources), nameof(Resources.Common))]
        [DisplayName("Height")]
        [DataMember(Order = 4)]
        [Saved]
        [Bindable]
        public virtual double Height
        {
            get
            {
                return height;
            }
            set
            {
                if (IsLocked)
                {
                    return;
                }

                value = ClampValue(value);

                if (Equals(value, height))
                {
                    return;
                }

                height = value;
                NotifyChange(nameof(Height));
            }
        }

        /// <summary>
        /// Gets or sets the rotation for the animated element.
        /// </summary>
        public virtual double Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                // Rotation ignores IsLocked and raises no change notification.
                rotation = value;
            }
        }

        /// <summary>
        /// Gets the rotation Offset for the animated element.
        /// </summary>
        public double RotationCenterX => X;

        /// <summary>
        /// Gets the rotation Offset for the animated element.
        /// </summary>
        public double RotationCenterY => Y;

        /// <summary>
        /// Offsets this component <see cref="X"/> and <see cref="Y"/> by given amounts.
        /// </summary>
        /// <param name="xOffset">X position offset value.</param>
        /// <param name="yOffset">Y position offset value.</param>
        public virtual void Move(double xOffset, double yOffset)
        {
            if (IsLocked)
            {
                return;
            }

            // Offsets are cast to int before adding, so fractional parts are dropped toward zero:
            // Move(2.7, -1.9) adds 2 and -1. The X and Y setters run afterwards, so a locked
            // element ignores them too.
            X = X + (int)xOffset;
            Y = Y + (int)yOffset;
        }

        #endregion

        #region Other

        /// <inheritdoc />
        [Saved]
        [DataMember(Order = 5)]
        public bool IsLocked
        {
            get
            {
                return isLocked;
            }
            set
            {
                if (Equals(value, isLocked))
                {
                    return;
                }

                isLocked = value;
                NotifyChange(nameof(IsLocked));
            }
        }

        #endregion

        #region SetProperty
        /// <summary>
        /// Sets the value for the given property.
        /// Type conversion is handled internally.
        /// </summary>
        /// <param name="propertyName">Name of the property to set</param>
        /// <param name="value">Value for the property</param>
        public void SetProperty(string propertyName, object value)
        {
            // Determine the properties info for the property named
            PropertyInfo propInfo = this.GetType().GetProperty(propertyName,
                                                                    BindingFlags.Public | BindingFlags.Instance);
            // Call overload to handle the rest
            SetProperty(propInfo, value);
        }

        /// <summary>
        /// Sets the value for the given property.
        /// </summary>
        /// <param name="propInfo">System.Reflection.PropertyInfo for the property to set</param>
        /// <param name="value">Value for the property</param>
        public void SetProperty(PropertyInfo propInfo, object value)
        {
            // Every failure is swallowed: an unknown or read-only property, a value that cannot be
            // converted (Convert.ChangeType requires IConvertible), and an exception from the
            // setter. A call that has no effect gives no sign of it.
            try
            {
                // Make sure the property is valid
                if (propInfo != null && propInfo.CanWrite)
                {
                    // Try to the convert the given type into the type of the property
                    propInfo.SetValue(this, Convert.ChangeType(value, propInfo.PropertyType));
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region IExportable Members

        /// <inheritdoc />
        public virtual bool CanExport()
        {
            return true;
        }

        /// <inheritdoc />
        public virtual bool AcceptDesignerPaste => false;

        /// <inheritdoc />
        public virtual bool HandleNavigationKey => false;

        /// <inheritdoc />
        public string GetExportDataId()
        {
            // Every subclass returns the same id, so exported data does not record which derived
            // element it came from.
            return nameof(WebElement);
        }

        /// <summary>
        /// Exports this element as project content.
        /// </summary>
        public virtual ProjectContent Export()
        {
            return (ProjectContent)ProjectContentFactories.ToContent(this, null, true);
        }

        #endregion
    }
}
