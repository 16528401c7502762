/*
 * A WPF text box that shows the name of an application component and lets the user rename it in
 * place. A dependency-property callback feeds the Component property, and the box listens to the
 * component handle's PropertyChanged only while loaded, so its text follows renames made
 * elsewhere. Focus makes the box editable only for memory tags and blocks. Typing re-checks the
 * name against the register and sets EditingState; Enter or losing focus commits the rename, and
 * Escape restores the stored name. Two classes carrying a view type and model types for MEF
 * exports follow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
	public class ComponentNameBox : TextBox
	{
		/// <summary>
		/// EditingWithError is set only while the box is focused and its text fails rename
		/// validation.
		/// </summary>
		public enum EditingStates
		{
			NotEditing,
			Editing,
			EditingWithError
		}

		private static readonly DependencyProperty ComponentProperty;

		private static readonly DependencyProperty EditingStateProperty;

		private readonly IDevEnvModeProvider _devEnvModeProvider = Locator.Current.GetInstance<IDevEnvModeProvider>();

		private readonly IRegister _register = Locator.Current.GetInstance<IRegister>();

		/// <summary>
		/// Set in the constructor; it looks up IRegister at each call instead of using _register.
		/// </summary>
		private readonly Action<IApplicationComponent, string> _renameComponent;

		private IApplicationComponent _component;

		public IApplicationComponent Component
		{
			get
			{
				return _component;
			}
			// The old handle is unsubscribed before the component is replaced, so no handler stays
			// on a component the box no longer shows. Before load, the Loaded handler does the
			// subscribing instead.
			set
			{
				if (_component?.Handle != null)
				{
					_component.Handle.PropertyChanged -= _component__HandlePropertyChanged;
				}
				_component = value;
				if (_component != null)
				{
					UpdateComponentName(_component);
					if (base.IsLoaded)
					{
						_component.Handle.PropertyChanged += _component__HandlePropertyChanged;
					}
				}
			}
		}

		public EditingStates EditingState
		{
			get
			{
				return (EditingStates)GetValue(EditingStateProperty);
			}
			set
			{
				SetValue(EditingStateProperty, value);
			}
		}

		/// <summary>
		/// Write-only. It forwards to the nearest IBlockView ancestor if that ancestor implements
		/// IInternalBlockMouseHandler and does nothing otherwise. The box takes focus only when the
		/// handler is enabled.
		/// </summary>
		public bool InternalMouseHandlerEnabled
		{
			set
			{
				IInternalBlockMouseHandler internalBlockMouseHandler = DependencyObjectExtensions.FindAncestor<IBlockView>(this) as IInternalBlockMouseHandler;
				if (internalBlockMouseHandler != null)
				{
					internalBlockMouseHandler.InternalMouseHandlerEnabled = value;
					if (value)
					{
						Focus();
					}
				}
			}
		}

		public ComponentNameBox()
		{
			KeyDown += ComponentNameBoxTextBox_KeyDown;
			GotFocus += ComponentNameBoxTextBox_GotFocus;
			TextChanged += ComponentNameBoxTextBox_TextChanged;
			LostFocus += ComponentNameBoxTextBox_LostFocus;
			MouseLeftButtonUp += ComponentNameBoxTextBox_MouseLeftButtonUp;
			GotKeyboardFocus += ComponentNameBoxTextBox_GotKeyboardFocus;
			Loaded += ComponentNameBoxTextBox_Loaded;
			Unloaded += ComponentNameBoxTextBox_Unloaded;
			_renameComponent = delegate(IApplicationComponent component, string name)
			{
				Locator.Current.GetInstance<IRegister>().ChangeComponentName(component, name);
			};
		}

		/// <summary>
		/// Copies the new dependency-property value into the CLR Component property, which keeps
		/// its own field.
		/// </summary>
		private static void ComponentNameBoxTextBox_ComponentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			ComponentNameBox componentNameBox = (ComponentNameBox)(object)d;
			componentNameBox.Component = (IApplicationComponent)e.NewValue;
		}

		private void ComponentNameBoxTextBox_Loaded(object sender, RoutedEventArgs e)
		{
			if (_component?.Handle != null)
			{
				// Removing before adding keeps exactly one subscription if the setter already
				// attached the handler or Loaded fires again.
				_component.Handle.PropertyChanged -= _component__HandlePropertyChanged;
				_component.Handle.PropertyChanged += _component__HandlePropertyChanged;
				UpdateComponentName(_component);
			}
		}

		private void ComponentNameBoxTextBox_Unloaded(object sender, RoutedEventArgs e)
		{
			if (_component?.Handle != null)
			{
				_component.Handle.PropertyChanged -= _component__HandlePropertyChanged;
			}
		}

		private void _component__HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateComponentName(_component);
		}

		private void ComponentNameBoxTextBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (_devEnvModeProvider.Mode == DevEnvMode.Design)
			{
				InternalMouseHandlerEnabled = true;
			}
		}

		private void ComponentNameBoxTextBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			SetEditable();
		}

		/// <summary>
		/// With no component set, it tries to resolve one from the register by the current text.
		/// Only tags and blocks become writable.
		/// </summary>
		private void SetEditable()
		{
			if (Component == null && _register.Exists(base.Text))
			{
				Component = (IApplicationComponent)_register.GetComponent(base.Text);
			}
			if (Component is IMemoryTag || Component is IBlock)
			{
				base.IsReadOnly = false;
				EditingState = EditingStates.Editing;
			}
			else
			{
				base.IsReadOnly = true;
				EditingState = EditingStates.NotEditing;
			}
		}

		/// <summary>
		/// Tags show Name and blocks ShortName. Any other kind, or null, also forces the box
		/// read-only and not editing.
		/// </summary>
		private void UpdateComponentName(IApplicationComponent component)
		{
			if (component is IMemoryTag)
			{
				base.Text = component.Handle?.Name;
			}
			else if (component is IBlock)
			{
				base.Text = component.Handle?.ShortName;
			}
			else
			{
				base.Text = ((component != null) ? component.Handle?.Name : null);
				base.IsReadOnly = true;
				EditingState = EditingStates.NotEditing;
			}
		}

		private void ComponentNameBoxTextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			SetEditable();
		}

		private void ComponentNameBoxTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// An invalid name on Enter does nothing here, so the box stays in its
			// editing-with-error state.
			if (e.Key == Key.Return && IsRenameValid(_component))
			{
				_renameComponent(_component, base.Text);
				EditingState = EditingStates.NotEditing;
				Keyboard.ClearFocus();
			}
			else if (e.Key == Key.Escape)
			{
				UpdateComponentName(_component);
				EditingState = EditingStates.NotEditing;
				Keyboard.ClearFocus();
			}
		}

		private void ComponentNameBoxTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			// It compares against the same name UpdateComponentName shows, so an unchanged name
			// makes no rename call. The text is then reloaded from the component, which discards a
			// rejected edit.
			if (IsRenameValid(_component) && ((_component is IMemoryTag) ? _component.Handle.Name : _component.Handle.ShortName) != base.Text)
			{
				_renameComponent(_component, base.Text);
			}
			UpdateComponentName(_component);
			InternalMouseHandlerEnabled = false;
			EditingState = EditingStates.NotEditing;
		}

		private void ComponentNameBoxTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Text set by UpdateComponentName while unfocused leaves EditingState unchanged.
			if (base.IsFocused)
			{
				EditingState = (IsRenameValid(_component) ? EditingStates.Editing : EditingStates.EditingWithError);
			}
		}

		/// <summary>
		/// Validation goes through ObjectRegister against the current text; the error message is
		/// discarded and only the result is used.
		/// </summary>
		private bool IsRenameValid(IApplicationComponent component)
		{
			if (component == null)
			{
				return false;
			}
			string errorMessage = null;
			return ObjectRegister.IsRenameValid(_register, _component, base.Text, out errorMessage);
		}

		static ComponentNameBox()
		{
			// EditingState has no metadata, so its default is the enum's first value, NotEditing.
			ComponentProperty = DependencyProperty.Register("Component", typeof(IApplicationComponent), typeof(ComponentNameBox), new PropertyMetadata(null, ComponentNameBoxTextBox_ComponentChanged));
			EditingStateProperty = DependencyProperty.Register("EditingState", typeof(EditingStates), typeof(ComponentNameBox));
		}
	}

	/// <summary>
	/// A MEF export attribute that also carries a view type and model types as metadata. It is
	/// allowed at most once per class or property.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
	public class ExportAsBlockViewAttribute : ExportAttribute, IExportAsViewMetadata
	{
		private Type _viewType;

		private IEnumerable<Type> _modelType;

		public Type ViewType
		{
			get
			{
				return _viewType;
			}
			set
			{
				_viewType = value;
			}
		}

		public IEnumerable<Type> ModelType
		{
			get
			{
				return _modelType;
			}
			set
			{
				_modelType = value;
			}
		}
	}

	/// <summary>
	/// Holds the same two values as the attribute, but as a plain object rather than an attribute.
	/// </summary>
	public class ExportAsViewMetadata : IExportAsViewMetadata
	{
		private Type _viewType;

		private IEnumerable<Type> _modelType;

		public Type ViewType
		{
			get
			{
				return _viewType;
			}
			set
			{
				_viewType = value;
			}
		}

		public IEnumerable<Type> ModelType
		{
			get
			{
				return _modelType;
			}
			set
			{
				_modelType = value;
			}
		}
	}
}
