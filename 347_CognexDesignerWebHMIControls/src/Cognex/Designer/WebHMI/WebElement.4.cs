/*
 * Provides the shared base for web HMI elements. It stores position, size and lock state with
 * change notices, keeps one binding descriptor per bound property name, and forwards script calls
 * to a script collection. The X, Y, Width and Height setters skip equal values and do nothing
 * while IsLocked is true; otherwise they raise a property change through NotifyChange. The script
 * collection needs the element's handle as its owner, and both Registered and RunScript set it
 * before scripts are used. ScriptPoints also serves as the sub-component list, so assigning it
 * raises SubComponentsModified.
 */
namespace Cognex.Designer.WebHMI {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Serialization;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Expressions;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Bindings;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.WebHMI.Controls;


   [DataContract]
   public abstract class WebElement : ProjectComponentContainer, IWebElement, IProjectComponent, IExportable, IBindableObject, IScriptableObject, ISubComponentContainer {
      /// <summary>
      /// Name used while the element has no handle; AddBinding also passes it to PropertyNameMapper
      /// as the element name.
      /// </summary>
      private string iName;
      /// <summary>
      /// Keyed by bound property name, so a property has at most one binding and adding another
      /// replaces it.
      /// </summary>
      private Dictionary<string, BindingDescriptor> bindings = new Dictionary<string, BindingDescriptor>();
      /// <summary>
      /// Registered uses this field without a null check, so it must be assigned through Scripts
      /// before registration.
      /// </summary>
      private ScriptObjectCollection scripts;
      /// <summary>
      /// Backing delegate for ScriptsModified, updated with compare-and-swap loops instead of a
      /// lock.
      /// </summary>
      private EventHandler<ScriptReferenceModifiedEventArgs> scriptsModified;
      private ScriptablePoint[] scriptPoints;
      private EventHandler<EventArgs> subComponentsModified;
      private double x;
      private double y;
      private double width;
      private double height;
      private double rotation;
      private bool isLocked;

      [SavedAttribute, DataMember(Order = 0)]
      public virtual String GUID { get; set; }

      /// <summary>
      /// A registered element reports its handle's ShortName, and the setter only writes iName, so
      /// a rename is not visible while a handle exists.
      /// </summary>
      string IProjectComponent.Name {
         get {
            if (this.Handle != null)
               return this.Handle.ShortName;

            return iName;
         }
         set {
            iName = value;
         }
      }

