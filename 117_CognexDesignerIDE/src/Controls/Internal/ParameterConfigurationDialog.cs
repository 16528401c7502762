/*
 * Builds a dialog that shows one property editor per parameter, links editors by parent and child
 * ids, and on apply validates the window and gathers each editor's value keyed by parameter id.
 * SetParameters must run first, since it fills both the stack panel and the editor lookup that the
 * links use. A failed validation shows an error and leaves Values empty, and the dialog stays
 * open.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal
{
	public partial class ParameterConfigurationDialog : DesignerDialogWindow
	{
		/// <summary>
		/// Entries are never removed, so a parameter id repeated within one SetParameters call or
		/// across calls makes Add throw.
		/// </summary>
		private readonly Dictionary<string, ITypeEditor> _typeEditorByParameterId = new Dictionary<string, ITypeEditor>();

		/// <summary>
		/// Ensures ApplyButton_OnClick is attached to OkButtonClicked at most once, so one click
		/// runs it once.
		/// </summary>
		private bool _okButtonClickedSubscribe;

		private ParameterLink[] _parameterLinks;

		private Parameter[] _parameters;

		private Dictionary<string, object> _values;

		public Parameter[] Parameters => _parameters;

		public ParameterLink[] ParameterLinks => _parameterLinks;

		public Dictionary<string, object> Values => _values;

		public void SetParameters(Parameter[] parameters, ParameterLink[] parameterLinks = null)
		{
			_parameters = parameters;
			_parameterLinks = parameterLinks;
			StackPanel1.Children.Clear();
			Parameter[] array = parameters;
			foreach (Parameter parameter in array)
			{
				PropertyEdit propertyEdit = new PropertyEdit();
				propertyEdit.Parameter = parameter;
				propertyEdit.SetValue(AutomationProperties.AutomationIdProperty, $"{parameter.Id}Edit");
				StackPanel1.Children.Add(propertyEdit);
				_typeEditorByParameterId.Add(parameter.Id, propertyEdit.editor.CurrentEditor);
			}
			if (_parameterLinks == null)
			{
				return;
			}
			ParameterLink[] parameterLinks2 = _parameterLinks;
			foreach (ParameterLink parameterLink in parameterLinks2)
			{
				// A link naming an id that has no editor, on either side, is skipped.
				if (_typeEditorByParameterId.ContainsKey(parameterLink.ChildParameter) && _typeEditorByParameterId.ContainsKey(parameterLink.ParentParameter))
				{
					_typeEditorByParameterId[parameterLink.ChildParameter].ParentEditor = _typeEditorByParameterId[parameterLink.ParentParameter];
				}
			}
		}

		private void ParameterConfigurationDialog_OnLoaded(object sender, RoutedEventArgs e)
		{
			// With no parameters there is no editor, and nothing gets focus.
			PropertyEdit propertyEdit = StackPanel1.Children.OfType<PropertyEdit>().FirstOrDefault();
			propertyEdit?.Focus();
		}

		private void ApplyButton_OnClick(object sender, RoutedEventArgs e)
		{
			_values = new Dictionary<string, object>();
			if (!ValidationHelper.IsValid(this, out string stringValue))
			{
				MessageBoxHelper.ShowError(stringValue, Resources.ValidationFailed__2);
				return;
			}
			foreach (PropertyEdit item in StackPanel1.Children.OfType<PropertyEdit>())
			{
				_values.Add(item.Parameter.Id, item.Value);
			}
			// In WPF, setting DialogResult closes the window and makes ShowDialog return true.
			DialogResult = true;
		}

		private void SubscribeToOkButtonClicked()
		{
			if (!_okButtonClickedSubscribe)
			{
				_okButtonClickedSubscribe = true;
				base.OkButtonClicked += ApplyButton_OnClick;
			}
		}
	}
}
