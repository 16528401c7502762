/*
 * Abstract holder for the service entries of a supervisor config, with JSON loading, validation
 * and lookup by name. LoadConfig parses a file and passes each element of its Applications array
 * to the derived class's ParseApplicationObject. Applications exposes a copy of the entry list for
 * serialization, and ControllerIP reads the interface address from the cgnmrsvr entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cognex.Controller.Emulator.Overlord
{
    [DataContract]
    public abstract class OverlordConfig
    {
        protected OverlordConfig()
        {
            ConfigurationItems = new List<OverlordConfigComponent>();
        }

        protected List<OverlordConfigComponent> ConfigurationItems { get; }

        public string ControllerIP
        {
            get
            {
                return ConfigurationItems.First(p => p.Name == "cgnmrsvr")
                                         .ParsedCommand.Arguments["--interfaceIP"].Value.
                                         Replace("\"", "")
                                         .Replace("\\", "");
            }
        }

        [DataMember]
        public OverlordConfigComponent[] Applications => ConfigurationItems.ToArray();

        /// <summary>
        /// Uses &amp;= rather than a short-circuit operator, so every item validates even after a
        /// failure and each message is collected on its own line.
        /// </summary>
        public bool Validate(out string errors)
        {
            var returnValue = true;
            var sb = new StringBuilder();
            foreach (var item in ConfigurationItems)
            {
                string error;
                returnValue &= item.Validate(out error);
                if (!String.IsNullOrEmpty(error))
                    sb.AppendLine(error);
            }
            errors = sb.ToString();
            return returnValue;
        }

        /// <summary>
        /// Reads an overlord config file as this class writes it (an object whose Applications array lists the
        /// services) and hands each application to the derived config.
        /// </summary>
        public void LoadConfig(string configFile)
        {
            var root = JObject.Parse(File.ReadAllText(configFile));
            foreach (var application in root["Applications"] ?? new JArray())
                ParseApplicationObject(application);
        }

        protected abstract void ParseApplicationObject(JToken application);
        public abstract void UpdateConfigs(string camenumConfigFile, IEmulatorConfiguration configuration);

        /// <summary>
        /// Matches names exactly and case-sensitively; it returns null when there is no match, and
        /// an entry with a null Name makes it throw.
        /// </summary>
        protected OverlordConfigComponent GetConfig(string configName)
        {
            return ConfigurationItems.FirstOrDefault(p => p.Name.Equals(configName));
        }
    }
}
