/*
 * Parses a service command line into a name and a set of arguments keyed by name, and renders it
 * back to text. Parse cuts the name and hands the rest to FindArguments, which repeatedly cuts a
 * key, then an optional separator and value, then trims. FindPart is the shared tokenizer for
 * both. The collection rejects duplicate keys on Add, while UpdateArgument edits an existing key
 * or appends a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Controller.Emulator.Overlord
{
    public class OverlordCommand
    {
        public String CommandName { get; set; }
        /// <summary>
        /// Starts empty so a hand-built command can take arguments at once; Parse replaces it with
        /// the collection it builds.
        /// </summary>
        public OverlordCommandArguments Arguments { get; set; } = new OverlordCommandArguments();

        /// <summary>
        /// Each argument follows a space as key, separator and value; a flag keeps empty separator
        /// and value, so it renders as just its key, and the final Trim drops edge whitespace.
        /// </summary>
        public override string ToString()
        {
            var returnString = new System.Text.StringBuilder(CommandName);
            foreach (var arg in Arguments)
                returnString.Append(
                    arg.Value != null
                        ? $" {arg.ArgumentKey}{arg.Separator}{arg.Value}"
                        : $" {arg.ArgumentKey}"
                    );
            return returnString.ToString().Trim();
        }

        /// <summary>
        /// The name runs to the first space, or covers a whole leading quoted token; "app.exe
        /// --port 5 -v" gives app.exe and leaves " --port 5 -v" for FindArguments, while empty
        /// input gives an empty name and no arguments.
        /// </summary>
        public static OverlordCommand Parse(string command)
        {
            OverlordCommand returnValue = new OverlordCommand { CommandName = OverlordCommandArgument.FindPart(command, new [] {' '}) };
            command = command.Remove(0, returnValue.CommandName.Length);
            returnValue.Arguments = FindArguments(command);
            return returnValue;
        }

        /// <summary>
        /// Trace of " --port 5 -v": the leading space yields an empty token that is dropped, then
        /// --port takes separator " " and value 5, then -v is left as a flag, so ToString restores
        /// the same text.
        /// </summary>
        private static OverlordCommandArguments FindArguments(string command)
        {
            OverlordCommandArguments returnValues = new OverlordCommandArguments();
            while (!String.IsNullOrWhiteSpace(command))
            {
                OverlordCommandArgument nextArgument = new OverlordCommandArgument();
                var nextArgToken = OverlordCommandArgument.FindPart(command, new [] {' ', '='});
                nextArgument.ArgumentKey = nextArgToken;
                // When the text starts with a separator the token is empty, so one character is
                // still removed; without this the loop would never advance.
                command = command.Remove(0, Math.Max(nextArgToken.Length, 1));
                if (command.Length > 0 && nextArgToken.Length > 0)
                {
                    // Any key starting with '-' takes the next token as its value, unless that
                    // token is another flag.
                    var next = command.TrimStart();
                    // A dash followed by a digit is a value rather than a flag, so "-n -5" gives
                    // -n the value -5, while "--a --b" leaves --a without one.
                    bool nextIsFlag = next.Length > 1 && next[0] == '-' && !Char.IsDigit(next[1]);
                    // An equals sign always opens a value, so k=3 gives separator = and value 3;
                    // after a dash key the space itself becomes the separator, letting ToString
                    // rebuild the gap.
                    if (command[0] == '=' || (nextArgToken[0] == '-' && !nextIsFlag))
                    {
                        //It's a key/value pair
                        nextArgument.Separator = command[0].ToString();
                        command = command.Remove(0, 1);
                        var value = OverlordCommandArgument.FindPart(command, new [] {' '});
                        nextArgument.Value = value;
                        command = command.Remove(0, value.Length);
                    }
                }
                command = command.Trim();
                // Empty tokens from leading separators are skipped; a repeated key makes Add
                // throw, which fails the whole Parse.
                if (!String.IsNullOrWhiteSpace(nextArgToken))
                    returnValues.Add(nextArgument);
                
            }

            return returnValues;
        }
    }

    public class OverlordCommandArgument
    {
        public String ArgumentKey { get; set; }
        public string Separator { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;

        /// <summary>
        /// Reads exactly one argument and ignores this instance's state. Any dash key followed by
        /// text takes the next token as its value with no flag check, so "-a -b" gives -a the value
        /// -b; leftover text or an empty key throws ArgumentException.
        /// </summary>
        public OverlordCommandArgument Parse(string command)
        {
            OverlordCommandArgument returnValue = new OverlordCommandArgument();
            var nextArgToken = FindPart(command, new [] {' ', '='});
            returnValue.ArgumentKey = nextArgToken;
            command = command.Remove(0, nextArgToken.Length);
            if (command.Length > 0 && nextArgToken.Length > 0)
            {
                if (command[0] == '=' || nextArgToken[0] == '-')
                {
                    //It's a key/value pair
                    returnValue.Separator = command[0].ToString();
                    command = command.Remove(0, 1);
                    var value = FindPart(command, new [] {' '});
                    returnValue.Value = value;
                    command = command.Remove(0, value.Length);
                }
            }
            command = command.Trim();
            if (!String.IsNullOrWhiteSpace(command) || String.IsNullOrWhiteSpace(returnValue.ArgumentKey))
                throw new ArgumentException("The given parameter is not a valid overlord argument");
            return returnValue;
        }

        /// <summary>
        /// Returns a prefix of the text without consuming it; callers then remove its length. A
        /// token opening with a double quote runs through the closing quote, quotes kept and
        /// separators inside ignored, or to the end if unclosed. Otherwise reading stops before the
        /// first separator, so text starting with one yields an empty string, as does null or
        /// whitespace.
        /// </summary>
        internal static string FindPart(string command, char[] separator)
        {
            if (String.IsNullOrWhiteSpace(command)) return string.Empty;

            var returnValue = "";
            if (command[0] == '"')
            {
                //New Quoted Value
                int currentIndex = 0;
                returnValue += command[currentIndex++].ToString();
                while (currentIndex < command.Length && command[currentIndex] != '"')
                {
                    returnValue += command[currentIndex++].ToString();
                }
                if (currentIndex < command.Length)
                    returnValue += command[currentIndex].ToString();
            }
            else
            {
                int currentIndex = 0;
                while (currentIndex < command.Length &&
                    !separator.Contains(command[currentIndex]))
                    returnValue += command[currentIndex++].ToString();
            }
            return returnValue;
        }
    }

    public class OverlordCommandArguments : ICollection<OverlordCommandArgument>
    {
        readonly List<OverlordCommandArgument> _arguments;

        public OverlordCommandArguments()
        {
            _arguments = new List<OverlordCommandArgument>();
        }

        public IEnumerator<OverlordCommandArgument> GetEnumerator()
        {
            return _arguments.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Add(OverlordCommandArgument item)
        {
            // Keys compare with case-sensitive ordinal equality, so -V and -v can both be present.
            if (_arguments.Any(p => p.ArgumentKey == item.ArgumentKey))
                throw new ArgumentException($"The collection already contains the given ArgumentKey: {item.ArgumentKey}");
            _arguments.Add(item);
        }

        public void Clear()
        {
            _arguments.Clear();
        }

        /// <summary>
        /// Contains and Remove match by reference, since the argument type does not override
        /// Equals; use the key indexer or RemoveKey to match by key.
        /// </summary>
        public bool Contains(OverlordCommandArgument item)
        {
            return _arguments.Contains(item);
        }

        public void CopyTo(OverlordCommandArgument[] array, int arrayIndex)
        {
            _arguments.CopyTo(array, arrayIndex);
        }

        public bool Remove(OverlordCommandArgument item)
        {
            return _arguments.Remove(item);
        }

        public void RemoveKey(string Key)
        {
            // ToList takes a snapshot first, because removing from the list while enumerating it
            // would throw.
            foreach (OverlordCommandArgument item in _arguments.Where(p => p.ArgumentKey == Key).ToList())
            {
                Remove(item);
            }
            
        }

        public int Count
        {
            get { return _arguments.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns null for an unknown key instead of throwing.
        /// </summary>
        public OverlordCommandArgument this[string argumentKey]
        {
            get { return _arguments.FirstOrDefault(p => p.ArgumentKey == argumentKey); }
        }

        /// <summary>
        /// Adds to the list directly only when the lookup found nothing, so no duplicate can arise;
        /// a new key goes last, for example ("--cfg", "a.json", " ") renders as " --cfg a.json" at
        /// the end.
        /// </summary>
        public void UpdateArgument(string argumentKey, string argumentValue, string separatorCharacter)
        {
            OverlordCommandArgument argument = this[argumentKey];
            if (argument == null)
            {
                argument = new OverlordCommandArgument()
                               {
                                   ArgumentKey = argumentKey
                               };
                _arguments.Add(argument);
            }
            argument.Separator = separatorCharacter;
            argument.Value = argumentValue;
        }
    }
}
