/*
 * Holds startup options as case-insensitive key/value pairs, filled from command-line arguments
 * through Parse or added one at a time. Parse splits each argument at its first '=', strips
 * leading slashes and dashes from the key, and keeps the first value of a repeated key, except for
 * the ERP message argument, whose values are joined with a separator.
 */
namespace Cognex.Designer.VisionPro.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Cognex.Designer.Core;

    public class StartupInfo : IStartupInfo
    {
        protected readonly Dictionary<string, string> Options;

        public StartupInfo()
        {
            this.Options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        public StartupInfo(string[] arguments)
            : this()
        {
            foreach (var option in Parse(arguments))
            {
                // Parse has already dropped duplicate keys, so Add cannot throw here.
                this.Options.Add(option.Key, option.Value);
            }
        }

        /// <summary>
        /// Overwrites an existing value instead of throwing as Dictionary.Add would.
        /// </summary>
        public void Add(string key, string value)
        {
            if (this.Options.ContainsKey(key))
            {
                this.Options[key] = value;
                return;
            }
            this.Options.Add(key, value);
        }

        public bool Exists(string key)
        {
            return this.Options.ContainsKey(key);
        }

        public string Get(string key)
        {
            // Returns null both for a missing key and for a key given without '='; Exists tells
            // the two apart.
            if (!this.Exists(key))
            {
                return null;
            }
            return this.Options[key];
        }

        public static Dictionary<string, string> Parse(string[] arguments)
        {
            var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var argument in arguments)
            {
                try
                {
                    var key = argument;
                    string value = null;
                    var index = argument.IndexOf('=');
                    // An '=' at position 0 is not a separator, so "=x" becomes the key "=x" with a
                    // null value.
                    if (index > 0)
                    {
                        key = argument.Substring(0, index);
                        value = argument.Substring(index + 1, argument.Length - index - 1);
                    }
                    // Only the key is trimmed: "-Mode = Fast" gives key "Mode" and value " Fast".
                    key = key.Trim().TrimStart('/', '-');
                    if (key.Equals(Constants.ErpMessageArgument, StringComparison.OrdinalIgnoreCase)
                        && options.ContainsKey(key))
                    {
                        options[key] = options[key] + Constants.ErpMessageSeparator + value;
                    }
                    else
                    {
                        // A repeated ordinary key makes Add throw; the catch below logs it and the
                        // first value stays.
                        options.Add(key, value);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Error in StartupInfo class. Message: " + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
            return options;
        }

        protected void Clear()
        {
            Options.Clear();
        }
    }
}
