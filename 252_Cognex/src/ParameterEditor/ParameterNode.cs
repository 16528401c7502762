/*
 * Lets a user edit a component's parameters in a dialog and shows a text summary of the
 * component's saved values as the node's description. The default action gathers the parameters of
 * the component's runtime type and fills each with the component's current value. It then shows
 * the configuration dialog and, if the user accepts, writes the returned values back and rebuilds
 * the description. The description is cached and replaced, with change notifications, only when
 * the rebuilt text differs. A handler for the component's property changes also rebuilds it and,
 * for one property, raises path-change events.
 */
namespace ParameterEditor
{
    using Cognex.Designer.Components;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Media;

    internal class ParameterNode : ProjectComponentNode
    {
        private readonly IApplicationComponent applicationComponent;
        private readonly IUserComponent userComponent;
        /// <summary>
        /// Cached summary returned by Description; it stays null until UpdateDescription first
        /// runs, and only that method writes it.
        /// </summary>
        private string currentDescription;

        /// <summary>
        /// Gets the object's description.
        /// </summary>
        public override string Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.currentDescription;
            }
        }

        /// <summary>
        /// Gets the object's icon.
        /// </summary>
        public override ImageSource Icon
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return AssemblyResourceLoader.GetImage((string)ResourceLookup.Strings.MXeVTwvRL(288), (string)ResourceLookup.Strings.MXeVTwvRL(326), 22);
            }
        }

        /// <summary>
        /// Gets the name of the default action.
        /// </summary>
        public override string DefaultActionName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (string)ResourceLookup.Strings.MXeVTwvRL(384);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ConfigureParameters()
        {
            Parameter[] parameters = null;
            Parameter parameter = null;
            string parentName = null;

            parameters = (Parameter[])ObjectExplorer.GetParameters(this.userComponent.GetType());

            for (int i = 0; i < parameters.Length; i++)
            {
                parameter = parameters[i];
                // Each default is overwritten with the component's present value, so the dialog
                // opens on current settings. Parameters without an editor name keep only this
                // value and skip the option setup below.
                parameter.DefaultValue = ObjectExplorer.GetPropertyValue(this.userComponent, parameter.Id);
                if (parameter.EditorName == null)
                    continue;

                // For one editor kind, matched ignoring case, the editor gets three options: the
                // parent's name, the current value and true. Other editors keep their existing
                // options.
                if (string.Equals(parameter.EditorName, (string)ResourceLookup.Strings.MXeVTwvRL(408), System.StringComparison.OrdinalIgnoreCase))
                {
                    parentName = this.applicationComponent.Handle.Parent.Name;
                    parameter.EditorOptions = new object[] { parentName, parameter.DefaultValue, true };
                }
            }

            var dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(parameters, null);
            bool? result = dialog.ShowDialog();
            // GetValueOrDefault maps a null result to false, so a dialog closed without a choice
            // counts as cancel and nothing is written.
            if ((result).GetValueOrDefault())
            {
                var values = dialog.Values;
                foreach (var pair in values)
                {
                    // Values are written back by parameter id, one at a time. Each write may raise
                    // the component's property-changed event, which reruns UpdateDescription.
                    ObjectExplorer.SetPropertyValue(this.userComponent, pair.Key, pair.Value);
                }
                // One more rebuild after all writes keeps the description current even when no
                // change event fired.
                UpdateDescription();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ExecuteDefaultAction()
        {
            this.ConfigureParameters();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateDescription()
        {
            var builder = new StringBuilder();

            var description = string.Empty;
            if (this.userComponent != null)
            {
                // The first two lines label the component's short name and its type name; one line
                // per listed property follows.
                builder.AppendLine((string)ResourceLookup.Strings.MXeVTwvRL(420) + ((IApplicationComponent)this.userComponent).Handle.ShortName);
                builder.AppendLine((string)ResourceLookup.Strings.MXeVTwvRL(436) + this.userComponent.GetType().Name);

                // Only public, non-indexed properties of primitive or string type that carry
                // SavedAttribute (inherited lookup on) are listed. For example, a saved int
                // property appears, but a saved double[] property does not.
                var properties = this.userComponent.GetType().GetProperties().Where(o => (o.PropertyType.IsPrimitive || o.PropertyType == typeof(string)) && !o.GetIndexParameters().Any() && o.GetCustomAttributes(typeof(SavedAttribute), true).Any());
                // Sorting by name makes the same values always produce the same text, so the
                // ordinal comparison below raises no notifications when nothing changed.
                var orderedProperties = properties.OrderBy(o => o.Name);

                foreach (var property in orderedProperties)
                {
                    // One property is left out of the summary; it is the same name the change
                    // handler treats separately.
                    if (string.Equals(property.Name, (string)ResourceLookup.Strings.MXeVTwvRL(452), System.StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    object value = property.GetValue(this.userComponent, null);
                    // A null value prints as a fixed placeholder instead of throwing on ToString.
                    builder.AppendLine(string.Format((string)ResourceLookup.Strings.MXeVTwvRL(464), property.Name, value == null ? (string)ResourceLookup.Strings.MXeVTwvRL(484) : value.ToString()));
                }
            }
            // Trim drops the newline left by the last AppendLine; with no user component the
            // description becomes empty.
            description = builder.ToString().Trim();

            // The comparison is case-sensitive, so a change that differs only in letter case is
            // stored and announced too.
            if (!string.Equals(this.currentDescription, description, System.StringComparison.Ordinal))
            {
                this.currentDescription = description;
                this.OnPropertyChanged((string)ResourceLookup.Strings.MXeVTwvRL(496));
                this.OnPropertyChanged((string)ResourceLookup.Strings.MXeVTwvRL(522));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnUserComponentPropertyChanged(object o, System.ComponentModel.PropertyChangedEventArgs s)
        {
            // Unlike the skip in UpdateDescription, this match is case-sensitive.
            if (string.Equals(s.PropertyName, (string)ResourceLookup.Strings.MXeVTwvRL(452)))
            {
                this.OnPropertyChanged((string)ResourceLookup.Strings.MXeVTwvRL(540));
                base.InvokePathChangedEvent();
            }

            // The description is rebuilt on every change, including the one handled above.
            this.UpdateDescription();
        }
    }
}
