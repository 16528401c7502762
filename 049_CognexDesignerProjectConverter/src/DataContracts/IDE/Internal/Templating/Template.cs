#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.IDE.Internal.Templating
{
    using System;

    using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
    using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
    using Cognex.Designer.ProjectConverter.DataContracts.Plugin;

    using NLog;

    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    /// <summary>
    /// A designer template to be loaded into the designer.
    /// </summary>
    [DataContract(Name = "Template")]
    public class Template
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="Template"/> class.
        /// </summary>
        public Template()
        {
            // Empty arrays rather than null let callers iterate Children and Plugins without null
            // checks on a freshly built template.
            this.Children = new KeyDataState[0];
            this.Plugins = new PluginInfo[0];
        }

        /// <summary>
        /// Gets or sets the list of children to load into the designer.
        /// </summary>
        [DataMember(Order = 6)]
        [JsonIgnore]
        public KeyDataState[] Children { get; set; }

        /// <summary>
        /// Gets or sets the template description.
        /// </summary>
        [DataMember(Order = 3)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the name of the template.
        /// </summary>
        [DataMember(Order = 1)]
        [JsonIgnore]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the project version string.
        /// </summary>
        [DataMember(Name = "ProjectVersion", Order = 4)]
        public string ProjectVersionStr { get; set; }

        /// <summary>
        /// Gets or sets the list of plugins to include with the template.
        /// </summary>
        [DataMember(Order = 5)]
        public PluginInfo[] Plugins { get; set; }

        /// <summary>
        /// Gets or sets the template tooltip.
        /// </summary>
        [DataMember(Order = 2)]
        public string Tooltip { get; set; }

        /// <summary>
        /// Gets or sets the children data.
        /// </summary>
        [JsonProperty("ChildrenAsJson")]
        public object[] ChildrenAsJson { get; set; }

        /// <summary>Handles serializing known types.</summary>
        /// <param name="context">The context.</param>
        [OnSerializing]
        protected void OnSerializing(StreamingContext context)
        {
            // A null Children array gives a null ChildrenAsJson, which is kept distinct from an
            // empty array.
            if (this.Children == null)
            {
                this.ChildrenAsJson = null;
                return;
            }

            // ChildrenAsJson is rebuilt on every serialization, so it always mirrors Children at
            // the moment of writing and is never read back into them.
            this.ChildrenAsJson = new object[this.Children.Length];
            for (var num = 0; num < this.Children.Length; ++num)
            {
                // Each child is converted on its own so that one failure does not stop the rest; a
                // failed slot stays null in the output.
                try
                {
                    this.ChildrenAsJson[num] = this.Children[num].GetValue();
                }
                catch (System.Exception exception)
                {
                    // The logged type ID identifies the failing child, because its position in the
                    // array is not recorded in the message.
                    Template.Log.Error(exception, "An unhandled exception was thrown while serializing the child with type '" + this.Children[num].TypeID + "'");
                }
            }
        }
    }
}
