/*
 * Abstract base for web HMI elements that bundles four concerns on one object. Geometry setters
 * honor a lock flag and raise change notifications. Bindings are kept one per property name.
 * Scripts are hosted through a script collection whose modification events are re-raised by the
 * element. Auto tag binding is driven by an AutoTagBindTargetAttribute read from the concrete
 * class. Registered and RunScript both push the element's handle into the script collection before
 * scripts run, and BindToTag funnels into AddBinding, so it inherits that method's name remapping
 * and replacement rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;

using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;

using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI
{
    /// <summary>
    /// Cognex.Designer.WebHMI.WebElement
    /// </summary>
    [DataContract]
    public abstract class WebElement : ProjectComponentContainer, IWebElement, IRectangle, IApplicationComponent, System.ComponentModel.INotifyPropertyChanged, IExportable, IProjectComponent, IWebComponent, IProjectComponentContainer, IBindableObject, IScriptableObject, ISubComponentContainer, IAutoTagBindTarget
    {
        #region Autobinding Extensions

        /// <summary>
        ///  Our extensions to the Autobind feature.
        /// </summary>
        AutoTagBindTargetAttribute tagBindingRules;

		#endregion

		#region IWebElement Members
		/// <summary>
		/// The ExportDataId required for when copying and pasting elements on the web hmi control page.
		/// </summary>
		public const string ExportDataId = "WebHMIControl.Element";
        /// <summary>
        /// Backing field for GUID; its setter skips equal values and, unlike the geometry setters,
        /// raises no change notification.
        /// </summary>
        string guid;
        private string name;

        [DataMember(Order = 0)]
        [Saved]
        public virtual string GUID
        {
            get
            {
                return guid;
            }
            set
            {
                if (object.Equals(value, guid))
					return;
				guid = value;
            }
        }
        #endregion

        #region IWebElement Members


        /// <summary>
        /// When a handle exists its ShortName wins on read and the stored name is ignored, but the
        /// setter always writes the local field, which AddBinding uses for name remapping.
        /// </summary>
        string IProjectComponent.Name
        {
            get
            {
                if (((IProjectComponent)this).Handle != null)
                    return this.Handle.ShortName;
                else
                    return name;
  
            }
            set
            {
                name = value;
            }
        }
        #endregion

        #region IApplicationComponent Members

        public override void Registered()
        {
            base.Registered();
            // The script collection needs the owner handle so scripts run against this element
            // once it is registered.
            scriptObjCol.ScriptOwnerHandle = (Cognex.Designer.Core.Handle)((IApplicationComponent)this).Handle;
        }
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Notifies interested parties that object's property has changed.
        /// </summary>
        /// <param name="propertyName">name of the changed property</param>
        protected virtual void NotifyChange([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the caller, so the X setter raises a change for "X"
            // without passing a name.
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

		#region IBindableObject Members

		/// <summary>
		/// Plain flag with no change notification and no Saved or DataMember attribute.
		/// </summary>
		bool enabled;

        /// <summary>
        /// Indicates if the element must be taken into account during the evaluation stage.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
				enabled = value;
            }
        }

        public Cognex.Designer.Core.Bindings.BindingDescriptor[] Bindings
        {
            // Returns a snapshot array, so later AddBinding or RemoveBinding calls do not alter an
            // array already handed out.
            get { return bindings.Values.ToArray(); }
        }

        /// <summary>
        /// Keyed by the final (possibly remapped) property name, which keeps at most one descriptor
        /// per property.
        /// </summary>
        readonly Dictionary<string, BindingDescriptor> bindings = new Dictionary<string, BindingDescriptor>();

        public void AddBinding(string propertyName, ExpressionData expression)
        {
			// A property name that PropertyNameMapper reports as changed for this element's local
			// name is rewritten first, so a binding given under the old name is stored under the
			// new one.
			if (PropertyNameMapper.ControlPropertyChanged(name, propertyName))
			{
				propertyName = PropertyNameMapper.NewPropertyName(name, propertyName);
			}

            // only one binding per property
			if (bindings.ContainsKey(propertyName)){
				bindings.Remove (propertyName);

			}

            // Each descriptor owns a WebElementBinding created for this element and the final
            // property name.
            bindings.Add(propertyName, new Cognex.Designer.Core.Bindings.BindingDescriptor
            {
                BoundPropertyName = propertyName,
                Expression = expression,
                Binding = new WebElementBinding(this, propertyName, expression)
            });
        }

        /// <summary>
        /// Looks up the name exactly as given, with no remapping, and returns null when no binding
        /// exists under it.
        /// </summary>
        public BindingDescriptor GetBinding(string name)
        {
            BindingDescriptor binding;
            this.bindings.TryGetValue(name, out binding);
            return binding;
        }

        public void RemoveBinding(string propertyName)
		{
            // Unknown names are a no-op, and no remapping is applied here either.
            if (bindings.ContainsKey(propertyName))
                bindings.Remove(propertyName);
        }

        #endregion


		#region IScriptableObject Members

		ScriptObjectCollection scriptObjects;

		private ScriptObjectCollection scriptObjCol
        {
            get
            { return this.scriptObjects; }
            // The setter moves the ScriptsModified subscription from the old collection to the new
            // one, so only the current collection's events are relayed; Synchronized locks on the
            // instance during the swap.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (scriptObjects != null)
                    scriptObjects.ScriptsModified -= OnScriptsModified;
                this.scriptObjects = value;
                if (scriptObjects != null)
                    scriptObjects.ScriptsModified += OnScriptsModified;
            }
        }

        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            // Re-raises with this element as sender, passing the collection's event arguments
            // through unchanged.
            var handler = ScriptsModified;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        [DataMember(Order = 6)]
        [Saved]
        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                // A null field is lazily replaced by an empty array, so SubComponents and readers
                // never get null.
                if (this.scriptPoints == null) this.scriptPoints = new ScriptablePoint[0];

                return this.scriptPoints;
            }
            set
            {
                scriptPoints = value;
                // Fires SubComponentsModified on every assignment, even when the same array is
                // assigned again.
                scheduleSubComponentsModified();
            }
        }

        private void scheduleSubComponentsModified()
        {
            var handler = SubComponentsModified;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> SubComponentsModified;

        public IEnumerable<object> SubComponents
        {
            get
            {
                return this.ScriptPoints;
            }
        }

        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            scriptObjCol.AttachScript(scriptName, script, scriptDefinition);
        }

        public void DetachScript(string scriptName)
        {
            scriptObjCol.DetachScript(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return scriptObjCol.GetScript(scriptName);
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return scriptObjCol.GetDefinition(scriptName);
        }

        public object RunScript(string scriptName, params object[] args)
        {
			string CompID = string.Empty;
			// CompID stays empty when there is no handle; otherwise it is the handle's ShortName
			// and is passed to the logging run.
			if (Handle != null)
				CompID = ((Handle)((IProjectComponent)this).Handle).ShortName;
			if (scriptObjCol != null)
            {
				// The owner handle is refreshed before each run. With no script collection the
				// method returns null without running anything.
				scriptObjCol.ScriptOwnerHandle = (Core.Handle)((IProjectComponent)this).Handle;
                return scriptObjCol.RunScriptWithLogging(scriptName, args, CompID);
            }

            return null;
        }

        ScriptablePoint[] scriptPoints;

        #endregion

        #region IRectangle Members

        [DataMember(Order = 1)]
        [DisplayName("X")]
        [Category(typeof(Controls.Properties.Resources), "Common")]
        [Bindable]
        [Editable(0)]
        [Saved]
        public virtual double X
        {
            get { return x; }
            set
            {
                // Writes are ignored while locked, and equal values return early so no
                // notification is raised; X and Y are not clamped, unlike Width and Height.
                if (IsLocked)
                    return;
                if (object.Equals(value, x))
                    return;
                x = value;
                NotifyChange();
            }
        }

        [DataMember(Order = 2)]
        [DisplayName("Y")]
        [Category(typeof(Controls.Properties.Resources), "Common")]
        [Bindable]
        [Editable(0)]
        [Saved]
        public virtual double Y
        {
            get { return y; }
            set
            {
                if (IsLocked)
                    return;
                if (object.Equals(value, y))
                    return;
                y = value;
				NotifyChange();
            }
        }

        /// <summary>
        /// Limits a size to the range -99999 to 99999; for example 150000 becomes 99999 and -200000
        /// becomes -99999. Only Width and Height use it.
        /// </summary>
        static double ClampCoordinate(double a)
        {
            if (a < -99999f)
            {
                return -99999f;
            }
            else if (a > 99999f)
            {
                return 99999f;
            }
            return a;
        }

        [DataMember(Order = 3)]
        [DisplayName("Width")]
        [Category(typeof(Controls.Properties.Resources), "Common")]
        [Bindable]
        [Editable(0)]
        [Saved]
        public virtual double Width
        {
            get { return width; }
            set
            {
                // Clamping comes before the lock and equality checks, so setting 150000 when width
                // is already 99999 counts as unchanged and raises nothing.
                value = ClampCoordinate(value);

                if (IsLocked)
                    return;
                if (object.Equals(value, width))
                    return;
                width = value;
                NotifyChange();
            }
        }

        [DataMember(Order = 4)]
        [DisplayName("Height")]
        [Category(typeof(Controls.Properties.Resources), "Common")]
        [Bindable]
        [Editable(0)]
        [Saved]
        public virtual double Height
        {
            get { return height; }
            set
            {
                value = ClampCoordinate(value);

                if (IsLocked)
                    return;
                if (object.Equals(value, height))
                    return;
                height = value;
                NotifyChange();
            }
        }

        /// <summary>
        /// Rotation is neither saved nor notified, and the rotation center is the element's X and Y
        /// point.
        /// </summary>
        public virtual double Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public double RotationCenterX
        {
            get { return X; }
        }

        public double RotationCenterY
        {
            get { return Y; }
        }

        public virtual void Move(double xOffset, double yOffset)
        {
            if (IsLocked)
                return;
            // Offsets are truncated toward zero, so Move(2.7, -1.9) shifts by 2 and -1. Going
            // through the X and Y setters also raises their notifications.
            X += (int)xOffset;
            Y += (int)yOffset;
        }

		[Saved]
		[DataMember(Order = 5)]
		public bool IsLocked
		{
			get { return isLocked; }
			// The lock flag itself is always writable, so an element can be unlocked while locked.
			set
			{
				if (object.Equals(value, isLocked))
					return;
				isLocked = value;
				NotifyChange();
			}
		}
		public void SetProperty(string propertyName, object value)
        {
            // Looks up a public instance property on the runtime type, so subclass properties are
            // reachable; unknown names are silently ignored.
            var propInfo = this.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);

			if (propInfo == null) return;

            SetProperty(propInfo, value);
        }

        public void SetProperty(PropertyInfo propInfo, object value)
        {
            try
            {
                if (propInfo.CanWrite)
                {
                    // Convert.ChangeType coerces the value to the property type, for example the
                    // string "12.5" into a double for Width. Read-only properties are skipped, and
                    // any conversion or setter exception is swallowed, leaving the property
                    // unchanged.
                    propInfo.SetValue(this, Convert.ChangeType(value, propInfo.PropertyType));
                }
            }
            catch (Exception)
            {

            }
        }

        double x, y, width, height, rotation;
        bool isLocked;

        #endregion
        #region IExportable Members
        public virtual bool CanExport()
        {
            // Every element is exportable unless a subclass overrides this.
            return true;
        }

        public virtual bool AcceptDesignerPaste
        {
            get { return false; }
        }

        public virtual bool HandleNavigationKey
        {
            get { return false; }
        }

        public string GetExportDataId()
        {
            return ExportDataId;
        }

        public virtual ProjectContent Export(ExportContext context)
        {
            // Serializes the element into project content for copy and paste under ExportDataId.
            return ProjectContentFactories.ToContent(this, null, true);
        }

        public bool IsCompatible(Type t, bool isEditable)
        {
            // Without the attribute on the class nothing is compatible. An editable request needs
            // an editable target; otherwise the result is membership of t in CompatibleTypes.
            AutoTagBindTargetAttribute abta = GetTagBindingRules();
            if (abta != null)
            {
                if (isEditable && !abta.IsEditable)
                    return false;

                if (abta.CompatibleTypes.Contains(t))
                    return true;


                return false;
            }

            return false;
        }

        public bool IsCompatible(IAutoTagBindSource selectedNode)
        {
            AutoTagBindTargetAttribute abta = GetTagBindingRules();
            if (abta != null)
            {
                // Same rules as the type-based overload, taking editability and the type from the
                // selected source node.
                if (selectedNode.IsEditable && !abta.IsEditable)
                    return false;

                return
                    abta.CompatibleTypes.Contains(selectedNode.SourceType);
            }

            return false;
        }
        public void BindToTag(string tag)
        {
            ExpressionData ed = new ExpressionData();
            AutoTagBindTargetAttribute abta = GetTagBindingRules();
            // Builds an expression such as "@SQLTag.Line1.Count" for tag "Line1.Count". It expects
            // the class to carry the attribute and binds its PropertyName through AddBinding,
            // replacing any earlier binding.
            ed.Expression = "@SQLTag." + tag;
            this.AddBinding(abta.PropertyName, ed);
        }
        protected AutoTagBindTargetAttribute GetTagBindingRules()
        {
            // Passing false for inherit means the attribute must sit on the concrete class. A
            // missing attribute leaves the cache null, so the reflection lookup repeats on every
            // call.
            if (tagBindingRules == null)
                this.tagBindingRules = this.GetType().GetCustomAttribute<AutoTagBindTargetAttribute>(false);

            return tagBindingRules;
        }
        #endregion
    }

}
