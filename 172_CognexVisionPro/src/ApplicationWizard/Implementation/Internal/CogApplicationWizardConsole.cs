/*
 * Runs a command-line tool that parses its arguments, loads an application configuration file,
 * applies any language or output-directory overrides, and runs an application generator on it.
 * AppWizardArgParser does all parsing in its constructor and collects problems as one text of
 * messages, where an empty text means the arguments were valid. Main checks those errors first,
 * then the help request, then the generate request. It sets the process exit code to 1 for bad
 * arguments, 2 when the generator's overall status is not Success, and 3 when an exception is
 * thrown.
 */
namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	using System;
	using Cognex.VisionPro;
	using Cognex.VisionPro.ApplicationWizardConsole.Resources;
	using System.Reflection;

	internal class CogApplicationWizardConsole
	{
		[STAThread]
		private static void Main(string[] args)
		{
			// Stays 0 on success or help, and Main then returns without calling Environment.Exit.
			int exitCode = 0;
			AppWizardArgParser argParser = new AppWizardArgParser(args);
			// Errors is checked before DoHelp because errors are only gathered when help was not
			// requested.
			if (argParser.Errors != "")
			{
				Console.WriteLine(argParser.Errors);
				Console.Write(argParser.Usage);
				exitCode = 1;
			}
			else if (argParser.DoHelp)
			{
				Console.Write(argParser.Usage);
			}
			else if (argParser.DoGenerate)
			{
				CogDesignerApplicationInfo info = new CogDesignerApplicationInfo();
				try
				{
					info.LoadFromFile(argParser.ConfigFile);

					// Only overrides the configured language when a valid /source value was
					// parsed.
					if (argParser.SourceSpecified)
						info.SelectedSourceLanguage = argParser.SourceLanguage;
					// An empty output directory keeps the directory that came from the
					// configuration file.
					if (argParser.OutputDirectory != "")
						info.ApplicationOutputDirectory = argParser.OutputDirectory;

					CogApplicationGenerator generator = new CogApplicationGenerator(info);
					generator.Generate(false);
					if (generator.Status.Overall != CogWizardStatusCode.Success)
					{
						// Each status message is printed before the exit code is set, so the user
						// sees why generation did not succeed.
						foreach (CogWizardStatusMessage message in generator.Status.Messages)
						{
							Console.WriteLine(message.Message);
						}
						exitCode = 2;
					}
				}
				catch (Exception e)
				{
					// Load, override and generate failures all end up here with exit code 3.
					Console.WriteLine(e.Message);
					exitCode = 3;
				}
			}
			if (exitCode != 0)
				Environment.Exit(exitCode);
		}

		/// <summary>
		/// Returns the folder of the running assembly with a trailing separator, for example
		/// C:\tools\wizard.exe gives C:\tools\.
		/// </summary>
		public static String GetThisExecutableDirectory()
		{
			Assembly CurrentAssembly = Assembly.GetExecutingAssembly();
			string fullPath = CurrentAssembly.Location;
			string directory = System.IO.Path.GetDirectoryName(fullPath);
			char finalDirChar = System.IO.Path.DirectorySeparatorChar;
			fullPath = directory + finalDirChar;
			return fullPath;
		}
	}

	internal class AppWizardArgParser
	{
		private bool _doHelp;
		private bool _doGenerate;
		private string _configFile;
		private string _outputDirectory;
		private CogSourceLanguage _sourceLanguage;
		private bool _sourceSpecified;
		/// <summary>
		/// Built up message by message, with each message ending in Environment.NewLine.
		/// </summary>
		private string _errors;

		const string _sourceCodeNone = "none";
		const string _sourceCodeCSharp = "csharp";
		const string _sourceCodeVBNet = "vbnet";

		public AppWizardArgParser(string[] args)
		{
			_doHelp = false;
			_doGenerate = false;
			_errors = "";
			_configFile = "";
			_outputDirectory = "";
			_sourceLanguage = CogSourceLanguage.NoSource;
			_sourceSpecified = false;

			// Help is only recognized as the single argument, so "x.cfg /?" reports /? as an
			// unknown argument.
			if (args.Length == 1)
			{
				if ((args[0] == "/?")||
					    (args[0] == "/help")||
							(args[0] == "-?")||
								(args[0] == "-help"))
				{
					_doHelp = true;
				}
			}

			if (!_doHelp)
			{
				if (args.Length > 0)
				{
					// The first argument is always taken as the config path, even if it looks like
					// a switch. For example, "/generate x.cfg" makes "/generate" the config file
					// and x.cfg an unknown argument.
					_configFile = args[0];
				}

				for (int i=1;i<args.Length;i++)
				{
					if (args[i] == "/generate")
					{
						_doGenerate = true;
					}
					else if (args[i] == "/source")
					{
						// When the value is missing, the message names the switch itself, because
						// i has not been advanced.
						if (i+1 < args.Length)
						{
							++i;
							_sourceSpecified = true;
							// Matching ignores case, so "CSharp" and "csharp" both select C#.
							switch (args[i].ToLower())
							{
								case _sourceCodeNone:
									_sourceLanguage = CogSourceLanguage.NoSource;
									break;
								case _sourceCodeCSharp:
									_sourceLanguage = CogSourceLanguage.CSharp;
									break;
								case _sourceCodeVBNet:
									_sourceLanguage = CogSourceLanguage.VB;
									break;
								default:
									_errors += string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkInvalidArg), args[i], Environment.NewLine);
									// Marks the source as not specified, but a language set by an
									// earlier /source is left in _sourceLanguage.
									_sourceSpecified = false;
									break;
							}
						}
						else
							_errors += string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingArg), args[i], Environment.NewLine);
					}
					else if (args[i] == "/output")
					{
						if (i+1 < args.Length)
						{
							++i;
							_outputDirectory = args[i];
						}
						else
							_errors += string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingArg), args[i], Environment.NewLine);
					}
					else
					{
						_errors += string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUnknownArg), args[i], Environment.NewLine);
					}
				}

				// With no arguments at all, both this message and the missing /generate message
				// are added.
				if (_configFile == "")
					_errors += string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingConfig), Environment.NewLine);

				if (!_doGenerate)
					_errors += string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingGenerate), Environment.NewLine);
			}
		}

		public bool DoHelp { get { return _doHelp; } }
		public bool DoGenerate { get { return _doGenerate; } }
		public string ConfigFile { get { return _configFile; } }
		public bool SourceSpecified { get { return _sourceSpecified; } }
		public CogSourceLanguage SourceLanguage { get { return _sourceLanguage; } }
		public string OutputDirectory { get { return _outputDirectory; } }
		public string Errors { get { return _errors; } }
		public string Usage
		{
			get
			{
				string temp = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUsage) + Environment.NewLine;
				string validSources = string.Format("{0} | {1} | {2}", _sourceCodeNone, _sourceCodeCSharp, _sourceCodeVBNet);
				// Lists the values that /source accepts from the same constants the parser matches
				// against.
				temp += "  " + Assembly.GetExecutingAssembly().GetName().Name + " config_file /generate [/source <"+validSources+">] [/output <output_dir>]" + Environment.NewLine;
				temp += "    config_file:  " + CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUsageConfig) + Environment.NewLine;
				temp += "    /generate:  " + CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUsageGenApp) + Environment.NewLine;
				temp += "    /source:    " + CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUsageLang) + Environment.NewLine;
				temp += "    /output:    " + CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUsageOutDir) + Environment.NewLine;
				return temp;
			}
		}

	}
}
