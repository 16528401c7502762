/*
 * Lets an explorer node for a project component edit the component's settings and show them as a
 * text description. The default action runs ConfigureParameters. It opens the component's editor
 * when the document manager can edit it. Otherwise it fills a dialog with the current property
 * values and writes back the accepted values. After a write, and on component property changes,
 * UpdateDescription rebuilds the description field and raises notifications only when the text
 * differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Media;
using Cognex.Designer.Components.IDE.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace ParameterConfiguration
{
	internal partial class ParameterComponentNode : ProjectComponentNode
	{
		public override string DefaultActionName => Resources.Properties;

		public override string Description => description;

		public override ImageSource Icon => AssemblyResourceLoader.GetImage("componentNodeImage", 22);

		public void ConfigureParameters()
		{
			// When an editor is available, the dialog path is skipped entirely.
			if (documentManager.CanEdit(component, ""))
			{
				documentManager.OpenEditor(component, "");
				return;
			}
			ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
			Parameter[] parameters = ObjectExplorer.GetParameters(component.GetType());
			for (int i = 0; i < parameters.Length; i++)
			{
				Parameter parameter = parameters[i];
				// Seeding each DefaultValue with the live property value makes the dialog open on
				// the component's current settings.
				parameter.DefaultValue = ObjectExplorer.GetPropertyValue(component, parameter.Id);
				// A null EditorName is checked first so Equals is never called on null.
				if (parameter.EditorName != null && parameter.EditorName.Equals("ComponentName", StringComparison.OrdinalIgnoreCase))
				{
					string parentName = applicationComponent.Handle.Parent.Name;
					parameter.EditorOptions = new object[]
					{
						parentName,
						parameter.DefaultValue,
						true
					};
				}
			}
			parameterConfigurationDialog.SetParameters(parameters, null);
			bool? dialogResult = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
			// The result is nullable, so only an explicit true applies the values; false or null
			// discards them.
			if (dialogResult == true)
			{
				foreach (KeyValuePair<string, object> keyValuePair in parameterConfigurationDialog.Values)
				{
					ObjectExplorer.SetPropertyValue(component, keyValuePair.Key, keyValuePair.Value);
				}
				UpdateDescription();
			}
		}

		public override void ExecuteDefaultAction()
		{
			ConfigureParameters();
		}

		private void OnComponentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A Handle change raises an extra property notification and a path-changed event
			// before the description refresh.
			if (string.Equals("Handle", e.PropertyName))
			{
				OnPropertyChanged(GetLocalizedString(900));
				InvokePathChangedEvent();
			}
			UpdateDescription();
		}

		private void UpdateDescription()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// With no component, the description becomes an empty string.
			if (component != null)
			{
				stringBuilder.AppendLine(GetLocalizedString(912) + component.Handle.ShortName);
				stringBuilder.AppendLine("Type: " + component.GetType().Name);
				// Only non-indexer primitive or string properties marked Saved are listed, sorted
				// by name, so the order is stable between refreshes.
				foreach (PropertyInfo propertyInfo in from p in component.GetType().GetProperties()
				where p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)
				where p.GetCustomAttributes(typeof(SavedAttribute), true).Any<object>() && !p.GetIndexParameters().Any<ParameterInfo>()
				orderby p.Name
				select p)
				{
					// Handle is skipped because its short name is already on the first line.
					if (!propertyInfo.Name.Equals("Handle", StringComparison.OrdinalIgnoreCase))
					{
						object value = propertyInfo.GetValue(component, null);
						// A null value and a null ToString result are both shown as "(null)".
						stringBuilder.AppendLine(propertyInfo.Name + ":" + ((value != null ? value.ToString() : null) ?? "(null)"));
					}
				}
			}
			string text = stringBuilder.ToString();
			// Trim removes the trailing newline left by the final AppendLine.
			text = text.Trim();
			// Skips change notifications when the text is unchanged.
			if (string.Equals(description, text, StringComparison.Ordinal))
			{
				return;
			}
			description = text;
			OnPropertyChanged(GetLocalizedString(976));
			OnPropertyChanged(GetLocalizedString(1002));
		}

		private static string GetLocalizedString(int id)
		{
			return ResourceLookup.VHD6YJnXjA969ASPNJ.Q6c137QRk(id);
		}
	}
}
