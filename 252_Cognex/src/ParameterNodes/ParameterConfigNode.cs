/*
 * Defines an explorer node for a project component that shows a text summary of the component as
 * its description. Its default action edits the component's parameters. If the document manager
 * can edit the component, its editor opens. Otherwise a modal dialog is filled from the
 * component's reflected parameters and current values, and the results are written back.
 * SetDescription rebuilds the summary after a successful edit and after every component property
 * change, and it raises change notifications only when the text differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.Components.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Controls.Internal;

namespace ParameterNodes
{
    /// <summary>
    /// Represents a high-level IApplicationComponent object.
    /// </summary>
    internal partial class ParameterConfigNode : ProjectComponentNode
    {
        /// <inheritdoc/>
        public override string DefaultActionName
        {
            get
            {
                return Resources.Properties;
            }
        }

        /// <inheritdoc/>
        public override string Description
        {
            get
            {
                return description;
            }
        }

        /// <inheritdoc/>
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(Images.DeviceNode, 22);
            }
        }

        /// <inheritdoc />
        public override void ExecuteDefaultAction()
        {
            EditParameters();
        }

        /// <summary>
        /// An available editor always wins, and the dialog path below runs only when CanEdit
        /// returns false.
        /// </summary>
        public void EditParameters()
        {
            if (documentManager.CanEdit(component, ""))
            {
                documentManager.OpenEditor(component, "");
                return;
            }

            Parameter[] parameters = ObjectExplorer.GetParameters(component.GetType());

            var dialog = new ParameterConfigurationDialog();
            foreach (Parameter p in parameters)
            {
                // Each parameter is seeded with the component's current value, so the dialog opens
                // on the present settings. Parameters without an editor name keep this value and
                // skip only the editor-options step.
                p.DefaultValue = ObjectExplorer.GetPropertyValue(component, p.Id);
                if (p.EditorName == null)
                    continue;
                // The editor name is matched case-insensitively, and only secure-entry parameters
                // get the three-item options array built below.
                if (p.EditorName.Equals(ParameterEditors.SECURE_ENTRY_EDITOR, StringComparison.OrdinalIgnoreCase))
                {
                    p.EditorOptions = new object[]
                    {
                        owner.Handle.Parent.Name,
                        p.DefaultValue,
                        true
                    };
                }

            }

            dialog.SetParameters(parameters, null);
            bool? result = WindowManager.ShowCenteredDialog(dialog);
            // The bool is nullable, so only an explicit true applies the values, while false or
            // null leaves the component untouched.
            if (result == true)
            {
                foreach (KeyValuePair<string, object> keyValuePair in dialog.Values)
                {
                    ObjectExplorer.SetPropertyValue(component, keyValuePair.Key, keyValuePair.Value);
                }
                SetDescription();
            }

        }

        /// <summary>
        /// A Description change is also reported as a Path change and raises the path-changed
        /// event. Any property change, whatever its name, rebuilds the description text.
        /// </summary>
        private void Subject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Description")
            {
                OnPropertyChanged("Path");
                InvokePathChangedEvent();
            }
            SetDescription();
        }

        private void SetDescription()
        {
            StringBuilder builder = new StringBuilder();
            if (component != null)
            {
                builder.AppendLine(string.Format("Name: {0}", component.Handle.ShortName));
                builder.AppendLine(string.Format("Type: {0}", component.GetType().Name));

                // Takes public properties of primitive or string type that carry SavedAttribute
                // (inherited lookups included) and are not indexers. They are sorted by name so
                // the text order stays stable between rebuilds.
                IEnumerable<PropertyInfo> properties = component.GetType().GetProperties().Where(p => (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)) && p.GetCustomAttributes(typeof(SavedAttribute), true).Any() && !p.GetIndexParameters().Any()).OrderBy(p => p.Name);
                foreach (var property in properties)
                {
                    // Skipping Description keeps the component's own Description out of the node's
                    // summary. For example, Count = 3 gives "Count:3" and a null string gives
                    // "Name2:<null>", with no space after the colon, unlike the Name and Type
                    // lines.
                    if (!property.Name.Equals("Description", StringComparison.OrdinalIgnoreCase))
                    {
                        object value = property.GetValue(component, null);
                        builder.AppendLine(string.Format("{0}:{1}", property.Name, value?.ToString() ?? "<null>"));
                    }
                    
                }
            }
            
            // Trim drops the final newline left by AppendLine. When the component is null, the
            // builder stays empty, and so does the description.
            string newDescription = builder.ToString().Trim();

            // Raises change events only when the text really differs, to avoid needless redraws
            // of the node and tooltip.
            if (!string.Equals(description, newDescription, StringComparison.Ordinal))
            {
                description = newDescription;
                OnPropertyChanged(nameof(Description));
                OnPropertyChanged("ToolTip");
            }
        }
    }
}
