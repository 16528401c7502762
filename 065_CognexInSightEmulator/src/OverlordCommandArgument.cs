/*
 * Holds one parsed argument of an Overlord command line as a key, the separator text that followed
 * it, and a value. FindPart is the shared tokenizer that OverlordCommand also uses to split its
 * command name and arguments. Parse reads exactly one argument and rejects input that leaves text
 * over.
 */
using System;
using System.Linq;

namespace Cognex.InSight.Emulator
{
    /// <summary>
    /// A class to match the structure of overlord config arguments
    /// </summary>
    public class OverlordCommandArgument
    {
        public string ArgumentKey { get; set; }

        /// <summary>
        /// Returns a new object and leaves this instance unchanged; unlike OverlordCommand's own
        /// argument loop, any key starting with '-' takes the next character as its separator, so
        /// "--type 10" gives key "--type", separator " " and value "10", while "a b" leaves "b"
        /// over and throws.
        /// </summary>
        public OverlordCommandArgument Parse(string command)
        {
            OverlordCommandArgument arg = new OverlordCommandArgument();
            var part = FindPart(command, new[] { ' ', '=' });
            arg.ArgumentKey = part;
            // When the input starts with '=' or a space, the key is empty, nothing is removed, and
            // the blank-key check below throws.
            command = command.Remove(0, part.Length);
            string value = null;
            if (command.Length > 0 && part.Length > 0)
            {
                if (command[0] == '=' || part[0] == '-')
                {
                    arg.Separator = command[0].ToString();
                    command = command.Remove(0, 1);
                    value = FindPart(command, new[] { ' '});
                    arg.Value = value;
                    command = command.Remove(0, value.Length);
                }
            }

            command = command.Trim();

            if (!string.IsNullOrWhiteSpace(command) || string.IsNullOrWhiteSpace(arg.ArgumentKey))
            {
                throw new ArgumentException("The given parameter is not a valid overlord argument");
            }

            return arg;
        }

        /// <summary>
        /// Returns the leading token up to the first separator character; a token starting with '"'
        /// runs through the closing quote with both quotes kept, ignoring separators inside, so
        /// "\"a b\" c" gives "\"a b\"", and an unclosed quote returns the rest of the string. Empty
        /// or whitespace-only input gives an empty string.
        /// </summary>
        internal static string FindPart(string command, char[] separator)
        {
            if (string.IsNullOrWhiteSpace(command))
            {
                return string.Empty;
            }

            string result = "";
            if (command[0] == '"')
            {
                int i = 0;
                result += command[i++];
                while (i < command.Length && command[i] != '"')
                {
                    result += command[i++];
                }
                if (i < command.Length)
                {
                    result += command[i];
                }
            }
            else
            {
                int i = 0;
                while (i < command.Length && 
                      !separator.Contains(command[i]))
                {
                    result += command[i++];
                }
            }
            return result;
        }

        /// <summary>
        /// Separator and Value stay empty when no value is parsed; OverlordCommand.ToString only
        /// drops the separator when Value is null, so these defaults make it output the key alone.
        /// </summary>
        public string Separator { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
    }
}
