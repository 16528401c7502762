using System;
using System.Collections.Generic;
using System.Diagnostics;
using Cognex.Documentation;

namespace Cognex.Designer.InSight
{
    /// <summary>
    /// A help system on one compiled help file: a help topic (a page path, a file path or a type name) is
    /// looked up in <see cref="ContentMappings"/> by the longest key it starts with ("*" maps every other
    /// topic), and the mapped page of <see cref="HelpFilePath"/> is shown in the help viewer.
    /// </summary>
    public abstract class HelpSystemBase : IHelpSystem
    {
        private readonly Dictionary<string, string> contentMappings = new Dictionary<string, string>();

        protected Dictionary<string, string> ContentMappings => contentMappings;

        protected string DefaultTopic { get; set; }

        protected string HelpFilePath { get; set; }

        public void ShowHelp()
        {
            ShowPage(DefaultTopic);
        }

        public bool ShowHelpTopic(string helpTopic)
        {
            if (helpTopic == null)
                return false;

            string key = null;
            foreach (var mapping in contentMappings)
            {
                if (mapping.Key != "*" && helpTopic.StartsWith(mapping.Key, StringComparison.Ordinal) && (key == null || mapping.Key.Length > key.Length))
                    key = mapping.Key;
            }

            string page;
            if (key != null)
                page = contentMappings[key];
            else if (!contentMappings.TryGetValue("*", out page))
                page = DefaultTopic;

            return ShowPage(page);
        }

        private bool ShowPage(string page)
        {
            var file = HelpFilePath;
            if (file != null && file.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                file = new Uri(file).LocalPath;

            try
            {
                Process.Start("hh.exe", string.IsNullOrEmpty(page) ? file : "mk:@MSITStore:" + file + "::/" + page);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
