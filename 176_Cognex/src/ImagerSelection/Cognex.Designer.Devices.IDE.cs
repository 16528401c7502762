namespace ImagerSelection
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Devices;
	using Cognex.Designer.Themes.Controls;

	/// <summary>
	/// ImagerSelectionDialog
	/// </summary>
	internal class ImagerSelectionDialog : DesignerDialogWindow, IComponentConnector
	{
		private bool _handlersAttached;

		private string _selectedName;

		private Type _componentType;

		private bool _isPopulating;

		internal ListBox ListBox1;

		private bool _contentLoaded;

		/// <summary>
		/// Gets the selected string
		/// </summary>
		/// <returns>name of selection</returns>
		public string GetSelectedName()
		{
			return _selectedName;
		}

		/// <summary>
		/// sets the selected string
		/// </summary>
		/// <param name="selected">new selection</param>
		public void SetSelectedName(string selected)
		{
			_selectedName = selected;
		}

		/// <summary>
		/// gets the typeof of the desired selection
		/// </summary>
		/// <returns>returns the type of selection</returns>
		public Type GetComponentType()
		{
			return _componentType;
		}

		/// <summary>
		/// sets the selection type of the selector
		/// </summary>
		/// <param name="selectionType">type to display</param>
		public void SetComponentType(Type selectionType)
		{
			_componentType = selectionType;
		}

		private void OnOkButtonClicked(object sender, RoutedEventArgs e)
		{
			base.DialogResult = true;
		}

		private void OnListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_isPopulating)
			{
				return;
			}
			ComponentItem item = ListBox1.SelectedItem as ComponentItem;
			if (item != null)
			{
				_selectedName = item.GetName();
			}
		}

		/// <summary>
		/// Scans the register and fills the list with the simulated devices.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			_isPopulating = true;
			ListBox1.Items.Clear();
			IApplicationComponent[] components = (IApplicationComponent[])Host.Register.FindComponents(_componentType);
			foreach (IApplicationComponent component in components)
			{
				IDevice device = component as IDevice;
				if (device != null && device.IsSimulation)
				{
					ComponentItem item = new ComponentItem();
					item.SetName(component.Handle.Name);
					item.DisplayName = component.Handle.ShortName;
					ListBox1.Items.Add(item);
				}
			}
			ListBox1.SelectedItem = ListBox1.Items.OfType<ComponentItem>().FirstOrDefault(item => item.GetName() == _selectedName);
			_isPopulating = false;
		}

		private void AttachHandlers()
		{
			if (_handlersAttached)
			{
				return;
			}
			_handlersAttached = true;
			Loaded += OnLoaded;
			OkButtonClicked += OnOkButtonClicked;
			ListBox1.SelectionChanged += OnListBoxSelectionChanged;
		}

		/// <summary>
		/// InitializeComponent
		/// </summary>
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			Uri resourceLocator = new Uri("/LorsaZo;component/cognex.designer.devices.ide;v1.0;component/imagerselectiondialog.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			if (connectionId == 1)
			{
				ListBox1 = (ListBox)target;
				return;
			}
			_contentLoaded = true;
		}

		private class ComponentItem
		{
			private string _name;

			private string _displayName;

			public string GetName()
			{
				return _name;
			}

			public void SetName(string name)
			{
				_name = name;
			}

			public string DisplayName
			{
				get
				{
					return _displayName;
				}
				set
				{
					_displayName = value;
				}
			}
		}
	}
}
