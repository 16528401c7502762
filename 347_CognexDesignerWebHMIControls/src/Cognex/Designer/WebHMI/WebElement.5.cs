/*
 * Serves as the abstract base for web HMI elements. It holds a position and size that
 * change-notify and ignore writes while locked, one binding descriptor per property name, and a
 * script collection whose calls and change events it passes on. It also provides export data and
 * tag auto-binding driven by an attribute on the concrete type. Registered must run before scripts
 * see the element's handle. Script points are the only sub-components, and replacing them raises
 * SubComponentsModified.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.Properties;
using System.Runtime.Serialization;
using System.Linq;
using System.Reflection;
using CategoryAttribute = Cognex.Designer.Core.CategoryAttribute;
using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;
using BindableAttribute = Cognex.Designer.Core.BindableAttribute;

namespace Cognex.Designer.WebHMI
{
   [DataContract]
   public abstract class WebElement : ProjectComponentContainer, IWebElement, INotifyPropertyChanged, IExportable, IAutoTagBindTarget
   {
      /// <summary>
      /// Identifier returned by GetExportDataId to tag exported element content.
      /// </summary>
      public const string ExportDataId = "WebHMIControl.Element";

      /// <summary>
      /// Lazily cached result of GetTagBindingRules; when the concrete type has no such attribute
      /// it stays null and the lookup is repeated on each call.
      /// </summary>
      private AutoTagBindTargetAttribute _autoTagBindTargetAttribute;
      private string _guid;
      private string _name;
      /// <summary>
      /// Keyed by bound property name; AddBinding replaces rather than duplicates, so each property
      /// has at most one descriptor.
      /// </summary>
      private readonly Dictionary<string, BindingDescriptor> _bindings = new Dictionary<string, BindingDescriptor>();
      private bool _enabled;
      private ScriptObjectCollection _scripts;
      private double _x;
      private double _y;
      private double _width;
      private double _height;
      private double _rotation;
      private bool _isLocked;
      private ScriptablePoint[] _script_points;

      /// <summary>
      /// Bounds applied by EnforceCoordinateConstraints, which only the Width and Height setters
      /// call; X and Y are not clamped.
      /// </summary>
      private const int MaxCoordinatValue = 99999;
      private const int MinCoordinatValue = -99999;

      [DataMember(Order = 0), Saved]
      public virtual string GUID
      {
         get
         {
            return _guid;
         }
         set
         {
            _guid = value;
         }
      }
      /// <summary>
      /// Once a handle exists the name comes from the handle's short name, so the setter then only
      /// changes the stored fallback, which AddBinding still uses for property renaming.
      /// </summary>
      string IProjectComponent.Name
      {
         get
         {
            return Handle != null ? Handle.ShortName : _name;
         }
         set
         {
            _name = value;
         }
      }

      public override void Registered()
      {
         // Gives the script collection the owner handle before base registration continues, so
         // scripts run after registration know their owner.
         _scripts.ScriptOwnerHandle = Handle;
         base.Registered();
      }

      /// <summary>
      /// With no argument, CallerMemberName supplies the calling setter's name, e.g. "X" from the X
      /// setter.
      /// </summary>
      protected virtual void NotifyChange([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
      {
         OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
      }

      public bool Enabled
      {
         get { return _enabled; }
         set { _enabled = value; }
      }
      public BindingDescriptor[] Bindings
      {
         get
         {
            return _bindings.Values.ToArray();
         }
      }
      public void AddBinding(string propertyName, ExpressionData expression)
      {
         // The stored _name, not the handle name, selects the rename rule; the binding is keyed
         // under the mapped name, so GetBinding and RemoveBinding must be given that name because
         // they do no mapping.
         if (PropertyNameMapper.ControlPropertyChanged(_name, propertyName))
         {
            propertyName = PropertyNameMapper.NewPropertyName(_name, propertyName);
         }
         // Drops an older binding for the same property, so calling AddBinding twice for "X" keeps
         // only the second expression.
         if (_bindings.ContainsKey(propertyName))
         {
            _bindings.Remove(propertyName);
         }
         _bindings.Add(propertyName, new BindingDescriptor()
         {
            BoundPropertyName = propertyName,
            Expression = expression,
            Binding = new WebElementBinding(this, propertyName, expression)
         });
      }

      /// <summary>
      /// Returns null when no binding exists for the name.
      /// </summary>
      public BindingDescriptor GetBinding(string name)
      {
         BindingDescriptor binding;
         _bindings.TryGetValue(name, out binding);
         return binding;
      }

      public void RemoveBinding(string propertyName)
      {
         if (_bindings.ContainsKey(propertyName))
         {
            _bindings.Remove(propertyName);
         }
      }

      private ScriptObjectCollection Scripts
      {
         get
         {
            return _scripts;
         }
         // Moves the ScriptsModified subscription from the old collection to the new one, so only
         // the current collection's changes are relayed.
         set
         {
            if (_scripts != null)
            {
               _scripts.ScriptsModified -= Scripts_ScriptsModified;
            }
            _scripts = value;
            if (_scripts != null)
            {
               _scripts.ScriptsModified += Scripts_ScriptsModified;
            }
         }
      }

      private void Scripts_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs args)
      {
         // Re-raises the collection's event with this element as sender.
         ScriptsModified?.Invoke(this, args);
      }

      /// <summary>
      /// Triggered when scripts are changed on the component.  For example, when one or more scripts are added or removed from the component.
      /// </summary>
      public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

      [DataMember(Order = 6), Saved]
      public ScriptablePoint[] ScriptPoints
      {
         get
         {
            // Lazily replaces null with an empty array, so neither this getter nor SubComponents
            // returns null, even after a null is assigned.
            return _script_points ?? (_script_points = new ScriptablePoint[0]);
         }
         set
         {
            _script_points = value;
            // Script points are this element's sub-components, so replacing them is announced as a
            // sub-component change.
            OnSubComponentsModified();
         }
      }
      public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
      {
         Scripts.AttachScript(scriptName, script, scriptDefinition);
      }

      public void DetachScript(string scriptName)
      {
         Scripts.DetachScript(scriptName);
      }

      public IScriptObject GetScript(string scriptName)
      {
         return Scripts.GetScript(scriptName);
      }

      public IScriptDefinition GetDefinition(string scriptName)
      {
         return Scripts.GetDefinition(scriptName);
      }

      public object RunScript(string scriptName, params object[] args)
      {
         // Scripts run with an empty owner name when the element has no handle yet.
         string ownerName = string.Empty;
         if (Handle != null)
         {
            ownerName = Handle.ShortName;
         }

         // With no script collection the call returns null without running anything.
         if (Scripts == null)
         {
            return null;
         }

         // Refreshes the owner handle before each run so the script sees the current handle.
         Scripts.ScriptOwnerHandle = Handle;
         return Scripts.RunScriptWithLogging(scriptName, args, ownerName);
      }

      private void OnSubComponentsModified()
      {
         // Copying the delegate first keeps a handler removed between the null check and the call
         // from causing a null invocation.
         var localHandler = SubComponentsModified;
         if (localHandler != null)
         {
            localHandler(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// Triggered to signal that the collection of sub-components in this project component has changed.
      /// </summary>
      public event EventHandler<EventArgs> SubComponentsModified;

      public IEnumerable<object> SubComponents
      {
         get
         {
            return ScriptPoints;
         }
      }


      [DataMember(Order = 1), Saved]
      [Bindable]
      [Category(typeof(Resources), "Common")]
      [DisplayName("X")]
      [Editable(0)]
      public virtual double X
      {
         get
         {
            return _x;
         }
         set
         {
            // A locked element ignores the write silently; no change event is raised.
            if (IsLocked)
            {
               return;
            }
            // Setting the same value raises no PropertyChanged, which avoids loops through two-way
            // bindings.
            if (object.Equals(value, _x))
            {
               return;
            }
            _x = value;
            NotifyChange();
         }
      }

      [Editable(0)]
      [Bindable]
      [Saved]
      [DataMember(Order = 2)]
      [Category(typeof(Resources), "Common")]
      [DisplayName("Y")]
      public virtual double Y
      {
         get
         {
            return _y;
         }
         set
         {
            if (IsLocked)
            {
               return;
            }
            if (object.Equals(value, _y))
            {
               return;
            }
            _y = value;
            NotifyChange();
         }
      }

      [Editable(0)]
      [Bindable]
      [Saved]
      [DataMember(Order = 3)]
      [Category(typeof(Resources), "Common")]
      [DisplayName("Width")]
      public virtual double Width
      {
         get
         {
            return _width;
         }
         set
         {
            if (IsLocked)
            {
               return;
            }
            // Clamping happens before the equality check, so writing 150000 when the width is
            // already 99999 raises no event.
            value = EnforceCoordinateConstraints(value);
            if (object.Equals(value, _width))
            {
               return;
            }
            _width = value;
            NotifyChange(nameof(Width));
         }
      }

      [Editable(0)]
      [Bindable]
      [Saved]
      [DataMember(Order = 4)]
      [Category(typeof(Resources), "Common")]
      [DisplayName("Height")]
      public virtual double Height
      {
         get
         {
            return _height;
         }
         set
         {
            if (IsLocked)
            {
               return;
            }
            value = EnforceCoordinateConstraints(value);
            if (object.Equals(value, _height))
            {
               return;
            }
            _height = value;
            NotifyChange();
         }
      }

      /// <summary>
      /// Unlike the geometry properties, rotation is not saved, not notified and not blocked by the
      /// lock.
      /// </summary>
      public virtual double Rotation
      {
         get
         {
            return _rotation;
         }
         set
         {
            _rotation = value;
         }
      }

      /// <summary>
      /// Rotation pivots on the element's X/Y position.
      /// </summary>
      public double RotationCenterX => X;

      public double RotationCenterY => Y;

      public virtual void Move(double xOffset, double yOffset)
      {
         if (IsLocked)
         {
            return;
         }
         // Offsets are truncated toward zero, so Move(2.7, -1.9) shifts by 2 and -1, and offsets
         // smaller than 1 in magnitude have no effect.
         X = X + (int)xOffset;
         Y = Y + (int)yOffset;
      }

      [Saved]
      [DataMember(Order = 5)]
      public bool IsLocked
      {
         get
         {
            return _isLocked;
         }
         set
         {
            // The lock itself can always be toggled; only the geometry setters and Move check it.
            if (object.Equals(value, _isLocked))
            {
               return;
            }
            _isLocked = value;
            NotifyChange(nameof(IsLocked));
         }
      }

      /// <summary>
      /// Set properties for use in synchronizing the DOM and the Web Server.
      /// </summary>
      public void SetProperty(string propertyName, object value)
      {
         // An unknown name yields a null PropertyInfo; accessing it throws inside the other
         // overload's try block, which is swallowed, so nothing changes.
         PropertyInfo prop = GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
         SetProperty(prop, value);
      }

      public void SetProperty(PropertyInfo propInfo, object value)
      {
         try
         {
            if (propInfo.CanWrite)
            {
               // Converts the incoming value to the property's type, e.g. the string "12.5" to a
               // double; conversion or setter failures are swallowed and leave the property
               // unchanged.
               propInfo.SetValue(this, Convert.ChangeType(value, propInfo.PropertyType));
            }
         }
         catch (Exception)
         {
            //swallow exceptions.
         }
      }

      public virtual bool CanExport()
      {
         return true;
      }

      public virtual bool AcceptDesignerPaste
      {
         get
         {
            return false;
         }
      }

      public virtual bool HandleNavigationKey
      {
         get
         {
            return false;
         }
      }

      public string GetExportDataId()
      {
         return ExportDataId;
      }

      public virtual ProjectContent Export(ExportContext context)
      {
         // Export content is produced by the shared factory from this element's saved members.
         return  ProjectContentFactories.ToContent(this);
      }

      public bool IsCompatible(Type t, bool isEditable)
      {
         // Without the binding attribute on the concrete type the element accepts no tag.
         var rules = GetTagBindingRules();
         if (rules == null)
         {
            return false;
         }
         // An editable request is refused when the rules are read-only; a non-editable request is
         // allowed either way.
         if (!rules.IsEditable && isEditable)
         {
            return false;
         }
         // Requires the exact type to be listed; equality on Type does not accept derived or
         // assignable types.
         return rules.CompatibleTypes.Contains(t);
      }

      public bool IsCompatible(IAutoTagBindSource selectedNode)
      {
         var rules = GetTagBindingRules();
         if (rules == null)
         {
            return false;
         }

         // An editable source node is refused when the target's rules are read-only.
         if (selectedNode.IsEditable && !rules.IsEditable)
         {
            return false;
         }
         return rules.CompatibleTypes.Contains(selectedNode.SourceType);
      }

      public void BindToTag(string tag)
      {
         var rules = this.GetTagBindingRules();
         var expression = new ExpressionData();
         // The tag is inserted verbatim into the expression, e.g. Line1.Speed becomes
         // TagValue("Line1.Speed"), bound to the property named by the attribute.
         expression.Expression = "TagValue(\"" + tag + "\")";
         AddBinding(rules.PropertyName, expression);
      }

      protected AutoTagBindTargetAttribute GetTagBindingRules()
      {
         // Passing false reads only the attribute declared on the concrete type, not one inherited
         // from a base class.
         return _autoTagBindTargetAttribute ?? (_autoTagBindTargetAttribute = this.GetType().GetCustomAttribute<AutoTagBindTargetAttribute>(false));
      }

      private static double EnforceCoordinateConstraints(double a)
      {
         // Clamps into [-99999, 99999]; for example -120000 becomes -99999 and 500 stays 500.
         if (a < MinCoordinatValue)
         {
            return MinCoordinatValue;
         }
         if (a > MaxCoordinatValue)
         {
            return MaxCoordinatValue;
         }
         return a;
      }
   }
}
