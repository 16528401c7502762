/*
 * Opens help documentation in an external process by turning a topic key into a URI made of the
 * help file path, "::/" and the topic. Keys are split at '#', trimmed of a trailing backslash and
 * mapped through ContentMappings, falling back to DefaultTopic. Derived classes set
 * ContentMappings, DefaultTopic and HelpFilePath before any show call. Failures to start the
 * process are logged as warnings, not thrown.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Documentation;
using System;
using System.Composition;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.Designer.VisionPro.IDE.Exports.Internal
{
	[Export(typeof(IHelpSystem))]
	public class HelpSystem : IHelpSystem
	{
		public static readonly ILogger Logger = LogManager.GetLogger<HelpSystem>();
		public static readonly Uri SamplesWebLink = new Uri(@"https://www.vendor.example/samples");
		public static readonly Uri SupportWebLink = new Uri(@"https://www.vendor.example/support");

		/// <summary>The product's name in the help menu's entries (value not in the sources).</summary>
		public const string CognexDesignerBrandName = "Designer";

		private readonly StringBuilder _helpFileNavigator = new StringBuilder();
		private readonly System.Collections.Generic.Dictionary<string, string> _contentMappings = new System.Collections.Generic.Dictionary<string, string>();

		[DllImport("shell32.dll", EntryPoint = "FindExecutable")]
		public static extern int FindExecutable(string forFile, string directory, StringBuilder result);

		protected System.Collections.Generic.Dictionary<string, string> ContentMappings
		{
			get { return _contentMappings; }
		}

		protected string DefaultTopic
		{
			get;
			set;

		}

		protected string HelpFilePath
		{
			get;
			set;
		}

		public void ShowHelp()
		{
			try
			{
				Process.Start(_helpFileNavigator.ToString(), Uri(DefaultTopic));
			}
			catch (Exception err)
			{
				Logger.WarnException("Unable to show the help documentation, please make sure you have a help reader installed.", err);
			}
		}

		public bool ShowHelpTopic(string helpTopic)
		{
			var topicID = string.Empty;

			if (helpTopic == null)
			{
				return false;
			}

			if (!helpTopic.StartsWith(@"ms-help://"))
			{
				// Example: "Blob\#Params" yields the key "Blob\" and the ID "Params"; the
				// backslash is cut next, and the result is the mapped topic plus "::/Params". Only
				// the first two parts are used if there are more '#' signs.
				var mapID = helpTopic.Split('#');
				if (mapID.Length > 1)
				{
					helpTopic = mapID[0];
					topicID = mapID[1];
				}

				if (helpTopic.EndsWith("\\", StringComparison.Ordinal))
				{
					helpTopic = helpTopic.Substring(0, helpTopic.Length - 1);
				}

				if (ContentMappings.ContainsKey(helpTopic))
				{
					helpTopic = ContentMappings[helpTopic];
				}
				else
				{
					helpTopic = DefaultTopic;
				}

				if (!string.IsNullOrEmpty(topicID))
				{
					helpTopic = helpTopic + @"::/" + topicID;
				}
			}

			try
			{
				Process.Start(_helpFileNavigator.ToString(), Uri(helpTopic));
				return true;
			}
			catch (Exception err)
			{
				Logger.WarnException("Unable to show the help documentation, please make sure you have a help reader installed.", err);
				return false;
			}
		}

		private string Uri(string topic)
		{
			// Throws when HelpFilePath is null or not absolute; both callers build this inside
			// their try blocks, so that ends as a logged warning.
			return (new Uri(HelpFilePath)).AbsoluteUri + @"::/" + topic;
		}
	}
}
