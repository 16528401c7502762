/*
 * Shows one user component as an explorer node and keeps a multi-line description of its handle,
 * type and saved simple properties. Each property change from the component rebuilds that text,
 * and a Name change also raises the node's Name and path notifications. The default action opens
 * the document manager's editor when it can edit the component. Otherwise it shows a parameter
 * dialog, writes confirmed values back through ObjectExplorer and refreshes the description.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Components.IDE.Properties;

namespace UserComponentExplorer
{
	internal class UserComponentNode : ProjectComponentNode
	{
		public UserComponentNode(IUserComponent o, IDevEnvModeProvider p, IRegister u, IDocumentManager v) : base(p, u)
		{
			base.Subject = o;
			this.applicationComponent = o;
			this.documentManager = v;
			this.userComponent = o;
            if (o is INotifyPropertyChanged inotify)
			{
				// PropertyChangedEventManager keeps the subject from holding a strong reference to
				// this node, and the empty property name subscribes to changes of every property.
				PropertyChangedEventManager.AddHandler(inotify, this.OnSubjectPropertyChanged, string.Empty);
			}

            this.UpdateDescription();
		}

		public override string DefaultActionName
		{
			get
			{
				return Resources.Properties;
			}
		}

		public override string Description
		{
			get
			{
				return this.description;
			}
		}

		public override ImageSource Icon
		{
			get
			{
				return AssemblyResourceLoader.GetImage("pack://application:,,,/Components.IDE;v1.0.0.0;component/Resources/Component-bug2-Icon24.png", 22);
			}
		}

		public void ConfigureParameters()
		{
			if (this.documentManager.CanEdit(this.applicationComponent, ""))
            {
                this.documentManager.OpenEditor(this.applicationComponent, "");
                return;
            }
			// Parameters come from the component's runtime type, and each default is filled with
			// the current value so the dialog opens on what is set now.
			Parameter[] parameters = ObjectExplorer.GetParameters(this.userComponent.GetType());
			foreach (Parameter parameter in parameters)
			{
				parameter.DefaultValue = ObjectExplorer.GetPropertyValue(this.userComponent, parameter.Id);
				if (parameter.EditorName == null)
				{
					continue;
				}
				// Only parameters whose editor is named NewComponent, in any letter case, get
				// options: the handle's parent name, the current value and true.
				if (!parameter.EditorName.Equals("NewComponent", StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}

                string text = this.applicationComponent.Handle.Parent.Name;

                parameter.EditorOptions = new object[]
				{
					text,
					parameter.DefaultValue,
					true
				};
			}
			ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
			parameterConfigurationDialog.SetParameters(parameters, null);
			bool? flag = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
			// A null result counts as cancel, like false, so nothing is written back.
			if (!flag.GetValueOrDefault())
			{
				return;
			}
			foreach (System.Collections.Generic.KeyValuePair<string, object> keyValuePair in parameterConfigurationDialog.Values)
			{
				ObjectExplorer.SetPropertyValue(this.userComponent, keyValuePair.Key, keyValuePair.Value);
			}
			this.UpdateDescription();
		}

		public override void ExecuteDefaultAction()
		{
			this.ConfigureParameters();
		}

		private void OnSubjectPropertyChanged(object o, PropertyChangedEventArgs p)
		{
			if (p.PropertyName == "Name")
			{
				base.OnPropertyChanged("Name");
				base.InvokePathChangedEvent();
			}
			// The description is rebuilt on every property change, not only on Name.
			this.UpdateDescription();
		}

		private void UpdateDescription()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// With a null component the description ends up empty.
			if (this.userComponent != null)
			{
				stringBuilder.AppendLine("Handle: " + this.applicationComponent.Handle.ShortName);
				stringBuilder.AppendLine("Type: " + this.userComponent.GetType().Name);
                PropertyInfo[] ppi = this.userComponent.GetType().GetProperties();
                object obj = null;
				// Lists public properties of primitive or string type that carry SavedAttribute,
				// inherited ones included, and take no index, sorted by name so the text stays
				// stable between rebuilds.
				foreach (PropertyInfo propertyInfo in ppi.Where(p => (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)) && p.GetCustomAttributes(typeof(SavedAttribute), true).Any<object>() && !p.GetIndexParameters().Any<ParameterInfo>()).OrderBy(p => p.Name))
				{
					if (propertyInfo.Name.Equals("Name", StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}
					obj = propertyInfo.GetValue(this.userComponent, null);
					// A null value prints as Not Set, so a string property holding null gives
					// "Label: Not Set".
					stringBuilder.AppendLine(string.Format("{0}: {1}", propertyInfo.Name, obj?.ToString() ?? "Not Set"));
				}
			}
			// Trim removes the line break that the last AppendLine leaves at the end.
			string text = stringBuilder.ToString().Trim();
			// The comparison is case-sensitive, so a change in letter case alone also raises a
			// notification.
			if (!string.Equals(this.description, text, StringComparison.Ordinal))
			{
				this.description = text;
				base.OnPropertyChanged("Description");
				base.OnPropertyChanged("Icon");
			}
		}

		private readonly IApplicationComponent applicationComponent;

		private readonly IUserComponent userComponent;

		private readonly IDocumentManager documentManager;

		private string description;
	}
}
