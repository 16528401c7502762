namespace ComponentNodes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Media;
    using Cognex.Designer.Components;
    using Cognex.Designer.Components.IDE;
    using Cognex.Designer.Components.IDE.Properties;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Represents a user component in the project explorer.
    /// </summary>
    internal class ComponentParameterNode : ProjectComponentNode
    {
        private readonly IApplicationComponent applicationComponent;
        private readonly IUserComponent userComponent;
        private readonly IDocumentManager documentManager;
        private string description;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentParameterNode"/> class.
        /// </summary>
        /// <param name="function">The user component.</param>
        /// <param name="provider">The devenv mode layout provider.</param>
        /// <param name="register">The component register.</param>
        /// <param name="documents">The document manager.</param>
        public ComponentParameterNode(IUserComponent function, IDevEnvModeProvider provider, IRegister register, IDocumentManager documents) : base(provider, register)
        {
            this.Subject = function;

            // The same component is kept under both interfaces: the application one for the
            // handle's parent name, the user one for editing and reading properties.
            this.applicationComponent = function;
            this.documentManager = documents;
            this.userComponent = function;

            // The node only refreshes itself when the component raises property change
            // notifications. Otherwise the description is built once here and again after the
            // dialog is applied.
            if (function is INotifyPropertyChanged)
            {
                PropertyChangedEventManager.AddHandler((INotifyPropertyChanged)function, this.OnPropertyChanged, string.Empty);
            }

            // This fills the description before the node is first shown. The stored text starts as
            // null, so this first build always sets it and raises the notifications.
            this.Update();
        }

        /// <summary>
        /// Gets the name of the default action.
        /// </summary>
        public override string DefaultActionName
        {
            get
            {
                return Resources.Properties;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public override string Description
        {
            get
            {
                return this.description;
            }
        }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(ComponentResources.IconUserFunction, 22);
            }
        }

        /// <summary>
        /// Configures the parameters of the user component.
        /// </summary>
        public void ConfigureParameters()
        {
            // Open editor if possible.
            if (this.documentManager.CanEdit(this.userComponent, string.Empty))
            {
                // When an editor can open the component, it takes the place of the parameter
                // dialog entirely.
                this.documentManager.OpenEditor(this.userComponent, string.Empty);
                return;
            }

            // Show parameter configuration dialog.
            var options = ObjectExplorer.GetParameters(this.userComponent.GetType());

            int index = 0;
            while (true)
            {
                // Exit while if all configurable parameters has been handled.
                if (index >= options.Length)
                {
                    break;
                }

                // Get current parameter.
                var parameter = options[index];

                // Use the current value as default value.
                parameter.DefaultValue = ObjectExplorer.GetPropertyValue(this.userComponent, parameter.Id);

                // Ignore parameters without editor.
                if (parameter.EditorName == null)
                {
                    index++;
                    continue;
                }

                // Build read only editor options (title, default value, read only).
                if (parameter.EditorName.Equals(ComponentResources.EditorReadOnlyParameter, StringComparison.OrdinalIgnoreCase))
                {
                    // The read-only editor is titled with the name of the parent of the
                    // component's handle.
                    string title = this.applicationComponent.Handle.Parent.Name;
                    parameter.EditorOptions = new object[]
                    {
                        title,
                        parameter.DefaultValue,
                        true
                    };
                }

                index++;
            }

            // Create parameter dialog.
            ParameterConfigurationDialog parameterDialog = new ParameterConfigurationDialog();
            // Every parameter is passed on, including those without an editor, with their current
            // values already set as defaults.
            parameterDialog.SetParameters(options, null);

            // Show configuration dialog.
            bool? result = WindowManager.ShowCenteredDialog(parameterDialog);
            // A null result, meaning the dialog gave no answer, is treated like cancel, so nothing
            // is written back.
            if (!result.GetValueOrDefault())
            {
                return;
            }

            // Apply parameters.
            foreach (var pair in parameterDialog.Values)
            {
                // Values are written back in the order the dialog lists them, and only after the
                // dialog was accepted.
                ObjectExplorer.SetPropertyValue(this.userComponent, pair.Key, pair.Value);
            }

            // Update node.
            this.Update();
        }

        /// <summary>
        /// Executes the default action.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            this.ConfigureParameters();
        }

        /// <summary>
        /// Called when a property changed.
        /// </summary>
        /// <param name="sender">The object where event handler is attached.</param>
        /// <param name="e">The arguments of the event.</param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notify script changes.
            if (e.PropertyName == "Script")
            {
                // A script change also notifies the dependent property and the path change, on top
                // of the description refresh done below.
                this.OnPropertyChanged(ComponentResources.ScriptDependentPropertyName);
                this.InvokePathChangedEvent();
            }

            // Update changes.
            this.Update();
        }

        /// <summary>
        /// Updates this node.
        /// </summary>
        private void Update()
        {
            var info = new StringBuilder();

            if (this.userComponent != null)
            {
                info.AppendLine(Resources.Name + this.userComponent.Handle.ShortName);
                info.AppendLine(Resources.Type + this.userComponent.GetType().Name);

                // Add values.
                var properties = this.userComponent.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(SavedAttribute), true).Any() && !p.GetIndexParameters().Any()).OrderBy(p => p.Name);
                foreach (var property in properties)
                {
                    // The script is left out of the description. Script changes are signalled
                    // separately in the property change handler.
                    if (property.Name.Equals("Script", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Only strings and primitive types are shown, so enums, decimals and other
                    // structs or objects are left out. A null value is shown with the undefined
                    // text.
                    if (property.PropertyType == typeof(string) || property.PropertyType.IsPrimitive)
                    {
                        var value = property.GetValue(this.userComponent, null);
                        info.AppendLine(string.Format(Resources.PropertyStatus, property.Name, value?.ToString() ?? Resources.Undefined));
                    }
                }
            }

            // Set name.
            string updatedDescription = info.ToString().Trim();
            // The comparison is case-sensitive, so a change that only alters letter case also
            // replaces the stored text and raises change notifications.
            if (string.Equals(this.description, updatedDescription, StringComparison.Ordinal))
            {
                return;
            }

            this.description = updatedDescription;
            this.OnPropertyChanged("Description");
            this.OnPropertyChanged(ComponentResources.DescriptionDependentPropertyName);
        }
    }
}
