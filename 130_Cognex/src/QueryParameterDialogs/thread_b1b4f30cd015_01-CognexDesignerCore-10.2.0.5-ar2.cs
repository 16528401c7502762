using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Markup;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Internal;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using DesignerServices;
using ResourceAccess;
namespace QueryParameterDialogs
{
	internal partial class ParameterEditorDialog : DesignerDialogWindow, INotifyPropertyChanged, IComponentConnector
	{
		private readonly IDatabaseTypesProvider _typesProvider;

		private string _objectName;

		private Type _objectType;

		private Dictionary<string, QueryParameter> _queryParameters;

		private bool _contentLoaded;

		public ParameterEditorDialog(IDatabaseTypesProvider typesProvider)
		{
			InitializeDesignerServices();
			ApplyDataContext(this);
			_typesProvider = typesProvider;
			InitializeComponent();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public IEnumerable<Type> AvailableTypes
		{
			get
			{
				return _typesProvider.Types;
			}
		}

		public Dictionary<string, QueryParameter> GetQueryParameters()
		{
			return _queryParameters;
		}

		public void SetQueryParameters(Dictionary<string, QueryParameter> queryParameters)
		{
			_queryParameters = queryParameters;
		}

		public string ObjectName
		{
			get
			{
				return _objectName;
			}
			set
			{
				_objectName = value;
				OnPropertyChanged((string)GetLocalizedString(238));
			}
		}

		public Type ObjectType
		{
			get
			{
				return _objectType;
			}
			set
			{
				_objectType = value;
				OnPropertyChanged((string)GetLocalizedString(262));
			}
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
			if (propertyChangedEventHandler != null)
			{
				propertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void OnOkButtonClicked(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrEmpty(ObjectName))
			{
				MessageBoxHelper.ShowError((string)GetEnterNameMessage(), (string)GetNoNameMessage());
				return;
			}
			if (AreTypesEqual(ObjectType, null))
			{
				ShowErrorMessage(GetSelectDataTypeMessage(), Cognex.Designer.Database.IDE.Properties.Resources.NoDataTypeSelected);
				return;
			}
			base.DialogResult = true;
			base.Close();
		}

		private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
		{
			base.DialogResult = false;
			CloseWindow(this);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			Uri resourceLocator = new Uri((string)GetLocalizedString(286), UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			if (connectionId == 1)
			{
				AddOkClickedHandler((ParameterEditorDialog)target, new RoutedEventHandler(OnOkButtonClicked));
				AddCancelClickedHandler((ParameterEditorDialog)target, new RoutedEventHandler(OnCancelButtonClicked));
				return;
			}
			_contentLoaded = true;
		}

		internal static void InitializeDesignerServices()
		{
			Bootstrapper.Initialize();
		}

		internal static object GetLocalizedString(int id)
		{
			return ResourceLookup.GetString(id);
		}

		internal static object GetEnterNameMessage()
		{
			return Cognex.Designer.Database.IDE.Properties.Resources.PleaseEnterANameForTheNewParameter;
		}

		internal static object GetNoNameMessage()
		{
			return Cognex.Designer.Database.IDE.Properties.Resources.NoNameEntered;
		}

		internal static bool AreTypesEqual(Type left, Type right)
		{
			return left == right;
		}

		internal static object GetSelectDataTypeMessage()
		{
			return Cognex.Designer.Database.IDE.Properties.Resources.PleaseSelectADataTypeBeforeContinuing;
		}

		internal static MessageBoxResult ShowErrorMessage(object message, object caption)
		{
			return MessageBoxHelper.ShowError((string)message, (string)caption);
		}

		internal static void CloseWindow(object window)
		{
			((System.Windows.Window)window).Close();
		}

		internal static void AddOkClickedHandler(object window, object handler)
		{
			((DesignerDialogWindow)window).OkButtonClicked += (RoutedEventHandler)handler;
		}

		internal static void AddCancelClickedHandler(object window, object handler)
		{
			((DesignerDialogWindow)window).CancelButtonClicked += (RoutedEventHandler)handler;
		}
	}
}
