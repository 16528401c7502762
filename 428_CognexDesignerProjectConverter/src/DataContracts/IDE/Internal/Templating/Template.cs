/*
 * Describes a template with its name, tooltip, description, project version, plugins and child key
 * data states. The data contract writes Children and Name. JSON skips both and instead writes
 * ChildrenAsJson, which is filled from Children just before serialization starts.
 */
using System;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Plugin;
using Newtonsoft.Json;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.IDE.Internal.Templating
{
    [DataContract(Name = "Template")]
    public class Template
    {
        /// <summary>
        /// Starts with empty arrays rather than null, so a new template serializes zero plugins and
        /// zero children.
        /// </summary>
        public Template()
        {
            this.Plugins = new PluginInfo[0];
            this.Children = new KeyDataState[0];
           
        }
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        [JsonIgnore]
        [DataMember(Order = 6)]
        public KeyDataState[] Children { get; set; }

        [DataMember(Order = 3)]
        public string Description { get; set; }

        [JsonIgnore]
        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "ProjectVersion", Order = 4)]
        public string ProjectVersionStr { get; set; }

        [DataMember(Order = 5)]
        public PluginInfo[] Plugins { get; set; }

        [DataMember(Order = 2)]
        public string Tooltip { get; set; }

        /// <summary>
        /// Has no DataMember, so only JSON output carries it; OnSerializing rebuilds it on every
        /// serialization.
        /// </summary>
        [JsonProperty("ChildrenAsJson")]
        public object[] ChildrenAsJson { get; set; }

        /// <summary>
        /// Both DataContractSerializer and Json.NET call this before writing, so ChildrenAsJson
        /// matches Children at that moment; null Children gives null ChildrenAsJson.
        /// </summary>
        [System.Runtime.Serialization.OnSerializing]
        protected void OnSerializing(StreamingContext context)
        {
            if (this.Children == null)
            {
                this.ChildrenAsJson = null;
                return;
            }

            this.ChildrenAsJson = new object[this.Children.Length];
            for (int i = 0; i < this.Children.Length; i++)
            {
                // A child whose GetValue throws is logged and leaves a null entry, so the
                // remaining children still serialize and the indexes stay aligned with Children.
                try
                {
                    this.ChildrenAsJson[i] = this.Children[i].GetValue();
                }
                catch (Exception ex)
                {
                    Logger.ErrorException("Error on serializing key data state" + this.Children[i].TypeID, ex);
                }
            }
        }        
    }
}
