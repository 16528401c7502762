/*
 * A dialog that collects a name and a data type for a new query parameter. The type list comes
 * from the provider passed to the constructor, and ObjectName and ObjectType raise PropertyChanged
 * so that bound controls update. OK closes with a true result only after both are filled in, and
 * Cancel closes with false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.Database.IDE.Internal;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Database.IDE.Windows
{
	internal partial class NewQueryParameterWindow : DesignerDialogWindow, INotifyPropertyChanged
	{
		private readonly IDatabaseTypesProvider _typeProvider;

		public NewQueryParameterWindow(IDatabaseTypesProvider typeProvider)
		{
			this._typeProvider = typeProvider;
			this.InitializeComponent();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public IEnumerable<Type> AvailableTypes
		{
			get
			{
				// This is read from the provider on each access, so it reflects whatever Types
				// returns at that moment.
				return this._typeProvider.Types;
			}
		}

		public Dictionary<string, QueryParameter> CurrentParameters { get; set; }

		private string _objectName;
		public string ObjectName
		{
			get
			{
				return this._objectName;
			}
			set
			{
				this._objectName = value;
				this.InvokePropertyChanged("ObjectName");
			}
		}

		private Type _objectType;
		public Type ObjectType
		{
			get
			{
				return this._objectType;
			}
			set
			{
				this._objectType = value;
				this.InvokePropertyChanged("ObjectType");
			}
		}

		protected void InvokePropertyChanged(string propertyName)
		{
			// Copying the handler to a local keeps it from turning null between the check and the
			// call if a subscriber detaches.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler == null)
			{
				return;
			}
			handler(this, new PropertyChangedEventArgs(propertyName));
		}

		private void OnOkClick(object sender, RoutedEventArgs e)
		{
			// The checks run in order, name first. On the first failure an error box is shown and
			// the window stays open with no dialog result.
			if (string.IsNullOrEmpty(this.ObjectName))
			{
				MessageBoxHelper.ShowError(Resources.PleaseEnterANameForTheNewParameter, Resources.NoNameEntered);
				return;
			}
			if (this.ObjectType == null)
			{
				MessageBoxHelper.ShowError(Resources.PleaseSelectADataTypeBeforeContinuing, Resources.NoDataTypeSelected);
				return;
			}
			base.DialogResult = new bool?(true);
			base.Close();
		}

		private void OnCancelClick(object sender, RoutedEventArgs e)
		{
			base.DialogResult = new bool?(false);
			base.Close();
		}
	}
}
