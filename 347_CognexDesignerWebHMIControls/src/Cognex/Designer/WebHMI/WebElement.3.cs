/*
 * Base class for web HMI elements: it holds an element's position, size and lock flag, its
 * property bindings and its scripts, and is serialized as a data contract whose member order
 * follows each DataMember Order value. The X, Y, Width and Height setters skip the change while
 * the element is locked and raise a property-changed notification only when the value differs.
 * Script calls are forwarded to a private script collection whose ScriptsModified events are
 * re-raised with this element as sender. Export turns the element into project content and uses
 * its GUID as the export identifier.
 */
namespace Cognex.Designer.WebHMI
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Bindings;
    using Cognex.Designer.Core.Expressions;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.Controls.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Linq.Expressions;
    
    [DataContract]
    public abstract class WebElement : ProjectComponentContainer, IWebElement
    {
        /// <summary>
        /// Backing value for IProjectComponent.Name, which is read only while Handle is null;
        /// AddBinding also passes it to PropertyNameMapper.
        /// </summary>
        private string name;
        /// <summary>
        /// Keyed by bound property name, so each property holds at most one binding.
        /// </summary>
        private Dictionary<string, BindingDescriptor> bindings = new Dictionary<string, BindingDescriptor>();
        private ScriptObjectCollection scriptObjectCollection;
        private ScriptablePoint[] scriptPoints;
        private double x;
        private double y;
        private double width;
        private double height;
        private bool isLock;

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <returns>The unique identifier.</returns>
        [Saved]
        [DataMember(Order = 0)]
        public virtual string GUID { get; set; }

        /// <summary>
        /// Reads the handle's short name once a Handle exists, yet the setter always writes the
        /// field, so a written name is returned only while Handle is null.
        /// </summary>
        string IProjectComponent.Name
        {
            get => Handle != null ? Handle.ShortName : name;
            set => name = value;
        }

        public override void Registered()
        {
            // Hands the current Handle to the script collection before base registration
            // completes, so scripts run under this element's handle.
            scriptObjects.ScriptOwnerHandle = Handle;

            base.Registered();
        }

        /// <summary>
        /// Returns true if the control is enabled
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// CallerMemberName supplies the caller's name, so a call from the X setter raises a change
        /// for "X".
        /// </summary>
        protected virtual void NotifyChange([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        #region Bindable Properties

        /// <summary>
        /// Gets the <see cref="BindingDescriptor" />s used by the current element.
        /// </summary>
        /// <value>The binding descriptors.</value>
        public BindingDescriptor[] Bindings => bindings.Values.ToArray();

        /// <summary>
        /// Replaces any existing binding for the property, so the last call wins. A legacy property
        /// name for this element is first mapped to its new name, and that mapped name is both the
        /// key and the name given to the WebElementBinding.
        /// </summary>
        public void AddBinding(string propertyName, ExpressionData expression)
        {
            //backwards compatibility
            if (PropertyNameMapper.ControlPropertyChanged(name, propertyName))
            {
                propertyName = PropertyNameMapper.NewPropertyName(name, propertyName);
            }

            // The existing entry has to be removed first because Dictionary.Add throws on a
            // duplicate key.
            if (bindings.ContainsKey(propertyName))
            {
                bindings.Remove(propertyName);
            }

            bindings.Add(propertyName, new BindingDescriptor
            {
                BoundPropertyName = propertyName,
                Expression = expression,
                Binding = new WebElementBinding(this, propertyName, expression)
            });
        }

        /// <summary>
        /// Returns null when no binding exists; no legacy-name mapping is applied, so lookups must
        /// use the mapped name.
        /// </summary>
        public BindingDescriptor GetBinding(string name)
        {
            bindings.TryGetValue(name, out var bindingDescriptor);
            return bindingDescriptor;
        }

        /// <summary>
        /// Does nothing when the property has no binding.
        /// </summary>
        public void RemoveBinding(string propertyName)
        {
            if (bindings.ContainsKey(propertyName))
            {
                bindings.Remove(propertyName);
            }
        }
        #endregion

        #region Scripting
        /// <summary>
        /// The setter moves the ScriptsModified subscription from the old collection to the new
        /// one, so only the current collection's events reach this element.
        /// </summary>
        private ScriptObjectCollection scriptObjects
        {
            get => scriptObjectCollection;
            set
            {
                if (scriptObjectCollection != null)
                {
                    scriptObjectCollection.ScriptsModified -= OnScriptObjectsModified;
                }

                scriptObjectCollection = value;

                if (scriptObjectCollection != null)
                {
                    scriptObjectCollection.ScriptsModified += OnScriptObjectsModified;
                }
            }
        }

        private void OnScriptObjectsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            // Re-raises with this element as sender and passes the same event arguments through.
            ScriptsModified?.Invoke(this, e);
        }

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        [Saved]
        [DataMember(Order = 6)]
        public ScriptablePoint[] ScriptPoints
        {
            // Replaces null with an empty array and stores it, so this getter and SubComponents
            // never return null.
            get => scriptPoints ?? (this.scriptPoints = new ScriptablePoint[0]);
            set
            {
                scriptPoints = value;
                // Raises SubComponentsModified on every assignment, even when the same array is
                // assigned again.
                OnSubComponentsModified();
            }
        }

        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            scriptObjects.AttachScript(scriptName, script, scriptDefinition);
        }

        public void DetachScript(string scriptName)
        {
            scriptObjects.DetachScript(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return scriptObjects.GetScript(scriptName);
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return scriptObjects.GetDefinition(scriptName);
        }

        /// <summary>
        /// Passes the handle's short name, or an empty string without a handle, to logged
        /// execution. Returns null without running anything when no collection is set; otherwise it
        /// refreshes the owner handle and returns the script's result.
        /// </summary>
        public object RunScript(string scriptName, params object[] args)
        {
            string type = string.Empty;

            if (Handle != null)
            {
                type = Handle.ShortName;
            }

            if (scriptObjects == null)
            {
                return null;
            }

            scriptObjects.ScriptOwnerHandle = Handle;

            return scriptObjects.RunScriptWithLogging(scriptName, args, type);
        }
        #endregion

        #region Sub-Component Management

        private void OnSubComponentsModified()
        {
            SubComponentsModified?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> SubComponentsModified;
        /// <summary>
        /// The scriptable points are the only sub-components.
        /// </summary>
        public IEnumerable<object> SubComponents => ScriptPoints;
        #endregion

        #region Web-Designer Properties
        [Saved]
        [DataMember(Order = 1)]
        [Editable(default)]
        [Cognex.Designer.Core.Category(typeof(Resources), "Common")]
        [Cognex.Designer.Core.DisplayName("X")]
        [Cognex.Designer.Core.Bindable]
        public virtual double X
        {
            get => x;
            set
            {
                // The lock is checked before equality, so a locked element silently keeps its
                // value.
                if (IsLocked)
                {
                    return;
                }
                // object.Equals compares the boxed doubles, which treats NaN as equal to NaN, so
                // assigning NaN twice notifies only once.
                if (object.Equals(value, x))
                {
                    return;
                }
                this.x = value;
                NotifyChange();
            }
        }

        [Saved]
        [DataMember(Order = 2)]
        [Editable(default)]
        [Cognex.Designer.Core.Category(typeof(Resources), "Common")]
        [Cognex.Designer.Core.DisplayName("Y")]
        [Cognex.Designer.Core.Bindable]
        public virtual double Y
        {
            get => y;
            set
            {
                if (IsLocked)
                {
                    return;
                }
                if (object.Equals(value, y))
                {
                    return;
                }
                this.y = value;
                this.NotifyChange();
            }
        }

        [Saved]
        [DataMember(Order = 3)]
        [Editable(default)]
        [Cognex.Designer.Core.Category(typeof(Resources), "Common")]
        [Cognex.Designer.Core.DisplayName("Width")]
        [Cognex.Designer.Core.Bindable]
        public virtual double Width
        {
            get => width;
            set
            {
                // Clamping happens before the lock and equality checks, so 150000 becomes 99999
                // and is then compared with the stored width.
                value = NormalizeLength(value);
                if (IsLocked)
                {
                    return;
                }
                if (object.Equals(value, width))
                {
                    return;
                }
                this.width = value;
                this.NotifyChange();
            }
        }

        [Saved]
        [DataMember(Order = 4)]
        [Editable(default)]
        [Cognex.Designer.Core.Category(typeof(Resources), "Common")]
        [Cognex.Designer.Core.DisplayName("Height")]
        [Cognex.Designer.Core.Bindable]
        public virtual double Height
        {
            get => height;
            set
            {
                // Same clamping as Width; for example, -250000 becomes -99999 before the
                // comparison.
                value = NormalizeLength(value);
                if (IsLocked)
                {
                    return;
                }
                if (object.Equals(value, height))
                {
                    return;
                }
                this.height = value;
                this.NotifyChange();
            }
        }

        /// <summary>
        /// Clamps to the range -99999 to 99999. NaN fails both comparisons and is returned
        /// unchanged.
        /// </summary>
        private static double NormalizeLength(double value)
            => value < -99999 ? -99999 : value > 99999 ? 99999 : value;

        /// <summary>
        /// A plain property with no change notification and no Saved or DataMember attribute.
        /// </summary>
        public virtual double Rotation { get; set; }

        /// <summary>
        /// The rotation center is the element's X, Y position rather than its midpoint.
        /// </summary>
        public double RotationCenterX => X;

        public double RotationCenterY => Y;

        /// <summary>
        /// Offsets are cast to int, which truncates toward zero, so 2.7 moves by 2 and -2.7 by -2.
        /// Each axis goes through its setter, so a move can raise two notifications.
        /// </summary>
        public virtual void Move(double xOffset, double yOffset)
        {
            if (IsLocked)
            {
                return;
            }
            X = RotationCenterX + (int)xOffset;
            Y = RotationCenterY + (int)yOffset;
        }

        [Saved]
        [DataMember(Order = 5)]
        public bool IsLocked
        {
            get => isLock;
            set
            {
                // Notifies only when the lock state actually changes.
                if (object.Equals(value, isLock))
                {
                    return;
                }

                isLock = value;
                this.NotifyChange();
            }
        }
        #endregion

        #region IPropertyContainer

        /// <summary>
        /// Set Web Element properties
        /// </summary>
        public void SetProperty(string propertyName, object value)
        {
            // Only public instance properties are found. An unknown name yields null, and the
            // exception this causes in the overload below is swallowed, so nothing is set.
            var propInfo = this.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            SetProperty(propInfo, value);
        }

        /// <summary>
        /// Set Web Element Properties
        /// </summary>
        public void SetProperty(PropertyInfo propInfo, object value)
        {
            try
            {
                if (propInfo.CanWrite)
                {
                    // Convert.ChangeType converts the value to the property's type, so the string
                    // "12.5" becomes a double for Width. The assignment still runs through the
                    // setter, so locking and clamping apply, and any conversion failure is
                    // ignored.
                    propInfo.SetValue(this, Convert.ChangeType(value, propInfo.PropertyType));
                }
            }
            catch (Exception)
            {
                // Ignore errors
            }
        }
        #endregion

        #region IDataTransferable

        public virtual bool CanExport()
        {
            return true;
        }

        /// <summary>
        /// Both defaults are false, and derived elements may override them.
        /// </summary>
        public virtual bool AcceptDesignerPaste => false;

        public virtual bool HandleNavigationKey => false;

        /// <summary>
        /// The GUID serves as the identity of exported data.
        /// </summary>
        public string GetExportDataId()
        {
            return this.GUID;
        }

        public virtual ProjectContent Export(ExportContext context)
        {
            return ProjectContentFactories.ToContent(this, null, true);
        }
        #endregion
    }
}
