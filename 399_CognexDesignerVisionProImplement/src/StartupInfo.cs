/*
 * Holds startup options as a name-to-value map whose keys ignore case. Both constructors fill it
 * through Parse: the parameterless one uses GetCommandLineArgs, which subclasses override and
 * which returns nothing here, and the other then adds the given arguments on top. Add overwrites
 * an existing key. Get returns null both for a missing key and for a flag given without a value,
 * so Exists tells those two cases apart.
 */
using Cognex.Designer.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Cognex.Designer.VisionPro.Implementation
{
    public class StartupInfo : IStartupInfo
    {
        #region Protected Fields

        protected readonly Dictionary<string, string> Options;

        #endregion Protected Fields

        #region Public Constructors

        public StartupInfo()
        {
            Options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // A subclass that reads the command line (the deployer's CommandLineArgsStartupInfo, part 212) gives its
            // arguments here; the first is the program's own path. No copy of this class held these two members.
            foreach (var option in Parse(GetCommandLineArgs().Skip(1).ToArray()))
            {
                Options.Add(option.Key, option.Value);
            }
        }

        /// <summary>
        /// Runs the parameterless constructor first; a key it already added from GetCommandLineArgs
        /// makes Options.Add throw here, because this loop never overwrites.
        /// </summary>
        public StartupInfo(string[] arguments) : this()
        {
            foreach (var option in Parse(arguments))
            {
                Options.Add(option.Key, option.Value);
            }
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Unlike the constructors, replaces an existing value instead of throwing.
        /// </summary>
        public void Add(string key, string value)
        {
            if (Options.ContainsKey(key))
            {
                Options[key] = value;
                return;
            }

            Options.Add(key, value);
        }

        public bool Exists(string key)
        {
            return Options.ContainsKey(key);
        }

        public string Get(string key)
        {
            if (!Exists(key))
            {
                return null;
            }

            return Options[key];
        }

        /// <summary>
        ///		Parses arguments of the form name=value. Repeated "opk" arguments are combined into one comma separated value.
        /// </summary>
        /// <param name="arguments">Command line arguments</param>
        /// <returns>The parsed options keyed by name</returns>
        public static Dictionary<string, string> Parse(string[] arguments)
        {
            var Options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var argument in arguments)
            {
                try
                {
                    var splitted = argument;
                    string value = null;
                    int num = argument.IndexOf('=');
                    // num > 0 also rejects a leading '=': "=x" keeps the whole text as its key,
                    // with a null value.
                    if (num > 0)
                    {
                        splitted = argument.Substring(0, num);
                        value = argument.Substring(num + 1, argument.Length - num - 1);
                    }

                    // Prefix stripping comes after the split, so "-Mode=Run" and "/mode=Run" both
                    // give value "Run" under one key, since the map ignores case.
                    splitted = splitted.Trim().TrimStart('/', '-');

                    // Only opk accumulates: "opk=a" then "opk=b" gives "a,b". Any other repeated
                    // key makes Add throw; the catch logs it and the first value stays.
                    if (splitted.Equals("opk", StringComparison.OrdinalIgnoreCase) && Options.ContainsKey(splitted))
                    {                        
                        Options[splitted] = Options[splitted] + ',' + value;
                    }
                    else
                    {
                        Options.Add(splitted, value);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Parse command line exception caught: " + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }

            return Options;
        }
        #endregion Public Methods

        #region Protected Methods

        protected virtual string[] GetCommandLineArgs()
        {
            return new string[0];
        }

        protected virtual bool DebugMode { get { return false; } }

        protected void Clear()
        {
            Options.Clear();
        }

        #endregion Protected Methods
    }
}
