using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Bindings;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;

using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal
{
    /// <summary>
    /// Data contract for one screen element; ToSerializableObject turns its type, name, settings,
    /// bindings and scripts into project content for HTML output.
    /// </summary>
    [DataContract]
    public class ElementDescriptor : ICustomSerializable
    {
        static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementDescriptor"/> class.
        /// </summary>
        public ElementDescriptor()
        {
            // Empty arrays rather than null, so ScriptData.Length below works on a freshly built
            // instance.
            this.ElementBindings = new BindingDescriptor[0];
            this.ScriptData = new KeyDataState[0];
        }

        /// <summary>
        /// Gets the child descriptors.
        /// </summary>
        /// <value>The child descriptors.</value>
        [DataMember(Order = 6)]
        [SubContent]
        public ElementDescriptorCollection ChildDescriptors
        {
            get
            {
                // Created on first read, so callers never see a null child collection even when
                // none was deserialized.
                if (this.childDescriptors == null)
                {
                    this.childDescriptors = new ElementDescriptorCollection();
                }

                return this.childDescriptors;
            }
        }
        ElementDescriptorCollection childDescriptors;

        /// <summary>
        /// Gets or sets the type of the element.
        /// </summary>
        /// <value>The type of the element.</value>
        [DataMember(Order = 1)]
        public string ElementTypeName { get; set; }

        /// <summary>
        /// Gets or sets the name of the element.
        /// </summary>
        /// <value>The name of the element.</value>
        [DataMember(Order = 2)]
        public string ElementName { get; set; }

        /// <summary>
        /// Gets or sets the element bindings.
        /// </summary>
        /// <value>The element bindings.</value>
        [DataMember(Order = 3)]
        public BindingDescriptor[] ElementBindings { get; set; }

        /// <summary>
        /// Gets or sets the element scripts.
        /// </summary>
        /// <value>The element scripts.</value>
        [DataMember(Order = 4)]
        public ScriptObjectCollection ElementScripts { get; set; }

        /// <summary>
        /// Gets or sets the element configuration.
        /// </summary>
        /// <value>The element configuration.</value>
        [DataMember(Order = 5)]
        public DataStateDictionary ElementConfiguration { get; set; }

        /// <summary>
        /// The Z order.
        /// </summary>
        [Content]
        [DataMember(Order = 7)]
        public int ZOrder { get; set; }

        [DataMember(Order = 8)]
        public KeyDataState[] ScriptData { get; set; }

        /// <summary>
        /// Converts to serializableobject.
        /// </summary>
        /// <returns>An Object.</returns>
        public object ToSerializableObject()
        {
            // The entries added below all go into this content's dictionary; each key is added
            // once, and a duplicate key would throw. A chart's StyleUri replaces the value read
            // from its configuration.
            var content = new ProjectContent(ElementName, ElementTypeName, this);

            // Write element configuration if we need them
            foreach (var kvp in ElementConfiguration.State.NullToEmpty())
            {
                // A failing read is logged and only that setting is skipped, so one bad property
                // does not lose the whole element.
                var key = kvp.Key;
                try
                {
                    //  Trigger reads to get config values via ILazyProperty.
                    var value = kvp.Value.GetValue();
                    content.Content.Add(key, value);
                }
                catch (Exception e)
                {
                    // The name fills {0} and the key fills {1}, so the arguments follow that order
                    // rather than the order they appear in the text.
                    _logger.ErrorException(string.Format("Error while reading from property '{1}' of element '{0}'", this.ElementName, key), e);
                    continue;
                }
            }

            // Set element bindings
            var usableBindings = new Dictionary<string, object>();
            // Added before it is filled; later additions still show up because the dictionary is
            // stored by reference.
            content.Content.Add("Bindings Data", usableBindings);
            foreach (var binding in this.ElementBindings.NullToEmpty())
            {
                var propertyName = binding.BoundPropertyName;
                var propertyExpression = binding.Expression;
                // Dictionary.Add throws on a repeated BoundPropertyName, and this loop catches
                // nothing.
                usableBindings.Add(propertyName, propertyExpression);
            }

            if (this.ElementTypeName == "Seshat.Controls.Chart")
            {
                string uriString;
                if (this.ElementConfiguration.TryGetValue<string>("StyleUri", out uriString))
                {
                    // Keeps only the text between the first and last dot, with inner dots turned
                    // into slashes. For example, "a.b.c.xaml" becomes "/b/c/". Values with fewer
                    // than two dots, or starting with a dot, are kept as read.
                    var firstDot = uriString.IndexOf('.');
                    var lastDot = uriString.LastIndexOf('.');
                    if (firstDot > 0 && lastDot > firstDot)
                    {
                        var rename = uriString.Substring(firstDot + 1, lastDot - firstDot - 1).Replace('.', '/');
                        uriString = "/" + rename + "/";
                        content.Content["StyleUri"] = uriString;
                    }
                }
            }

            // With no script data, the ElementScripts collection is written as it stands, which
            // may be null.
            if (this.ScriptData == null || this.ScriptData.Length == 0)
            {
                content.Content.Add("Scripts", this.ElementScripts);
                return content;
            }

            var scriptBindings = new Dictionary<string, object>();
            foreach (var kvp in this.ScriptData.NullToEmpty())
            {
                var name = kvp.Name;
                // Entries without a name are skipped, since the name is the dictionary key.
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                object value;
                try
                {
                    value = kvp.GetValue();
                }
                catch (Exception e)
                {
                    _logger.ErrorException("Error while reading from property " + name, e);
                    continue;
                }

                // Only values that are script definitions are kept; any other value is dropped
                // without a log entry.
                if (value is IScriptDefinition)
                {
                    try
                    {
                        // A repeated name throws here; it is logged, and the first script with
                        // that name is kept.
                        scriptBindings.Add(name, value);
                    }
                    catch (Exception ex)
                    {
                        _logger.ErrorException(string.Format("Error while writing element script with name '{0}'. The script data will be excluded from HTML project output.", name), ex);
                    }
                }
            }
            content.Content.Add("Scripts", scriptBindings);
            return content;
        }
    }
}
