using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Media;

using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace UserComponentNodes
{
    /// <summary>
    /// This explorer node represents a component.
    /// </summary>
    /// <remarks>
    /// The UserComponentNode is used to represent user components in the Explorer tree.
    /// This class provides common behavior (functionality) for visualizing and working with components in the Explorer tree.
    /// </remarks>
    class UserComponentNode : ProjectComponentNode
    {
        private readonly IApplicationComponent parentComponent;
        private readonly IUserComponent component;
        private readonly IDocumentManager service;
        private string cachedDescription;

        /// <summary>
        /// Constructs a <see cref="UserComponentNode"/> object.
        /// </summary>
        /// <param name="component">The component represented by the node.</param>
        /// <param name="modeProvider">The <see cref="IDevEnvModeProvider"/> to consult about the current mode.</param>
        /// <param name="register">The register information for the component.</param>
        /// <param name="service">The <see cref="IDocumentManager"/> to invoke to open editors.</param>
        public UserComponentNode(IUserComponent component, IDevEnvModeProvider modeProvider, IRegister register, IDocumentManager service)
            : base(modeProvider, register)
        {
            this.component = component;
            this.Subject = component;
            this.parentComponent = component;
            this.service = service;

            // Components that do not implement INotifyPropertyChanged never refresh their name or
            // summary on their own; only the parameter dialog rebuilds the description for them.
            if (this.component is INotifyPropertyChanged notifyPropertyChanged)
            {
                PropertyChangedEventManager.AddHandler(notifyPropertyChanged, this.OnComponentPropertyChanged, string.Empty);
            }

            // Builds the summary once up front so Description is populated before the node is
            // first shown.
            this.InitializeDescription();
        }

        /// <summary>
        /// Gets the default action for the node. This overrides the method in the base class.
        /// </summary>
        public override string DefaultActionName
        {
            get { return Cognex.Designer.Components.IDE.Properties.Resources.Properties; }
        }

        /// <summary>
        /// Gets the description of the component.
        /// </summary>
        /// <returns>Returns the description.</returns>
        public override string Description
        {
            get { return this.cachedDescription; }
        }

        /// <summary>
        /// Gets the icon to be displayed for the node.
        /// </summary>
        /// <returns>Returns the icon.</returns>
        /// <remarks>By default this node has a specific icon. Override this method to provide a custom icon.
        /// </remarks>
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage("Cognex.Designer.Components.IDE.Resources/component.ico", 22);
            }
        }

        /// <summary>
        /// Shows the configuration dialog, and saves the values if the user clicks OK.
        /// </summary>
        public void ShowParameterEditor()
        {
            // When the document manager can edit the component, its editor is opened and the
            // method returns on the first pass, so the parameter dialog below is shown only for
            // components without an editor.
            while (this.service.CanEdit(this.component, string.Empty))
            {
                this.service.OpenEditor(this.component, string.Empty);
                return;
            }

            var configurationDialog = new ParameterConfigurationDialog();

            // Each parameter's default is overwritten with the component's current property value,
            // so the dialog opens showing the saved settings rather than the type's defaults.
            var parameters = ObjectExplorer.GetParameters(this.component.GetType());
            foreach (var parameter in parameters)
            {
                var value = ObjectExplorer.GetPropertyValue(this.component, parameter.Id);

                parameter.DefaultValue = value;

                if (parameter.EditorName != null 
                    && parameter.EditorName.Equals("TypePickerEditorFactory", StringComparison.OrdinalIgnoreCase))
                {
                    // The type picker receives the name of the handle's parent as its first
                    // option, followed by the current value.
                    var currentComponentName = ((Handle)this.parentComponent.Handle).Parent.Name;
                    parameter.EditorOptions = new object[] { currentComponentName, parameter.DefaultValue, true };
                }
            }

            // Values are written back only when the dialog returns true; cancelling or closing
            // leaves the component unchanged.
            configurationDialog.SetParameters(parameters, null);
            if (WindowManager.ShowCenteredDialog(configurationDialog) == true)
            {
                foreach (var value in configurationDialog.Values)
                {
                    ObjectExplorer.SetPropertyValue(this.component, value.Key, value.Value);
                }

                // The description is rebuilt after saving so the summary reflects the new values
                // even if the component raises no change notification.
                this.InitializeDescription();
            }
        }

        /// <summary>
        /// Executes the default action for the node. The default action for a component is to show the configuration dialog.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            this.ShowParameterEditor();
        }

        private void OnComponentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A rename also changes the node's path in the tree, so both the Name notification and
            // the path event are raised.
            if (e.PropertyName == "Name")
            {
                this.OnPropertyChanged("Name");
                this.InvokePathChangedEvent();
            }

            // Any property change, including a rename, rebuilds the summary, because the shown
            // settings may depend on it.
            this.InitializeDescription();
        }

        private void InitializeDescription()
        {
            var stringBuilder = new StringBuilder();

            if (this.parentComponent != null)
            {
                stringBuilder.AppendLine(Cognex.Designer.Components.IDE.Properties.Resources.SummaryComponentName + ((Handle)this.parentComponent.Handle).ShortName);
                stringBuilder.AppendLine(Cognex.Designer.Components.IDE.Properties.Resources.SummaryComponentType + this.component.GetType().Name);

                // Only saved, non-indexed properties of primitive or string type are listed,
                // sorted by name so the summary order is stable; for example a saved int Exposure
                // set to 20 appears as "Exposure: 20".
                var properties = this.component.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(SavedAttribute), true).Any()
                                                                                     && (p.PropertyType.IsPrimitive
                                                                                         || p.PropertyType == typeof(string))
                                                                                     && !p.GetIndexParameters().Any())
                                                           .OrderBy(p => p.Name);

                foreach (var propertyInfo in properties)
                {
                    // Name is skipped here because the component name line above already shows it.
                    if (propertyInfo.Name.Equals("Name", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    var value = propertyInfo.GetValue(this.component, null);

                    // A null value is shown as "(not set)" rather than as an empty entry.
                    stringBuilder.AppendLine($"{propertyInfo.Name}: {value?.ToString() ?? "(not set)"}");
                }
            }

            var newDescription = stringBuilder.ToString().Trim();

            // The comparison is case-sensitive, so a change that only alters letter case also
            // updates the cached text and raises a notification.
            if (string.Equals(this.cachedDescription, newDescription, StringComparison.Ordinal))
            {
                return;
            }

            this.cachedDescription = newDescription;
            this.OnPropertyChanged(nameof(this.Description));
            this.OnPropertyChanged(nameof(this.Description));
        }
    }
}
