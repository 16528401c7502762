using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Bindings;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.Controls
{
    /// <summary>
    /// Base of the HMI's WPF elements (the page and its controls): position on the page's canvas,
    /// bindings, attached scripts and the enable/disable cycle of the runtime.
    /// </summary>
    public abstract class Element : UserControl, IElement, IScriptableObject, IBindableObject, INotifyPropertyChanged, IAutoTagBindTarget
    {
        private readonly BindingCollection bindings = new BindingCollection();
        private Handle handle;
        private string name;
        private IProjectComponentContainer parent;
        private double rotation;
        private int zOrder;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        protected Element()
        {
            Runtime = Locator.Current.GetInstance<IRuntime>();
            StartupInfo = Locator.Current.GetInstance<IStartupInfo>();
            ScriptHandler = new ScriptObjectCollection();
            ScriptHandler.ScriptsModified += (s, e) => ScriptsModified?.Invoke(this, e);
            MouseDown += OnMouseDown;
        }

        protected IRuntime Runtime { get; set; }
        protected IStartupInfo StartupInfo { get; set; }

        /// <summary>True while the element is enabled outside design mode.</summary>
        public bool RunEnabled { get; private set; }
        public ScriptObjectCollection ScriptHandler { get; }
        public ScriptablePoint[] ScriptPoints => GetScriptPoints();

        public Handle Handle
        {
            get => handle;
            set
            {
                if (handle == value)
                {
                    return;
                }
                if (handle != null)
                {
                    handle.NameChanged -= OnNameChanged;
                }
                handle = value;
                if (handle != null)
                {
                    handle.NameChanged += OnNameChanged;
                }
            }
        }

        string IProjectComponent.Name
        {
            get => Handle != null ? Handle.ShortName : name;
            set => name = value;
        }

        IProjectComponentContainer IProjectComponent.Parent
        {
            get => parent;
            set => parent = value;
        }

        public double X
        {
            get => Canvas.GetLeft(this) is double x && !double.IsNaN(x) ? x : 0d;
            set
            {
                Canvas.SetLeft(this, value);
                OnPropertyChanged(nameof(X));
            }
        }

        public double Y
        {
            get => Canvas.GetTop(this) is double y && !double.IsNaN(y) ? y : 0d;
            set
            {
                Canvas.SetTop(this, value);
                OnPropertyChanged(nameof(Y));
            }
        }

        public double Rotation
        {
            get => rotation;
            set
            {
                rotation = value;
                RenderTransformOrigin = new Point(0.5, 0.5);
                RenderTransform = value == 0d ? null : new RotateTransform(value);
                OnPropertyChanged(nameof(Rotation));
            }
        }

        public double RotationCenterX => X + (Width / 2);
        public double RotationCenterY => Y + (Height / 2);
        public bool RotationSupported => true;

        public bool BindingsEnabled
        {
            get => bindings.Enabled;
            set => bindings.Enabled = value;
        }

        bool IBindableObject.Enabled { get => BindingsEnabled; set => BindingsEnabled = value; }
        bool IElement.Enabled => RunEnabled;
        FrameworkElement IElement.Content => this;

        public BindingDescriptor[] Bindings => bindings.ToDescriptorArray();
        public bool IsArranged => false;
        public bool IsContainer => GetContainerSupport();
        public bool IsGrouped { get; set; }

        [Saved]
        public bool IsLocked { get; set; }

        [Saved]
        public int ZOrder
        {
            get => zOrder;
            set
            {
                if (zOrder == value)
                {
                    return;
                }
                zOrder = value;
                Dispatcher.BeginInvoke(new Action(() => System.Windows.Controls.Panel.SetZIndex(this, value)));
                OnPropertyChanged(nameof(ZOrder));
            }
        }

        public void AddBinding(string propertyName, ExpressionData expression)
        {
            bindings.Add(new BindingDescriptor
            {
                BoundPropertyName = propertyName,
                Expression = expression,
                Binding = new ControlBinding(this, propertyName, expression)
            });
        }

        public BindingDescriptor GetBinding(string propertyName) => bindings.GetBinding(propertyName);

        public void RemoveBinding(string propertyName) => bindings.Remove(propertyName);

        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition) => ScriptHandler.AttachScript(scriptName, script, scriptDefinition);

        public void DetachScript(string scriptName) => ScriptHandler.DetachScript(scriptName);

        public IScriptDefinition GetDefinition(string scriptName) => ScriptHandler.GetDefinition(scriptName);

        public IScriptObject GetScript(string scriptName) => ScriptHandler.GetScript(scriptName);

        public object RunScript(string scriptName, params object[] args) => ScriptHandler.RunScript(scriptName, args);

        /// <summary>
        /// Turns bindings and scripts on; outside design mode the element runs (RunEnabled).
        /// InternalEnableComplete follows InternalEnable, so a subclass's scripts run last.
        /// </summary>
        public void Enable(bool designMode)
        {
            BindingsEnabled = true;
            ScriptHandler.ScriptsEnabled = true;
            RunEnabled = !designMode;
            InternalEnable(designMode);
            InternalEnableComplete();
        }

        /// <summary>
        /// InternalDisable runs while scripts still run, then bindings and scripts are turned off.
        /// </summary>
        public void Disable(bool designMode)
        {
            InternalDisable(designMode);
            RunEnabled = false;
            BindingsEnabled = false;
            ScriptHandler.ScriptsEnabled = false;
            InternalDisableComplete();
        }

        void IElement.Focus() => SetFocus();

        public Rect GetBounds() => new Rect(X, Y, Width, Height);

        public void Move(double xOffset, double yOffset)
        {
            X += xOffset;
            Y += yOffset;
        }

        public void Prepare()
        {
            // The content is built by the element's own XAML; nothing is left to set up here.
        }

        public virtual void Registered()
        {
            // Scripts need the owner's handle, which exists only once registration is complete.
            ScriptHandler.ScriptOwnerHandle = Handle;
        }

        public bool IsCompatible(Type t, bool isEditable)
        {
            var rules = GetType().GetCustomAttribute<AutoTagBindTargetAttribute>(false);
            if (rules == null || (isEditable && !rules.IsEditable))
            {
                return false;
            }
            return rules.CompatibleTypes.Contains(t);
        }

        public void BindToTag(string tag)
        {
            var rules = GetType().GetCustomAttribute<AutoTagBindTargetAttribute>(false);
            AddBinding(rules.PropertyName, new ExpressionData { Expression = "@SQLTag." + tag });
        }

        /// <summary>The mouse script points that the controls list with their own (their handlers run them by these names).</summary>
        protected ScriptablePoint MouseMoveScriptPoint { get; } = MousePoint("MouseMove");
        protected ScriptablePoint MouseEnterScriptPoint { get; } = MousePoint("MouseEnter");
        protected ScriptablePoint MouseLeaveScriptPoint { get; } = MousePoint("MouseLeave");

        private static ScriptablePoint MousePoint(string name) => new ScriptablePoint(name, name, name,
            new[] { new Cognex.Designer.Core.Functions.ArgumentDescriptor("sender", typeof(object)), new Cognex.Designer.Core.Functions.ArgumentDescriptor("e", typeof(MouseEventArgs)) }, typeof(void));

        protected virtual ScriptablePoint[] GetAllScriptPoints() => new ScriptablePoint[0];

        protected virtual ScriptablePoint[] GetScriptPoints() => GetAllScriptPoints();

        /// <summary>
        /// Stores a command property's new value and ties the command to this element under the property's
        /// name, so that its parameter values can be bound (PROPERTY.ParameterValues.NAME).
        /// </summary>
        protected void UpdateDynamicCommand(ref Cognex.Designer.Core.Functions.DynamicCommand field,
            Cognex.Designer.Core.Functions.DynamicCommand value, string propertyName)
        {
            if (field == value)
            {
                return;
            }
            field = value;
            value?.SetBindingInfo(this, propertyName);
            OnPropertyChanged(propertyName);
        }

        protected virtual bool GetContainerSupport() => false;

        protected virtual void InternalEnable(bool designMode)
        {
        }

        protected virtual void InternalEnableComplete()
        {
        }

        protected virtual void InternalDisable(bool designMode)
        {
        }

        protected virtual void InternalDisableComplete()
        {
        }

        protected virtual void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            OnPropertyChanged("Name");
        }

        /// <summary>At run time a click gives the element the focus; subclasses override to keep the default.</summary>
        protected virtual void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (RunEnabled)
            {
                SetFocus();
            }
        }

        protected virtual void SetFocus()
        {
            base.Focus();
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            OnPropertyChanged(((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }
    }
}
