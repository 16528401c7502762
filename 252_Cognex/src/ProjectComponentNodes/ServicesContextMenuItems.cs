/*
 * Gives a project explorer node a default action that edits its component's parameters, plus a
 * text summary of the component's saved simple properties, and registers a context-menu item for
 * new components. ExecuteDefaultAction calls ConfigureParameters. That method either opens the
 * document manager's editor or shows a parameter dialog seeded with current values, then writes
 * the accepted values back. UpdatePropertiesText rebuilds the cached PropertiesText after dialog
 * edits and on every component property change, and it raises notifications only when the text
 * really differs.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Media;

namespace ProjectComponentNodes
{
    internal partial class ParameterConfigurationNode : Cognex.Designer.IDE.Explorer.Nodes.Internal.ProjectComponentNode
    {
        public override string DefaultActionName => Cognex.Designer.Components.IDE.Properties.Resources.Properties;

        /// <summary>
        /// Returns the cached summary, which only UpdatePropertiesText rewrites.
        /// </summary>
        public override string Description => PropertiesText;

        public override ImageSource Icon => Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(GetLocalizedString(730), 22);

        public void ConfigureParameters()
        {
            // When an editor can handle the component, the dialog path is skipped entirely.
            if (documentManager.CanEdit(component, ""))
            {
                documentManager.OpenEditor(component, "");
                return;
            }

            Parameter[] paramsList;

            ParameterConfigurationDialog dialog;

            Parameter[] parameters = ObjectExplorer.GetParameters(component.GetType());
            paramsList = parameters;

            Parameter param;

            int i = 0;

            while (i < paramsList.Length)
            {
                param = paramsList[i];

                // Seeding each default with the live property value makes the dialog open showing
                // the current settings.
                param.DefaultValue = ObjectExplorer.GetPropertyValue(component, param.Id);

                // Parameters whose editor name matches this resource string (ignoring case) get
                // editor options of the host's parent name, the current value and true; this
                // requires hostComponent.Handle.Parent to be non-null.
                if (param.EditorName != null && param.EditorName.Equals(GetLocalizedString(274), StringComparison.OrdinalIgnoreCase))
                {
                    string parentName = hostComponent.Handle.Parent.Name;
                    param.EditorOptions = new object[] { parentName, param.DefaultValue, true };
                }
                i++;
            }

            dialog = new ParameterConfigurationDialog();

            dialog.SetParameters(paramsList, null);

            bool? result = Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(dialog);

            // The dialog result is a nullable bool, and only an explicit true applies changes;
            // false or null leaves the component untouched.
            if (result.GetValueOrDefault() && result.HasValue)
            {
                foreach (KeyValuePair<string, object> kv in dialog.Values)
                {
                    // Each value from the dialog is written back by its parameter id, and the
                    // summary is then rebuilt once.
                    ObjectExplorer.SetPropertyValue(component, kv.Key, kv.Value);
                }
                UpdatePropertiesText();
            }
        }

        public override void ExecuteDefaultAction()
        {
            ConfigureParameters();
        }

        private void Component_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to this one property also raises a second property notification and the
            // path-changed event; any change rebuilds the summary.
            if (e.PropertyName == GetLocalizedString(286))
            {
                OnPropertyChanged(GetLocalizedString(900));
                InvokePathChangedEvent();
            }
            UpdatePropertiesText();
        }

        private void UpdatePropertiesText()
        {
            StringBuilder builder = new StringBuilder();
            string wholeContents;

            // With no component the summary becomes an empty string.
            if (component != null)
            {
                builder.AppendLine(string.Format(GetLocalizedString(912), component.Handle.ShortName));
                builder.AppendLine(string.Format(GetLocalizedString(934), component.GetType().Name));

                // Picks non-indexer public properties of primitive or string type carrying
                // SavedAttribute (inherited included), sorted by name for a stable text.
                IEnumerable<PropertyInfo> properties = from prop in component.GetType().GetProperties()
                                                       where (prop.PropertyType.IsPrimitive || prop.PropertyType == typeof(string)) &&
                                                          prop.GetCustomAttributes(typeof(SavedAttribute), true).Any() &&
                                                          !prop.GetIndexParameters().Any()
                                                       orderby prop.Name
                                                       select prop;
                foreach (var property in properties)
                {
                    // This property is left out of the summary by name, ignoring case.
                    if (property.Name.Equals(GetLocalizedString(286), StringComparison.OrdinalIgnoreCase)) continue;
                    var value = property.GetValue(component, null);
                    // A null value is shown with a resource placeholder instead of an empty field.
                    builder.AppendLine(string.Format(GetLocalizedString(956), property.Name, value?.ToString() ?? GetLocalizedString(976)));
                }
            }

            wholeContents = builder.ToString().Trim();

            // The comparison ignores case, so a change only in letter case raises no
            // notifications.
            if (!string.Equals(PropertiesText, wholeContents, StringComparison.OrdinalIgnoreCase))
            {
                PropertiesText = wholeContents;
                OnPropertyChanged(GetLocalizedString(988));
                base.OnPropertyChanged(GetLocalizedString(1014));
            }
        }

        private static string GetLocalizedString(int id)
        {
            return (string)StringResources.mDtn6tEmvr9ebNdm6l.BIJXcLC5B(id);
        }
    }

}
namespace Cognex.Designer.Components.IDE.Internal.Explorer.ContextMenu
{
    // Menu items for adding a new component underneath the Components node
    [Cognex.Designer.IDE.Explorer.ContextMenu.ExportContextMenuEntryAttribute(HeaderSet = "_New Component", OrderSet = 1.0, CategorySet = "1New")]
    public class NewComponentMenuItem : Cognex.Designer.IDE.Explorer.Nodes.Internal.CategoryNodeNewMenuItem
    {
        /// <summary>
        /// Names the category node type that this menu item creates new components under.
        /// </summary>
        protected override Type GetCategoryTypeNode()
        {
            return typeof(Cognex.Designer.Components.IDE.Internal.Explorer.Nodes.ComponentServiceCategoryNode);
        }
    }

}
