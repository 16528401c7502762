using System.Linq;
using System.Text;

namespace Cognex.InSight.Emulator
{
    /// <summary>
    /// A class to match the command structure of overlord config entries
    /// </summary>
    public class OverlordCommand
    {
        public string CommandName { get; set; }
        public OverlordCommandArguments Arguments { get; set; } = new OverlordCommandArguments();

        /// <summary>
        /// Rebuilds the command line in parse order; an argument with a null Value is written as
        /// the bare key with no separator.
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder(CommandName);
            foreach (var arg in Arguments)
            {
                if (arg.Value != null)
                {
                    result.Append($" {arg.ArgumentKey}{arg.Separator}{arg.Value}");
                }
                else
                {
                    result.Append($" {arg.ArgumentKey}");
                }
            }
            return result.ToString().Trim();
        }

        /// <summary>
        /// The first token, or a whole quoted string, is the command name; everything after it is
        /// parsed as arguments.
        /// </summary>
        public static OverlordCommand Parse(string command)
        {
            OverlordCommand result = new OverlordCommand();
            result.CommandName = FindCommand(command);
            command = command.Remove(0, result.CommandName.Length);
            result.Arguments = FindArguments(command);
            return result;
        }

        private static OverlordCommandArguments FindArguments(string command)
        {
            OverlordCommandArguments result = new OverlordCommandArguments();

            while (!string.IsNullOrWhiteSpace(command))
            {
                OverlordCommandArgument arg = new OverlordCommandArgument();
                var part = OverlordCommandArgument.FindPart(command, new[] { ' ', '=' });
                arg.ArgumentKey = part;
                command = command.Remove(0, System.Math.Max(part.Length, 1));
                string value = null;
                if (command.Length > 0 && part.Length > 0)
                {
                    // A token is taken as key=value when '=' follows it, or as a value after a
                    // space when the key starts with '-', e.g. "--type 10". Because of that, a
                    // flag such as "--http-server" takes the next token as its value, unless
                    // that token is itself a flag.
                    var next = command.TrimStart();
                    bool nextIsFlag = next.Length > 1 && next[0] == '-' && !char.IsDigit(next[1]);
                    if (command[0] == '=' || (part[0] == '-' && !nextIsFlag))
                    {
                        arg.Separator = command[0].ToString();
                        command = command.Remove(0, 1);
                        value = OverlordCommandArgument.FindPart(command, new[] { ' ' });
                        arg.Value = value;
                        command = command.Remove(0, value.Length);
                    }
                }

                // stops adding empty arguments such as when command ends with a ' '
                if (!string.IsNullOrWhiteSpace(part))
                {
                    // Add throws if the same key appears twice.
                    result.Add(arg);
                }
                command = command.Trim();
            }

            return result;
        }

        private static string FindCommand(string command)
        {
            return OverlordCommandArgument.FindPart(command, new [] {' '});
        }
    }
}
