/*
 * Presents one ICustomProperty of a subject object as a row in a property grid. The row mirrors
 * the model's value, display name, read-only flag and editor options by raising PropertyChanged
 * from model events it subscribes to weakly. Child properties become a tree of nested rows that is
 * rebuilt whenever the model reports new children, and each child shares the same subject and
 * set-property override. Writes to Value are queued on the application dispatcher and, when the
 * property is bound, only go ahead once the user agrees to drop the binding. The bind command
 * opens an expression editor whose result adds, replaces or removes the subject's binding at this
 * property's path.
 */
namespace Cognex.Designer.IDE.Controls.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using AttachedCommandBehavior;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Bindings;
    using Cognex.Designer.Core.Expressions;
    using Cognex.Designer.IDE.Properties;
    using Cognex.Designer.UI.Utils;

    public sealed class PropertyItemViewModel : INotifyPropertyChanged, IPropertyGridItemViewModel
    {
        /// <summary>
        /// Backs every pass-through property below and raises the events this row listens to.
        /// </summary>
        private readonly ICustomProperty model;
        /// <summary>
        /// Cast to IBindableObject for binding work and to IApplicationComponent for the editor
        /// zone, and passed unchanged to the set override.
        /// </summary>
        private readonly object subject;
        /// <summary>
        /// SetValue writes this field directly, so it has to raise the binding flags by hand; every
        /// other write goes through the BindingDescriptor property, which raises them.
        /// </summary>
        private BindingDescriptor bindingDescriptor;
        private readonly ObservableCollection<PropertyItemViewModel> _children;
        private PropertyItemViewModel parent;
        private ObservableCollection<PropertyItemViewModel> selfList;
        /// <summary>
        /// Cached copy of model.Value, read back after a write and on each ValueChanged event, so
        /// the Value getter never calls into the model.
        /// </summary>
        private object value;

        public event PropertyChangedEventHandler PropertyChanged;

        public PropertyItemViewModel(ICustomProperty model, object subject, CustomSetProperty customSetProperty)
        {
            try
            {
                this.model = model;
                this.value = this.model.Value;
                this.subject = subject;
                this.SetPropertyOverride = customSetProperty;
                this._children = new ObservableCollection<PropertyItemViewModel>();
                SimpleCommand command = new SimpleCommand {
                    ExecuteDelegate = new Action<object>(this.BindCommand_Execute)
                };
                this.BindCommand = command;
                // A subject that is not IBindableObject leaves the descriptor null, so IsBound and
                // the other binding flags stay false.
                IBindableObject obj3 = this.subject as IBindableObject;
                if (obj3 != null)
                {
                    this.BindingDescriptor = obj3.GetBinding(this.Path);
                }
                // Builds the first children before the subscriptions start; the same method then
                // serves as the ChildPropertiesChanged handler, so its sender and args are unused.
                this.RefreshChildren(null, null);
                // The weak event manager lets the model raise events to this row without keeping
                // the row alive.
                WeakEventManager<ICustomProperty, EventArgs>.AddHandler(this.model, "ChildPropertiesChanged", this.RefreshChildren);
                WeakEventManager<ICustomProperty, EventArgs>.AddHandler(this.model, "ValueChanged", this.Value_Updated);
                WeakEventManager<ICustomProperty, EventArgs>.AddHandler(this.model, "DisplayNameChanged", this.DisplayNameChanged);
                WeakEventManager<ICustomProperty, EventArgs>.AddHandler(this.model, "ReadOnlyChanged", this.ReadOnlyChanged);
                WeakEventManager<ICustomProperty, EventArgs>.AddHandler(this.model, "EditorOptionsChanged", this.EditorOptionsChanged);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Setting Parent also points the child's model at this row's model.
        /// </summary>
        public void AddChild(PropertyItemViewModel child)
        {
            this.Children.Add(child);
            child.Parent = this;
        }

        private void RefreshChildren(object sender, EventArgs e)
        {
            // Children are rebuilt from scratch each time, and null entries are skipped: a
            // ChildProperties array of [a, null, b] gives two children.
            this.Children.Clear();
            ICustomProperty[] childProperties = this.model.ChildProperties;
            if (childProperties != null && childProperties.Length != 0)
            {
                foreach (ICustomProperty property in childProperties)
                {
                    if (property != null)
                    {
                        PropertyItemViewModel child = new PropertyItemViewModel(property, this.subject, this.SetPropertyOverride);
                        this.AddChild(child);
                    }
                }
            }
        }

        /// <summary>
        /// The handler is copied to a local so that an unsubscribe between the null check and the
        /// call cannot leave a null delegate.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void SetValue(object value)
        {
            // The question is asked only when a binding exists; answering No leaves both the value
            // and the binding untouched, and any other answer continues.
            if ((this.bindingDescriptor != null) && (MessageBoxHelper.ShowQuestion(Cognex.Designer.IDE.Properties.Resources.DoYouWantToOverwriteTheCurrentBinding, Cognex.Designer.IDE.Properties.Resources.Overwrite) == MessageBoxResult.No))
            {
                return;
            }
            this.ApplyValue(value);
            this.bindingDescriptor = null;
            this.NotifyPropertyChanged("IsBound");
            this.NotifyPropertyChanged("BindingIsConnected");
            this.NotifyPropertyChanged("BindingIsNotConnected");
            this.NotifyPropertyChanged("BindingIsTwoWay");
            // Value is announced even if ApplyValue showed an error, so the grid re-reads the
            // cached value, which then still matches the model.
            this.NotifyPropertyChanged("Value");
        }

        private void ShowExpressionEditorWindow()
        {
            // The editor is configured to expect this property's type and to use its editor type.
            ExpressionEditorWindow window = new ExpressionEditorWindow {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ExpectedType = this.Type,
                SubjectName = this.DisplayName,
                EditorType = this.EditorType
            };
            // The zone is set only for application components; other subjects leave the window's
            // default.
            IApplicationComponent component = this.subject as IApplicationComponent;
            if (component != null)
            {
                window.Zone = component.Handle.Zone;
            }
            if (this.EditorOptions != null)
            {
                window.EditorOptions = Enumerable.ToArray<object>(this.EditorOptions);
            }
            else
            {
                window.EditorOptions = null;
            }
            // The current expression is preloaded so that editing starts from the existing
            // binding.
            if (this.BindingDescriptor != null)
            {
                window.ExpressionData = this.BindingDescriptor.Expression;
            }

            // Only an OK result changes bindings, but RefreshBindingState runs on cancel as well.
            bool? nullable = WindowManager.ShowCenteredDialog(window);
            if (nullable == true)
            {
                // Confirming with an empty expression means the user cleared the binding.
                if (window.ExpressionData == null)
                {
                    this.RemoveBinding(this.Path, (IBindableObject) this.subject);
                }
                else
                {
                    ((IBindableObject) this.subject).AddBinding(this.Path, window.ExpressionData);
                    // The descriptor is read back from the subject so the flags reflect what the
                    // subject actually stored.
                    this.BindingDescriptor = ((IBindableObject) this.subject).GetBinding(this.Path);
                }
            }
            this.RefreshBindingState();
        }

        private void RemoveBinding(string path, IBindableObject bindable)
        {
            // The binding is looked up again; if the subject has none, nothing changes and the
            // cached descriptor is kept.
            BindingDescriptor descriptor = bindable?.GetBinding(path);
            if (descriptor != null)
            {
                bindable.RemoveBinding(path);
                this.BindingDescriptor = null;
            }
        }

        private void RefreshBindingState()
        {
            // Re-reads the model value, because adding or removing a binding can change it.
            this.Value_Updated(null, null);
            this.NotifyPropertyChanged("DisplayName");
            this.NotifyPropertyChanged("IsBound");
            this.NotifyPropertyChanged("BindingIsConnected");
            this.NotifyPropertyChanged("BindingIsNotConnected");
            this.NotifyPropertyChanged("BindingIsTwoWay");
            this.NotifyPropertyChanged("ExpressionString");
        }

        /// <summary>
        /// Removes the subject's binding before writing; clearing the cached descriptor is left to
        /// SetValue.
        /// </summary>
        private void ApplyValue(object value)
        {
            if (this.BindingDescriptor != null)
            {
                ((IBindableObject) this.subject).RemoveBinding(this.Path);
            }
            try
            {
                // When an override is set, the write goes through the subject and path instead of
                // the model's setter.
                if (this.SetPropertyOverride != null)
                {
                    this.SetPropertyOverride(this.subject, this.Path, value);
                }
                else
                {
                    this.model.Value = value;
                }
                // Reads the value back from the model instead of keeping the argument, so any
                // change the model makes on assignment is what gets displayed.
                this.value = this.model.Value;
            }
            catch (Exception exception)
            {
                // Prefers the inner exception's message when one exists, then falls back to the
                // outer message.
                string message = exception.InnerException?.Message;
                if (message == null)
                {
                    message = exception.Message;
                }
                MessageBoxHelper.ShowError(message, Cognex.Designer.IDE.Properties.Resources.UnableToSetValue);
            }
        }

        private void BindCommand_Execute(object value)
        {
            this.ShowExpressionEditorWindow();
        }

        private void DisplayNameChanged(object sender, EventArgs e)
        {
            this.NotifyPropertyChanged("DisplayName");
        }

        private void ReadOnlyChanged(object sender, EventArgs e)
        {
            this.NotifyPropertyChanged("IsReadOnly");
        }

        private void Value_Updated(object sender, EventArgs e)
        {
            this.value = this.model.Value;
            this.NotifyPropertyChanged("Value");
        }

        private void EditorOptionsChanged(object sender, EventArgs e)
        {
            this.NotifyPropertyChanged("EditorOptions");
        }

        public string Category =>
            this.model.CategoryInfo.Name;

        public int CategoryOrder =>
            this.model.CategoryInfo.Order;

        public int Order =>
            this.model.Order;

        public object DevelopmentModeValue =>
            this.model.DevelopmentModeValue;

        public string DisplayName =>
            this.model.DisplayName;

        public string Description =>
            this.model.Description;

        public string EditorType =>
            this.model.EditorType;

        /// <summary>
        /// The options array is exposed as an IList view, and a null array stays null.
        /// </summary>
        public IList<object> EditorOptions =>
            ((object[]) this.model.EditorOptions);

        public bool IsBindable =>
            this.model.IsBindable;

        public bool IsEditable =>
            this.model.IsEditable;

        public bool IsExpandable =>
            this.model.IsExpandable;

        public bool IsReadOnly =>
            this.model.IsReadOnly;

        public string Name =>
            this.model.Name;

        public object Owner =>
            this.model.Owner;

        public string Path =>
            this.model.Path;

        public object Value
        {
            get => 
                this.value;
            // The setter does not touch the cached field. BeginInvoke returns at once, so the
            // overwrite question and the write happen later on the dispatcher, and the getter
            // returns the old value until then.
            set => 
                Application.Current.Dispatcher.BeginInvoke(new SetValueCallback(this.SetValue), new object[] { value });
        }

        public Type Type =>
            this.model.Type;

        public PropertyItemViewModel Parent
        {
            get => 
                this.parent;
            set
            {
                this.parent = value;
                // Keeps the model tree in step with the row tree; a null parent clears the model's
                // parent.
                this.model.Parent = this.parent?.model;
                this.NotifyPropertyChanged("Parent");
                this.NotifyPropertyChanged("Children");
            }
        }

        public ObservableCollection<PropertyItemViewModel> Children =>
            this._children;

        /// <summary>
        /// A one-item collection holding this row, created on first read and reused afterwards.
        /// </summary>
        public ObservableCollection<PropertyItemViewModel> SelfList
        {
            get
            {
                if (this.selfList == null)
                {
                    this.selfList = new ObservableCollection<PropertyItemViewModel>();
                    this.selfList.Add(this);
                }
                return this.selfList;
            }
        }

        private BindingDescriptor BindingDescriptor
        {
            get => 
                this.bindingDescriptor;
            // Raises the four binding flags but not ExpressionString or Value; RefreshBindingState
            // covers those.
            set
            {
                this.bindingDescriptor = value;
                this.NotifyPropertyChanged("IsBound");
                this.NotifyPropertyChanged("BindingIsConnected");
                this.NotifyPropertyChanged("BindingIsNotConnected");
                this.NotifyPropertyChanged("BindingIsTwoWay");
            }
        }

        public ICommand BindCommand { get; set; }

        /// <summary>
        /// A descriptor whose Binding is null counts as unbound.
        /// </summary>
        public bool IsBound =>
            (this.BindingDescriptor?.Binding != null);

        public string ExpressionString
        {
            get
            {
                BindingDescriptor bindingDescriptor = this.BindingDescriptor;
                if (bindingDescriptor != null)
                {
                    return bindingDescriptor.Expression?.Expression;
                }
                return null;
            }
        }

        /// <summary>
        /// False when unbound, so this flag and BindingIsNotConnected are never both true.
        /// </summary>
        public bool BindingIsConnected =>
            (this.IsBound && this.BindingDescriptor.Binding.Connected);

        public bool BindingIsNotConnected
        {
            get
            {
                if (!this.IsBound)
                {
                    return false;
                }
                return !this.BindingDescriptor.Binding.Connected;
            }
        }

        /// <summary>
        /// Two-way needs a connected binding, a writable expression tree and no associations. A
        /// connected binding with one association gives false; null Associations gives true.
        /// </summary>
        public bool BindingIsTwoWay
        {
            get
            {
                if (!this.IsBound)
                {
                    return false;
                }
                if (!this.BindingDescriptor.Binding.Connected)
                {
                    return false;
                }
                if (this.BindingDescriptor.Expression.ExpressionTree.IsReadOnly)
                {
                    return false;
                }
                if (this.BindingDescriptor.Expression.Associations != null)
                {
                    return !this.BindingDescriptor.Expression.Associations.Any<object>();
                }
                return true;
            }
        }

        /// <summary>
        /// When set, replaces model.Value assignment in ApplyValue and is handed down to every
        /// child row.
        /// </summary>
        public CustomSetProperty SetPropertyOverride { get; set; }

        /// <summary>
        /// Gives BeginInvoke in the Value setter a concrete delegate type for SetValue.
        /// </summary>
        private delegate void SetValueCallback(object value);
    }
}
