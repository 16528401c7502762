/*
 * Reads the process command line once and checks it against the feature options declared by the
 * normal and post-installation installers. The static constructor gets the configuration from the
 * service locator and builds the option list that both the help text and the parser use. Silent
 * and help flags are found by exact match. Parsing turns each remaining argument into an option id
 * and value, and any problem rejects the whole line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.ServiceLocator;
using Iceberg.InstallerConfigurations;

namespace Iceberg.Utils
{
    public class CommandLineArgument
    {
        public string Id { get; set; }
        public string Argument { get; set; }
    }

    public static class CommandLineArgumentsChecker
    {
        static IInstallationConfiguration _installationConfiguration;
        static readonly List<string> SilentMark = new List<string>
        {
            "-s",
            "--silent",
        };

        public static List<CommandLineArgument> CommandLineArguments = new List<CommandLineArgument>();
        static readonly string[] RawCommandLineArgs = Environment.GetCommandLineArgs();

        /// <summary>
        /// Each entry pairs one installer's command-line ids, any of which selects it, with the
        /// name shown in help. Post-installation installers are added before normal ones, and this
        /// order decides which option matches first during parsing.
        /// </summary>
        static readonly List<KeyValuePair<string[], string>> AcceptableCommandLineOptions = new List<KeyValuePair<string[], string>>();


        /// <summary>
        /// Runs on first use of the class, so an IInstallationConfiguration must already be
        /// registered with the locator by then. Installers whose CommandLineId is null are left
        /// out.
        /// </summary>
        static CommandLineArgumentsChecker()
        {
            _installationConfiguration = Locator.Current.GetInstance<IInstallationConfiguration>();

            foreach (var option in _installationConfiguration.PostInstallationInstallers.Where(p => p.CommandLineId != null))
            {
                AcceptableCommandLineOptions.Add(new KeyValuePair<string[], string>(option.CommandLineId, option.Name));
            }

            foreach (var option in _installationConfiguration.NormalInstallers.Where(p => p.CommandLineId != null))
            {
                AcceptableCommandLineOptions.Add(new KeyValuePair<string[], string>(option.CommandLineId, option.Name));
            }
        }

        public static bool IsSilent()
        {
            // Matching is exact and case-sensitive, so "-S" does not turn on silent mode.
            return RawCommandLineArgs.Any(arg => SilentMark.Contains(arg));
        }

        public static bool HelpRequired()
        {
            return RawCommandLineArgs.Contains("-h") || RawCommandLineArgs.Contains("--help") || RawCommandLineArgs.Contains("/?");
        }

        public static string CreateHelpMessage()
        {
            var msg = "";
            msg += "Installer.exe -Option \"Optional Parameters\"\r\n"
                   + "General Options:\r"
                   + "\t-h --help /?\tShow Help\r"
                   + "\t-s --silent\tSilent mode, no UI no interaction\r\n";

            if (AcceptableCommandLineOptions.Count > 0)
            {
                msg += "Feature Options:\r";

                foreach (var option in AcceptableCommandLineOptions)
                {
                    // Lists every id of one feature separated by spaces; for example, ids "-a" and
                    // "--alpha" for feature Alpha give a tab, "-a --alpha", a tab, then "Alpha".
                    msg += "\t" + string.Join(" ", option.Key) + "\t" + option.Value + "\r";
                }
                msg += "\nFeature Parameters:"
                       + "\r\t\"skip\"\t\tSkip the installation of the Feature."
                       + "\r\t\"*\"\t\tAdditional parameters. For details please check the help.";
            }

            return msg;
        }
        /// <summary>
        /// Succeeds only if every argument other than the program path and the silent flags maps to
        /// a known option, has a non-empty value and uses an id not seen before; otherwise it
        /// returns false with an empty list.
        /// </summary>
        public static bool TryParseCommandLineArgs(out List<CommandLineArgument> commandLineArguments)
        {
            commandLineArguments = new List<CommandLineArgument>();

            //If there are more than the general options, then we are expecting more to be more advanced
            if (RawCommandLineArgs.Length > 1)
            {
                //If the silent option was not used, parsing fails
                if (!RawCommandLineArgs.Any(arg => SilentMark.Contains(arg)))
                {
                    commandLineArguments.Clear();
                    return false;
                }
            }

            foreach (var arg in RawCommandLineArgs)
            {
                // Any argument whose lowercase text contains "exe" is passed over, which is how
                // the program path in element zero is skipped, along with exact silent flags.
                if (arg.ToLower().Contains("exe") || SilentMark.Contains(arg))
                {
                    continue;
                }

                var optionUsed = "";
                // Options are found by substring, not by prefix: the first entry with any id
                // contained in the argument wins, and within that entry the first contained id is
                // used.
                foreach (var option in AcceptableCommandLineOptions.Where(option => option.Key.FirstOrDefault(i => arg.Contains(i)) != null))
                {
                    optionUsed = option.Key.FirstOrDefault(i => arg.Contains(i));
                    break;
                }

                if (string.IsNullOrEmpty(optionUsed))
                {
                    commandLineArguments.Clear();
                    return false;
                }

                // TrimStart treats the id as a set of characters and strips every leading
                // character found in it; for example, id "-p" on "-pvalue" leaves "value".
                var argValue = arg.TrimStart(optionUsed.ToCharArray());

                // An id with nothing after it fails the whole parse, including the skip form.
                if (string.IsNullOrWhiteSpace(argValue))
                {
                    commandLineArguments.Clear();
                    return false;
                }

                CommandLineArgument commandLineArg;
                // An argument containing "skip" in any letter case is recorded with an empty
                // Argument, the form the help text describes as skipping the feature.
                if (!arg.ToLower().Contains("skip"))
                {
                    commandLineArg = new CommandLineArgument
                    {
                        Id = optionUsed,
                        Argument = argValue,
                    };
                }
                else
                {
                    commandLineArg = new CommandLineArgument
                    {
                        Id = optionUsed,
                        Argument = "",
                    };
                }

                // A second argument resolving to the same id fails the parse, so each id appears
                // at most once in the result.
                if (commandLineArguments.Any(a => a.Id.Equals(commandLineArg.Id)))
                {
                    commandLineArguments.Clear();
                    return false;
                }


                commandLineArguments.Add(commandLineArg);
            }

            return true;
        }
    }
}
