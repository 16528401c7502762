/*
 * Shows a project component as an explorer node whose default action edits the component's
 * parameters and whose description lists its saved simple properties. EditParameters either hands
 * the component to the document manager's editor or builds a parameter dialog from the component's
 * type and current property values. Accepted dialog values are written back to the component, and
 * UpdateDescription then rebuilds the description text. Change notifications are raised only when
 * that text actually differs.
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
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace ParameterExplorer
{
    internal partial class ParameterNode : ProjectComponentNode
    {
        public override string DefaultActionName
        {
            get
            {
                return Resources.Properties;
            }
        }

        /// <summary>
        /// Returns the cached text from the last UpdateDescription run, so it can lag behind the
        /// component until that method runs again.
        /// </summary>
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
                return AssemblyResourceLoader.GetImage("Cognex.Designer.IDE.Components.Client.resources.properties.png", 22);
            }
        }

        public void EditParameters()
        {
            Parameter[] array = null;
            // When the document manager can edit the component, its editor is used instead and the
            // description is not refreshed here.
            if (this.documentManager.CanEdit(this.component, string.Empty))
            {
                this.documentManager.OpenEditor(this.component, string.Empty);
                return;
            }
            array = ObjectExplorer.GetParameters(this.component.GetType());
            foreach (Parameter parameter in array)
            {
                // Each parameter starts from the component's current value, so the dialog opens
                // showing the present settings.
                parameter.DefaultValue = ObjectExplorer.GetPropertyValue(this.component, parameter.Id);
                // The editor name is matched ignoring case, and the null check keeps parameters
                // without an editor out of this branch.
                if (parameter.EditorName != null && parameter.EditorName.Equals("RootFolderRelativeFileNameEditor", StringComparison.OrdinalIgnoreCase))
                {
                    string value = this.owner.Handle.Parent.Name;
                    // The options are, in order, the name of the owner handle's parent, the
                    // current value, and true.
                    parameter.EditorOptions = new object[]
                    {
                        value,
                        parameter.DefaultValue,
                        true
                    };
                }
            }
            ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
            parameterConfigurationDialog.SetParameters(array, null);
            bool? flag2 = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
            // Only an explicit true continues; a false or null dialog result leaves the component
            // untouched.
            if (!(flag2.GetValueOrDefault() == true & flag2 != null))
            {
                return;
            }
            // Every entry in the dialog's Values is written back by property id before the
            // description is rebuilt.
            foreach (KeyValuePair<string, object> keyValuePair in parameterConfigurationDialog.Values)
            {
                ObjectExplorer.SetPropertyValue(this.component, keyValuePair.Key, keyValuePair.Value);
            }
            this.UpdateDescription();
        }

        public override void ExecuteDefaultAction()
        {
            this.EditParameters();
        }

        private void RootFolderRelativeFileNameEditor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only DefaultValue changes raise the path notifications, but the description is
            // refreshed for any property change.
            if (e.PropertyName == "DefaultValue")
            {
                base.OnPropertyChanged("Display_Path");
                base.InvokePathChangedEvent();
            }
            this.UpdateDescription();
        }

        private void UpdateDescription()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (this.component != null)
            {
                stringBuilder.AppendLine("Name: " + this.component.Handle.ShortName);
                stringBuilder.AppendLine("Type: " + this.component.GetType().Name);
                // Only public properties with primitive or string types that carry SavedAttribute
                // (inherited included) and are not indexers are listed, sorted by name.
                foreach (PropertyInfo propertyInfo in (from p in this.component.GetType().GetProperties()
                                                       where (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)) && p.GetCustomAttributes(typeof(SavedAttribute), true).Any<object>() && !p.GetIndexParameters().Any<ParameterInfo>()
                                                       select p).OrderBy((PropertyInfo p) => p.Name))
                {
                    // DefaultValue is left out by a case-insensitive match, so "defaultvalue" is
                    // skipped as well.
                    if (propertyInfo.Name.Equals("DefaultValue", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    object value = propertyInfo.GetValue(this.component, null);
                    // A null value prints the fallback message in place of the value.
                    stringBuilder.AppendLine(string.Format("{0}: {1}", propertyInfo.Name, ((value != null) ? value.ToString() : null) ?? "Runtime error: the parameter could have not be acquired."));
                }
            }
            // Trim drops the trailing newline that the last AppendLine leaves; with a null
            // component the text is empty.
            string text = stringBuilder.ToString().Trim();
            // The comparison is case-sensitive, so a change only in letter case also raises
            // change notifications.
            if (string.Equals(this.description, text, StringComparison.Ordinal))
            {
                return;
            }
            this.description = text;
            base.OnPropertyChanged("Properties_Description");
            base.OnPropertyChanged("Description");
        }
    }
}
