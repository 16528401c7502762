/*
 * Wraps one property model as a WPF-bindable view model for a property grid. It mirrors the
 * model's metadata through pass-through properties and raises PropertyChanged when the model
 * reports changes. The constructor caches the model's value, looks up any binding the subject
 * holds for the property's path, and builds child view models for the model's child properties. It
 * then subscribes weakly to the model's change events. Edits to Value are queued on the
 * dispatcher, where SetValue may ask whether to drop an existing binding before writing through an
 * override delegate or through the model itself. Children form a tree through Parent, which also
 * links the underlying models.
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
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Bindings;
	using Cognex.Designer.Core.Expressions;
	using Cognex.Designer.IDE.Properties;
	using Cognex.Designer.UI.Utils;

	public sealed partial class PropertyItemViewModel : INotifyPropertyChanged, IPropertyGridItemViewModel
	{
		#region Fields

		private BindingDescriptor binding;
		private PropertyItemViewModel parent;
		private readonly ObservableCollection<PropertyItemViewModel> children;
		/// <summary>
		/// Cached copy of the model's value. It is refreshed after each write and on ValueChanged,
		/// so the Value getter never reads the model.
		/// </summary>
		private object value = null;
		private readonly ICustomProperty model;
		/// <summary>
		/// Backing delegate for PropertyChanged, swapped atomically by the custom add and remove
		/// accessors.
		/// </summary>
		private PropertyChangedEventHandler eventHandler;
		private readonly object subject;
		private ObservableCollection<PropertyItemViewModel> selfList;
		private ICommand bindCommand;
		/// <summary>
		/// When set, writes go through this delegate with the subject and path instead of the
		/// model's Value setter. It is passed on to every child created by ChildPropertiesChanged.
		/// </summary>
		private CustomSetProperty setPropertyOverride;
		#endregion

		#region Constructor

		public PropertyItemViewModel(ICustomProperty model, object subject, CustomSetProperty customSetProperty)
		{
			try
			{
				this.model = model;
				this.value = this.model.Value;
				this.subject = subject;
				this.SetPropertyOverride = customSetProperty;
				this.children = new ObservableCollection<PropertyItemViewModel>();

				// Set-up a command to bind the property.
				var bindCommand = new AttachedCommandBehavior.SimpleCommand
				{
					ExecuteDelegate = _ => this.Bind()
				};

				this.BindCommand = bindCommand;

				var bindableObject = this.subject as IBindableObject;
				// Stays null when the subject is not an IBindableObject, so the item starts out
				// unbound.
				this.binding = bindableObject?.GetBinding(model.Path);

				// Builds the initial children with the same handler that rebuilds them later,
				// before any event subscription exists.
				this.ChildPropertiesChanged(null, null);

				// WeakEventManager finds the event by name, so these strings must match the event
				// names on ICustomProperty exactly. The weak subscription does not keep this view
				// model alive through the model.
				WeakEventManager<ICustomProperty, EventArgs>.AddHandler(
					this.model,
					"ChildPropertiesChanged",
					new EventHandler<EventArgs>(this.ChildPropertiesChanged));

				WeakEventManager<ICustomProperty, EventArgs>.AddHandler(
					this.model,
					"ValueChanged",
					new EventHandler<EventArgs>(this.ValueChanged));

				WeakEventManager<ICustomProperty, EventArgs>.AddHandler(
					this.model,
					"DisplayNameChanged",
					new EventHandler<EventArgs>(this.DisplayNameChanged));

				WeakEventManager<ICustomProperty, EventArgs>.AddHandler(
					this.model,
					"ReadOnlyChanged",
					new EventHandler<EventArgs>(this.ReadOnlyChanged));

				WeakEventManager<ICustomProperty, EventArgs>.AddHandler(
					this.model,
					"EditorOptionsChanged",
					new EventHandler<EventArgs>(this.EditorOptionsChanged));
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#region Properties

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				var original = this.eventHandler;
				PropertyChangedEventHandler comparand;
				// Lock-free add: the loop retries until no other thread replaced the delegate
				// between reading it and swapping in the combined one.
				do
				{
					comparand = original;
					PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
					original = System.Threading.Interlocked.CompareExchange(ref this.eventHandler, combined, comparand);
				}
				while (original != comparand);
			}

			remove
			{
				// Same compare-and-swap retry as in add, using Delegate.Remove.
				var original = this.eventHandler;
				PropertyChangedEventHandler comparand;
				do
				{
					comparand = original;
					PropertyChangedEventHandler remaining = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
					original = System.Threading.Interlocked.CompareExchange(ref this.eventHandler, remaining, comparand);
				}
				while (original != comparand);
			}
		}

		public string Category => this.model.CategoryInfo.Name;

		public int CategoryOrder => this.model.CategoryInfo.Order;

		public int Order => this.model.Order;

		public object DevelopmentModeValue
		{
			get { return this.model.DevelopmentModeValue; }
		}

		public string DisplayName => this.model.DisplayName;

		public string Description => this.model.Description;

		public string EditorType => this.model.EditorType;

		public IList<object> EditorOptions => this.model.EditorOptions;

		public bool IsBindable => this.model.IsBindable;

		public bool IsEditable => this.model.IsEditable;

		public bool IsExpandable => this.model.IsExpandable;

		public bool IsReadOnly => this.model.IsReadOnly;

		public string Name => this.model.Name;

		public object Owner => this.model.Owner;

		public string Path => this.model.Path;

		public object Value
		{
			get
			{
				return this.value;
			}

			set
			{
				// The write is deferred through BeginInvoke, so the getter keeps returning the old
				// value until SetValue runs on the UI thread.
				Application.Current.Dispatcher.BeginInvoke(
					new Action<object>(this.SetValue),
					value);
			}
		}

		public Type Type => this.model.Type;

		public PropertyItemViewModel Parent
		{
			get
			{
				return this.parent;
			}

			set
			{
				this.parent = value;
				// Keeps the model tree in step with the view-model tree. Assigning a null parent
				// also clears the model's parent.
				this.model.Parent = this.parent?.model;
				this.NotifyPropertyChanged(nameof(this.Parent));
				// Level depends on the parent chain, so it is announced together with Parent.
				this.NotifyPropertyChanged(nameof(this.Level));
			}
		}

		public ObservableCollection<PropertyItemViewModel> Children
		{
			get
			{
				return this.children;
			}
		}

		public int Level
		{
			get
			{
				int intValue = 0;
				// Counts ancestors by walking Parent links: a root gives 0, a child of a root 1, a
				// grandchild 2.
				for (PropertyItemViewModel propertyItemVM = this.Parent; propertyItemVM != null; propertyItemVM = propertyItemVM.Parent)
				{
					++intValue;
				}

				return intValue;
			}
		}

		public ObservableCollection<PropertyItemViewModel> SelfList
		{
			get
			{
				// Created on first access and holding only this item, it gives a one-element
				// collection for controls that need a list as their source.
				if (this.selfList == null)
				{
					this.selfList = new ObservableCollection<PropertyItemViewModel>();
					this
						.selfList
						.Add(this);
				}

				return this.selfList;
			}
		}

		public ICommand BindCommand
		{
			get
			{
				return this.bindCommand;
			}

			set
			{
				this.bindCommand = value;
			}
		}

		public bool IsBound
		{
			get
			{
				return this.binding?.Binding != null;
			}
		}

		public string ExpressionString
		{
			get
			{
				return this.binding?.Expression?.Expression as string;
			}
		}

		public bool BindingIsConnected
		{
			get
			{
				if (this.IsBound)
				{
					return this.binding.Binding.Connected;
				}

				return false;
			}
		}

		public bool BindingIsNotConnected
		{
			get
			{
				return this.IsBound && !this.binding.Binding.Connected;
			}
		}

		public bool BindingIsTwoWay
		{
			get
			{
				if (this.IsBound)
				{
					// Two-way only when the binding is connected, the expression tree is writable
					// and there are no associations. A null Associations counts as none.
					if (this.binding.Binding.Connected && !this.binding.Expression.ExpressionTree.IsReadOnly)
					{
						if (this.binding.Expression.Associations != null)
						{
							return !this.binding.Expression.Associations.Any();
						}
						else
						{
							return true;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
		}

		public CustomSetProperty SetPropertyOverride
		{
			get
			{
				return this.setPropertyOverride;
			}

			set
			{
				this.setPropertyOverride = value;
			}
		}

		/// <summary>
		/// Setting this announces every binding-state property. SetValue assigns the field directly
		/// and raises the same notifications itself.
		/// </summary>
		private BindingDescriptor CurrentBinding
		{
			get
			{
				return this.binding;
			}

			set
			{
				this.binding = value;
				this.NotifyPropertyChanged(nameof(this.IsBound));
				this.NotifyPropertyChanged(nameof(this.BindingIsConnected));
				this.NotifyPropertyChanged(nameof(this.BindingIsNotConnected));
				this.NotifyPropertyChanged(nameof(this.BindingIsTwoWay));
			}
		}

		#endregion

		#region Member methods

		public void AddChild(PropertyItemViewModel child)
		{
			this.Children.Add(child);
			// Setting Parent after the add also links the child's model to this model.
			child.Parent = this;
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Discards all existing children and recreates them, so child view models are never reused
		/// across changes. Null child properties are skipped.
		/// </summary>
		private void ChildPropertiesChanged(object sender, EventArgs e)
		{
			this.Children.Clear();
			if (this.model.ChildProperties != null && this.model.ChildProperties.Length > 0)
			{
				foreach (var childProperty in this.model.ChildProperties)
				{
					if (childProperty != null)
					{
						var child = new PropertyItemViewModel(childProperty, this.subject, this.SetPropertyOverride);
						this.AddChild(child);
					}
				}
			}
		}

		private void SetValue(object value)
		{
			// When a binding exists, the user is asked first. Answering No abandons the write and
			// leaves the binding in place.
			if (this.binding != null)
			{
				var result = MessageBoxHelper.ShowQuestion(
					Resources.DoYouWantToOverwriteTheCurrentBinding,
					Resources.Overwrite);

				if (result == MessageBoxResult.No)
				{
					return;
				}

				((IBindableObject)this.subject).RemoveBinding(this.Path);
			}

			try
			{
				if (this.SetPropertyOverride != null)
				{
					this.SetPropertyOverride(this.subject, this.Path, value);
				}
				else
				{
					this.model.Value = value;
				}

				// Reads back from the model rather than keeping the requested value. The cache
				// then reflects what the model holds after the write, even when an override
				// delegate did the writing.
				this.value = this.model.Value;
			}
			catch (Exception ex)
			{
				// Prefers the inner exception's message. It falls back to the outer message when
				// there is no inner exception or its message is null.
				var innerException = ex.InnerException;
				var message = innerException != null ? innerException.Message : ex.Message;
				if (message == null)
				{
					message = ex.Message;
				}

				MessageBoxHelper.ShowError(message, Resources.UnableToSetValue);
			}

			// Runs even when the write failed, so the view then reports the item as unbound.
			this.binding = null;

			this.NotifyPropertyChanged(nameof(this.IsBound));
			this.NotifyPropertyChanged(nameof(this.BindingIsConnected));
			this.NotifyPropertyChanged(nameof(this.BindingIsNotConnected));
			this.NotifyPropertyChanged(nameof(this.BindingIsTwoWay));
			this.NotifyPropertyChanged(nameof(this.Value));
		}

		/// <summary>
		/// Removes a binding only if one is found at the path. A null bindableObject makes this a
		/// no-op.
		/// </summary>
		private void ClearBinding(string path, IBindableObject bindableObject)
		{
			var currentBinding = bindableObject?.GetBinding(path);
			if (currentBinding != null)
			{
				bindableObject.RemoveBinding(path);
				this.CurrentBinding = null;
			}
		}

		/// <summary>
		/// Re-reads the value and re-announces the display name, every binding-state flag and the
		/// expression text, so all bound views update together.
		/// </summary>
		private void RefreshBindingState()
		{
			this.ValueChanged(null, null);
			this.NotifyPropertyChanged(nameof(this.DisplayName));
			this.NotifyPropertyChanged(nameof(this.IsBound));
			this.NotifyPropertyChanged(nameof(this.BindingIsConnected));
			this.NotifyPropertyChanged(nameof(this.BindingIsNotConnected));
			this.NotifyPropertyChanged(nameof(this.BindingIsTwoWay));
			this.NotifyPropertyChanged(nameof(this.ExpressionString));
		}

		#endregion

		#region Event Handlers

		private void ValueChanged(object sender, EventArgs e)
		{
			this.value = this.model.Value;
			this.NotifyPropertyChanged(nameof(this.Value));
		}

		private void DisplayNameChanged(object sender, EventArgs e)
		{
			this.NotifyPropertyChanged(nameof(this.DisplayName));
		}

		private void ReadOnlyChanged(object sender, EventArgs e)
		{
			this.NotifyPropertyChanged(nameof(this.IsReadOnly));
		}

		private void EditorOptionsChanged(object sender, EventArgs e)
		{
			this.NotifyPropertyChanged(nameof(this.EditorOptions));
		}

		#endregion

		#region Notification Methods

		private void NotifyPropertyChanged(string propertyName)
		{
			// Copies the delegate to a local so a concurrent remove cannot clear it between the
			// null check and the call.
			var propertyChanged = this.eventHandler;
			propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
