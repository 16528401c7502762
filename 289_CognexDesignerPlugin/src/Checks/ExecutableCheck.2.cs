/*
 * Runs an executable that sits next to a plugin and passes the compatibility check when the
 * process exits with code zero. The file name and arguments are saved as the Name and Parameters
 * XML elements. PathToPlugin is not saved and must be set before RunCheck, which looks for the
 * executable relative to it. RunCheck first clears LastMessage, then leaves an empty string on
 * success, or a failure text built from Condition, the missing path or the exception.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Plugin.Properties;

namespace Cognex.Designer.Plugin.Checks
{
	using Resources = Cognex.Designer.Plugin.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	public class ExecutableCheck : IPluginCompatibilityCheck
	{
		private static readonly ILogger Log;

		private string executableFileName;
		
		private string executableParameters;
		
		private string lastMessage;
		
		private string pathToPlugin;

		/// <summary>
		/// Describes the check for messages, using one of three resource formats depending on which
		/// values are set; for example, with a file name but blank parameters it uses the format
		/// that takes only the file name.
		/// </summary>
		public string Condition
		{
			get
			{
				if (string.IsNullOrWhiteSpace(ExecutableFileName))
				{
					return Resources.NoExecutableHasBeenSet;
				}
				if (string.IsNullOrWhiteSpace(ExecutableParameters))
				{
					return string.Format(Resources.CheckThat0Returns0, ExecutableFileName);
				}
				return string.Format(Resources.CheckThat01Returns0, ExecutableFileName, ExecutableParameters ?? string.Empty);
			}
		}

		public string ExecutableFileName
		{
			get
			{
				return executableFileName;
			}
			set
			{
				executableFileName = value;
			}
		}

		public string ExecutableParameters
		{
			get
			{
				return executableParameters;
			}
			set
			{
				executableParameters = value;
			}
		}

		public string LastMessage
		{
			get
			{
				return lastMessage;
			}
			private set
			{
				lastMessage = value;
			}
		}

		public string Name => Resources.ExecuteFile;

		public string PathToPlugin
		{
			get
			{
				return pathToPlugin;
			}
			set
			{
				pathToPlugin = value;
			}
		}

		/// <summary>
		/// Copies PathToPlugin and LastMessage as well, although GetSerializedData does not write
		/// them.
		/// </summary>
		public IPluginCompatibilityCheck DeepCopy()
		{
			return new ExecutableCheck
			{
				ExecutableFileName = ExecutableFileName,
				ExecutableParameters = ExecutableParameters,
				LastMessage = LastMessage,
				PathToPlugin = PathToPlugin
			};
		}

		public void DeserializeData(XElement rootElement)
		{
			ExecutableFileName = rootElement.GetSubElementValue("Name", false);
			ExecutableParameters = rootElement.GetSubElementValue("Parameters", false);
		}

		public IEnumerable<XElement> GetSerializedData()
		{
			return new XElement[2]
			{
				new XElement("Name", ExecutableFileName),
				new XElement("Parameters", ExecutableParameters)
			};
		}

		public bool RunCheck()
		{
			LastMessage = null;
			string text = null;
			bool result;
			try
			{
				// Path.Combine throws on a null PathToPlugin or file name, so the catch runs with
				// text still null; a rooted file name makes Combine ignore PathToPlugin.
				text = Path.Combine(PathToPlugin, ExecutableFileName);
				if (!File.Exists(text))
				{
					LastMessage = string.Format(Resources.FailedToFindFile0, text);
					Log.Debug(LastMessage);
					return false;
				}
				ProcessStartInfo startInfo = new ProcessStartInfo(text);
				// Blank parameters leave Arguments at its default, so the process starts with no
				// arguments.
				if (!string.IsNullOrWhiteSpace(ExecutableParameters))
				{
					startInfo.Arguments = ExecutableParameters;
				}
				using (Process process = Process.Start(startInfo))
				{
				// Blocks the calling thread, with no timeout, until the process ends.
				process.WaitForExit();
				if (process.ExitCode == 0)
				{
					LastMessage = "";
					Log.Debug("{0}: {1}", Name, Condition);
				}
				else
				{
					// The failure text is the condition followed by the exit code; for example, an
					// exit code of 3 appends ": 3".
					LastMessage = string.Format("{0}: {1}", Condition, process.ExitCode);
					Log.Debug(LastMessage);
				}
				result = process.ExitCode == 0;
				}
			}
			catch (Exception ex)
			{
				// text is null only if Path.Combine failed; otherwise the message names the
				// resolved path and the exception text.
				LastMessage = ((text != null) ? string.Format(Resources.FailedWhileRunning0WithErrorMessage1, text, ex.Message) : Resources.FailedToDetermineThePathToTheExePleaseEnsureThat);
				Log.WarnException(LastMessage, ex);
				return false;
			}
			return result;
		}

		/// <summary>
		/// Creates the shared logger before any instance can log.
		/// </summary>
		static ExecutableCheck()
		{
			Log = LogManager.GetLogger(typeof(ExecutableCheck));
		}
	}
}
