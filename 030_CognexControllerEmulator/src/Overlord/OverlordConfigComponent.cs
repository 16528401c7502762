/*
 * Describes one supervised service entry as data-contract fields and keeps its command line in
 * parsed form. Setting Command parses the text into ParsedCommand and reading it renders
 * ParsedCommand back, so serialization passes through the parser and edits made through
 * UpdateCommandArgument appear in the written command. Derived classes can override the parse,
 * render and Validate hooks. A defaults class builds four preset entries, where webservices
 * depends on cdrtcore.
 */
using System.Runtime.Serialization;

namespace Cognex.Controller.Emulator.Overlord
{
    [DataContract]
    public class OverlordConfigComponent
    {
        /// <summary>
        /// With EmitDefaultValue false, a null value is left out of the output instead of being
        /// written as null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? CheckPID { get; set; }

        /// <summary>
        /// Reading this before any value is set throws, since ParsedCommand is still null; the
        /// stored text is rebuilt rather than kept verbatim, so two spaces after the name come back
        /// as one.
        /// </summary>
        [DataMember]
        public string Command
        {
            get { return CommandToString(); }
            set { ParseCommand(value); }
        }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string WorkDir { get; set; }
        [DataMember]
        public bool AutoStart { get; set; }
        [DataMember]
        public bool AutoRestart { get; set; }
        [DataMember]
        public int StartRetries { get; set; }
        [DataMember]
        public string StdoutLog { get; set; }
        [DataMember]
        public string TraceLog { get; set; }
        [DataMember]
        public string User { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? Delay { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public double? StartTimeout { get; set; }
        [DataMember]
        public string[] Depends { get; set; }

        /// <summary>
        /// Only this class and derived classes can replace the parsed command; outside code edits
        /// its arguments in place.
        /// </summary>
        public OverlordCommand ParsedCommand { get; protected set; }

        protected virtual void ParseCommand(string command)
        {
            ParsedCommand = OverlordCommand.Parse(command);
        }

        protected virtual string CommandToString()
        {
            return ParsedCommand.ToString();
        }

        /// <summary>
        /// The first parameter is the key, the second the value. For example ("--camenumConfig",
        /// "cams.json", " ") on the cdrtcore preset replaces camenum.json with cams.json and keeps
        /// the argument in its place.
        /// </summary>
        public void UpdateCommandArgument(string camenumconfig, string camenumConfigFile, string separatorCharacter)
        {
            ParsedCommand.Arguments.UpdateArgument(camenumconfig, camenumConfigFile, separatorCharacter);
        }

        /// <summary>
        /// The base check always passes with an empty message; OverlordConfig.Validate combines the
        /// results of all entries.
        /// </summary>
        public virtual bool Validate(out string error)
        {
            error = string.Empty;
            return true;
        }
    }

    /// <summary>
    /// Property initializers run per instance, so each defaults object holds its own separately
    /// mutable entries.
    /// </summary>
    public class OverlordConfigComponentDefaults
    {
        public OverlordConfigComponent WebServiceConfig { get; } = new OverlordConfigComponent
        {
            Name = "webservices",
            Command = "websvc.exe  --http-server --ftp-server --portRegistry $portRegistryInfo.port$",
            WorkDir = "./webservices",
            AutoStart = true,
            AutoRestart = true,
            StartRetries = 0,
            StdoutLog = "",
            TraceLog = "",
            User = "",
            Depends = new[] { "cdrtcore" }
        };

        /// <summary>
        /// The C# escapes leave a backslash before each quote, so the interface address is read as
        /// one unquoted token with the backslashes and quotes kept in its value.
        /// </summary>
        public OverlordConfigComponent CdrtCoreService { get; } = new OverlordConfigComponent
        {
            Name = "cdrtcore",
            Command =
                "insight-cdrtcore-main.exe --camenumConfig camenum.json --interfaceIP \\\"127.0.0.1\\\" --portRegistry $portRegistryInfo.port$",
            WorkDir = "",
            AutoStart = true,
            AutoRestart = true,
            StartRetries = 0,
            StdoutLog = "",
            TraceLog = "",
            User = "",
            Depends = new string[0]
        };
        /// <summary>
        /// Quoted values that contain spaces or equals signs, such as the model and services, stay
        /// single tokens because FindPart reads to the closing quote; ControllerIP takes its
        /// address from this entry.
        /// </summary>
        public OverlordConfigComponent CogNamerService { get; } = new OverlordConfigComponent
        {
            Name = "cgnmrsvr",
            Command =
                $@"CogNamerServer.exe --type 10 --subtype 65 --interfaceIP ""127.0.0.1""  --model ""In-Sight VC200"" --productId ""5.1.1.1"" --description ""In-Sight VC200"" --version ""1.0.0.1726"" --services ""cog-mnt=$portRegistry.controller.sysUpdate$;cog-trace=$portRegistry.controller.trace$;cog-wss=$portRegistry.controller.https$;ftp=$portRegistry.controller.ftp$;http=$portRegistry.controller.http$;https=$portRegistry.controller.https$""",
            WorkDir = "",
            AutoStart = true,
            AutoRestart = true,
            StartRetries = 0,
            StdoutLog = "",
            TraceLog = "",
            User = "",
            Depends = new string[0]
        };

        public OverlordConfigComponent SystemUpdateServiceConfig { get; } = new OverlordConfigComponent
        {
            Name = "sysupdsvr",
            Command = @"insight-sysupdt-main.exe --interfaceIP ""127.0.0.1"" --portRegistry $portRegistryInfo.port$",
            WorkDir = "",
            AutoStart = true,
            AutoRestart = true,
            StartRetries = 0,
            StdoutLog = "",
            TraceLog = "",
            User = "",
            Depends = new string[0]
        };
    }
}
