/*
 * Serializable description of one Overlord application entry. Command is not stored as text:
 * setting it parses into ParsedCommand and getting it rebuilds the string, so round-tripping
 * normalizes spacing, for example collapsing double spaces between arguments. Command must be set
 * before it is read or before UpdateCommandArgument is used, because both go through
 * ParsedCommand.
 */
using System.Runtime.Serialization;

namespace Cognex.InSight.Emulator
{
    [DataContract]
    public class OverlordConfigComponent
    {
        public OverlordCommand ParsedCommand { get; protected set; }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Command
        {
            get
            {
                return CommandToString();
            }
            set
            {
                ParseCommand(value);
            }
        }
        [DataMember]
        public string WorkDir { get; set; }
        [DataMember]
        public double Delay { get; set; } = 1;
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
        [DataMember]
        public bool CheckPID { get; set; }
        [DataMember]
        public string[] Depends {get; set;}

        /// <summary>
        /// Virtual so subclasses can change how the command text is parsed and rendered; the base
        /// class keeps nothing but the parsed result.
        /// </summary>
        protected virtual void ParseCommand(string command)
        {
            ParsedCommand = OverlordCommand.Parse(command);
        }

        protected virtual string CommandToString()
        {
            return ParsedCommand.ToString();
        }

        /// <summary>
        /// Adds the key or overwrites its value and separator in place, keeping its position in the
        /// argument order.
        /// </summary>
        public void UpdateCommandArgument(string camenumconfig, string camenumConfigFile, string separatorCharacter)
        {
            ParsedCommand.Arguments.UpdateArgument(camenumconfig, camenumConfigFile, separatorCharacter);
        }
    }
}