      [MethodImpl( MethodImplOptions.NoInlining )]
      public override void Registered() {
         // The owner handle goes to the script collection before base registration runs, so
         // scripts see their owner from the start.
         this.scripts.ScriptOwnerHandle = this.Handle;
         base.Registered();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected virtual void NotifyChange([CallerMemberName] string propertyName = null) {
         // Because of CallerMemberName, a setter that calls NotifyChange() with no argument raises
         // the event under its own name, for example "X" from the X setter.
         this.OnPropertyChanged( new System.ComponentModel.PropertyChangedEventArgs(propertyName) );
      }

      /// <summary>
      /// Enables or disables the element.
      /// </summary>
      public bool Enabled { get; set; }


      /// <summary>
      /// Element bindings.
      /// </summary>
      public BindingDescriptor[] Bindings {
         // Returns a new array on each call, in the dictionary's enumeration order.
         get { return bindings.Values.ToArray(); }
      }


      #region BINDING_CODE

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void AddBinding(string propertyName, ExpressionData expression) {
         // When the mapper reports a changed property name for this element, the binding is stored
         // under the new name. GetBinding and RemoveBinding use the name exactly as given.
         if (PropertyNameMapper.ControlPropertyChanged(iName, propertyName))
            propertyName = PropertyNameMapper.NewPropertyName(iName, propertyName);

         // The old entry is removed first, because Dictionary.Add throws on a duplicate key.
         if (bindings.ContainsKey(propertyName)) {
            bindings.Remove(propertyName);
         }

         bindings.Add(propertyName,
                new BindingDescriptor
                {
                    BoundPropertyName = propertyName,
                    Expression = expression,
                    Binding = new WebElementBinding(this, propertyName, expression)
                 }
         );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public BindingDescriptor GetBinding(string name) {
         BindingDescriptor result;
         // TryGetValue leaves result null when the name is absent, so unknown names return null.
         bindings.TryGetValue(name, out result);
         return result;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void RemoveBinding(string propertyName) {

         // Removing a name that has no binding does nothing.
         if (bindings.ContainsKey(propertyName)) {
            bindings.Remove(propertyName);
         }
      }

      #endregion BINDING_CODE


      #region SCRIPTING_CODE

      private ScriptObjectCollection Scripts {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            return this.scripts;
         }
         // Synchronized locks the instance while the collection is swapped. Unsubscribing the old
         // collection stops its events from reaching this element.
         [MethodImpl(MethodImplOptions.Synchronized|MethodImplOptions.NoInlining)]
         set {
            if (this.scripts != null) {
               this.scripts.ScriptsModified -= new EventHandler<ScriptReferenceModifiedEventArgs>(this.OnScriptsModified);
            }
            this.scripts = value;
            if (this.scripts != null) {
               this.scripts.ScriptsModified += new EventHandler<ScriptReferenceModifiedEventArgs>(this.OnScriptsModified);
            }
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e) {
         // The delegate is copied to a local first, so a concurrent unsubscribe cannot null it
         // between the check and the call. Subscribers receive this element as the sender.
         EventHandler<ScriptReferenceModifiedEventArgs> displayModeChanged = this.scriptsModified;
         if (displayModeChanged != null) displayModeChanged(this, e);
      }


      /// <summary>
      /// Occurs when a script is added or removed.
      /// </summary>
      public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified {
         add {
            EventHandler<ScriptReferenceModifiedEventArgs> displayModeChanged = this.scriptsModified;
            EventHandler<ScriptReferenceModifiedEventArgs> prev;
            // Combines the handler with a snapshot and publishes the result only if the field
            // still holds that snapshot; otherwise it retries with the value CompareExchange
            // returned.
            do {
               prev = displayModeChanged;
               var temp = (EventHandler<ScriptReferenceModifiedEventArgs>)Delegate.Combine(prev, value);
               displayModeChanged = System.Threading.Interlocked.CompareExchange(ref this.scriptsModified, temp, prev);
            } while (displayModeChanged != prev);
         }
         remove {
            EventHandler<ScriptReferenceModifiedEventArgs> displayModeChanged = this.scriptsModified;
            EventHandler<ScriptReferenceModifiedEventArgs> prev;
            // Same retry loop as add, using Delegate.Remove.
            do {
               prev = displayModeChanged;
               var temp = (EventHandler<ScriptReferenceModifiedEventArgs>)Delegate.Remove(prev, value);
               displayModeChanged = System.Threading.Interlocked.CompareExchange(ref this.scriptsModified, temp, prev);
            } while (displayModeChanged != prev);
         }
      }

      [SavedAttribute, DataMember(Order = 6)]
      public ScriptablePoint[] ScriptPoints {
         get {
            return this.scriptPoints;
         }
         set {
            this.scriptPoints = value;
            // Only assigning a new array raises the event; changing items inside the existing
            // array does not.
            OnSubComponentsModified();
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition) {
         // Unlike RunScript, these forwarding methods do not check for a missing collection.
         this.Scripts.AttachScript(scriptName, script, scriptDefinition);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void DetachScript(string scriptName) {
         this.Scripts.DetachScript(scriptName);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public IScriptObject GetScript(string scriptName) {
         return this.Scripts.GetScript(scriptName);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public IScriptDefinition GetDefinition(string scriptName) {
         return this.Scripts.GetDefinition(scriptName);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public object RunScript(string scriptName, params object[] args) {
         // An unregistered element logs script runs with an empty owner name.
         string ownerName = string.Empty;
         if (this.Handle != null) {
            ownerName = this.Handle.ShortName;
         }
         if (this.Scripts != null) {
            // The owner handle is refreshed on every run, so the collection always logs and runs
            // under the current handle.
            this.Scripts.ScriptOwnerHandle = this.Handle;
            return this.Scripts.RunScriptWithLogging(scriptName, args, ownerName);
         }
         return null;
      }
      #endregion SCRIPTING_CODE


      #region SUBCOMPONENT_CODE

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void OnSubComponentsModified() {
         EventHandler<EventArgs> subComponentsModifiedEvent = this.subComponentsModified;
         if (subComponentsModifiedEvent != null) subComponentsModifiedEvent(this, EventArgs.Empty);
      }


      /// <summary>
      /// Occurs when sub components are modified.
      /// </summary>
      public event EventHandler<EventArgs> SubComponentsModified {
         add {
            EventHandler<EventArgs> subComponentsModifiedEvent = this.subComponentsModified;
            EventHandler<EventArgs> prev;
            do {
               prev = subComponentsModifiedEvent;
               var temp = (EventHandler<EventArgs>)Delegate.Combine(prev, value);
               subComponentsModifiedEvent = System.Threading.Interlocked.CompareExchange(ref this.subComponentsModified, temp, prev);
            } while (subComponentsModifiedEvent != prev);
         }
         remove {
            EventHandler<EventArgs> subComponentsModifiedEvent = this.subComponentsModified;
            EventHandler<EventArgs> prev;
            do {
               prev = subComponentsModifiedEvent;
               var temp = (EventHandler<EventArgs>)Delegate.Remove(prev, value);
               subComponentsModifiedEvent = System.Threading.Interlocked.CompareExchange(ref this.subComponentsModified, temp, prev);
            } while (subComponentsModifiedEvent != prev);
         }
      }


      public IEnumerable<object> SubComponents {
         // The sub-components are exactly the script points array, which may be null.
         get { return this.ScriptPoints; }
      }
      #endregion SUBCOMPONENT_CODE


      /// <summary>
      /// X coordinate
      /// </summary>
      [SavedAttribute, DataMember(Order = 1), Bindable, DisplayName("X")]
      [Category(typeof(Controls.Properties.Resources), "Common")]
      [Editable(EditableState.EditableAndVisible)]
      public virtual double X {
         get { return this.x; }
         set {
            // object.Equals on boxed doubles treats NaN as equal to NaN, unlike ==, so setting NaN
            // twice raises only one notice.
            if (!object.Equals(value, this.x)) {
               // While the element is locked, new values are dropped without any notice.
               if (!IsLocked) {
                  this.x = value;
                  this.NotifyChange();
               }
            }
         }
      }

      /// <summary>
      /// Y coordinate
      /// </summary>
      [SavedAttribute, DataMember(Order = 2), Bindable, DisplayName("Y")]
      [Category(typeof(Controls.Properties.Resources), "Common")]
      [Editable(EditableState.EditableAndVisible)]
      public virtual double Y {
         get { return this.y; }
         set {
            if (!object.Equals(value, this.y)) {
               if (!IsLocked) {
                  this.y = value;
                  this.NotifyChange();
               }
            }
         }
      }


      /// <summary>Gets or sets the width.</summary>
      /// <value>The width.</value>
      [SavedAttribute, DataMember(Order = 3), Bindable, DisplayName("Width")]
      [Category(typeof(Controls.Properties.Resources), "Common")]
      [Editable(EditableState.EditableAndVisible)]
      public virtual double Width {
         get { return this.width; }
         set {
            // Clamping happens before the comparison. For example, 150000 becomes 99999, and if
            // the width is already 99999 no notice is raised.
            value = Clamp( value );
            if (!object.Equals(value, this.width)) {
               if (IsLocked) return;
               this.width = value;
               this.NotifyChange();
            }
         }
      }


      /// <summary>Gets or sets the height.</summary>
      /// <value>The height.</value>
      [SavedAttribute, DataMember(Order = 4), Bindable, DisplayName("Height")]
      [Category(typeof(Controls.Properties.Resources), "Common")]
      [Editable(EditableState.EditableAndVisible)]
      public virtual double Height {
         get { return this.height; }
         set {
            // Same clamping and lock rule as Width.
            value = Clamp( value );
            if (!object.Equals(value, this.height)) {
               if (IsLocked) return;
               this.height = value;
               this.NotifyChange();
            }
         }
      }

      /// <summary>
      /// Rotation ignores IsLocked, raises no change notice and has no saved or data member
      /// attribute.
      /// </summary>
      public virtual double Rotation {
         get { return this.rotation; }
         set {
            this.rotation = value;
         }
      }
      /// <summary>
      /// The rotation center is the element's X/Y position.
      /// </summary>
      public double RotationCenterX { get { return this.X; } }
      public double RotationCenterY { get { return this.Y; } }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual void Move(double xOffset, double yOffset) {
         if (!IsLocked) {
            // The int casts truncate toward zero, so Move(2.7, -1.9) shifts by 2 and -1. Each axis
            // goes through its setter and raises its own notice.
            this.X = this.X + (int)xOffset;
            this.Y = this.Y + (int)yOffset;
         }
      }

      [SavedAttribute, DataMember(Order = 5)]
      public bool IsLocked {
         get { return this.isLocked; }
         set {
            // Lock state can change while locked, which is how an element is unlocked.
            if (value != this.isLocked) {
               this.isLocked = value;
               this.NotifyChange();
            }
         }
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public void SetProperty(string propertyName, object value) {
         // GetProperty returns null for an unknown name. The overload then throws inside its try
         // block, and the catch swallows it, so unknown names are ignored.
         PropertyInfo propInfo = this.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
         this.SetProperty(propInfo, value);
      }

      [MethodImpl( MethodImplOptions.NoInlining )]
      public void SetProperty(PropertyInfo propInfo, object value) {
         try {
            if (propInfo.CanWrite) {
               // Convert.ChangeType converts, for example, the string "12.5" to a double for X.
               // Failed conversions and setter exceptions are swallowed without a trace.
               propInfo.SetValue(this, Convert.ChangeType(value, propInfo.PropertyType));
            }
         } catch (Exception) {
         }
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual bool CanExport() {
         // By default every element can be exported; subclasses may override this.
         return true;
      }

      public virtual bool AcceptDesignerPaste {
         get { return false; }
      }

      public virtual bool HandleNavigationKey {
         get { return false; }
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public string GetExportDataId() {
         // Not virtual, so every subclass reports this same export id.
         return "WebElement/Element";
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual ProjectContent Export(ExportContext context) {
         // The whole element is turned into project content by the factory; the export context is
         // not used here.
         return ProjectContentFactories.ToContent(this, null, true);
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      private static double Clamp(double a) {
         // Limits sizes to the range -99999 to 99999. For example, -120000 returns -99999, and the
         // float literal widens to that exact double.
         if (a < -99999) {
            return -99999f;
         }
         if (a > 99999) {
            return 99999f;
         }
         return a;
      }
   }
}
