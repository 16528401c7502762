/*
 * Loads tips from the Tips resource set when constructed and hands one back at random. The
 * constructor calls ReadTipsFromFile, which uses GetTipsFromResourceFile to group resource keys by
 * their number and build a Tip per group. A tip is kept only when it has text and the assembly's
 * file version lies within its bounds. AddTip appends further tips without any version check,
 * GetRandomTip returns one about a third of the time, and Dispose empties the list.
 */
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Diagnostics.Logging;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    internal class TipProvider : IDisposable
    {
        #region Fields

        private readonly ILogger logger;
        private readonly Random random;
        /// <summary>
        /// Shared by loading, AddTip, GetRandomTip and Dispose; it starts empty and grows only
        /// through AddRange and AddTip.
        /// </summary>
        private readonly List<Tip> tips;

        #endregion Fields

        #region Constructor

        public TipProvider()
        {
            this.tips = new List<Tip>();
            this.random = new Random();
            this.logger = LogManager.GetLogger(this.GetType());
            // Must run after the logger is assigned, because a load failure is reported through
            // it.
            this.ReadTipsFromFile();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Bounds are stored as given, null included, and are never compared here, so added tips
        /// bypass the version filter.
        /// </summary>
        public void AddTip(string text, string url, Version minVersion = null, Version maxVersion = null)
        {
            this.tips.Add
            (
                new Tip
                {
                    Text = text,
                    Url = url,
                    MinVersion = minVersion,
                    MaxVersion = maxVersion
                }
            );
        }

        public void Dispose()
        {
            // After this, GetRandomTip returns null until AddTip supplies a new tip.
            this.tips.Clear();
        }

        public Tip GetRandomTip()
        {
            if (this.tips.Count == 0)
                return null;

            // Next(3) yields 0, 1 or 2 and only 1 passes, so roughly one call in three returns a
            // tip even when tips exist.
            if (this.random.Next(3) != 1)
                return null;

            // Next(Count) returns 0 to Count - 1, so the index is always in range.
            var randomIndex = this.random.Next(this.tips.Count);

            return this.tips[randomIndex];
        }

        internal List<Tip> GetTipsFromResourceFile()
        {
            var randomTips = new List<Tip>();
            // Both flags are true, so the set is created if needed and parent cultures are
            // searched when the current UI culture has no entries.
            var resources = Tips.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);
            // The grouping skips three characters, the length of this prefix; for example,
            // Tip12Text, Tip12Url and Tip12MinVersion all fall into group "12".
            const string textString = "Tip";
            const string urlString = "Url";

            // Get this assembly's version.
            var v = Version.Parse(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);

            // Group dictionary entries by the number on the key, e.g. Tip1, Tip2, ..
            var groupedDoc = from DictionaryEntry e in resources
                             where e.Key.ToString().StartsWith(textString)
                             group e by new string(e.Key.ToString().Skip(3).TakeWhile(char.IsDigit).ToArray());

            // Read the tips in the resources
            foreach (var groupedEntries in groupedDoc)
            {
                // Map each resource key of the group to its string value.
                var resourceDictionary = groupedEntries.ToDictionary(e => e.Key.ToString(), e => e.Value?.ToString());

                // Build new tip.
                var newTip = new Tip
                {
                    Text = resourceDictionary.TryGetValue(textString + groupedEntries.Key + "Text", out var text) ? text : null,
                    Url = resourceDictionary.TryGetValue(textString + groupedEntries.Key + urlString, out var url) ? url : null,
                    MinVersion = resourceDictionary.TryGetValue(textString + groupedEntries.Key + "MinVersion", out var minString) && Version.TryParse(minString, out var min) ? min : v,
                    MaxVersion = resourceDictionary.TryGetValue(textString + groupedEntries.Key + "MaxVersion", out var maxString) && Version.TryParse(maxString, out var max) ? max : v
                };

                // Only add the tip if the assembly's version is compatible.
                if (!string.IsNullOrEmpty(newTip.Text) && v >= newTip.MinVersion && v <= newTip.MaxVersion)
                {
                    // A missing or unparsable bound defaults to v, so a tip with no bounds passes;
                    // with MinVersion 2.0 and v 1.5, the tip is dropped.
                    randomTips.Add(newTip);
                }
            }

            // Empty when no group yields text within its bounds.
            return randomTips;
        }

        private void ReadTipsFromFile()
        {
            try
            {
                // Add tips from the embedded resource file.
                var tipsFromResourceFile = this.GetTipsFromResourceFile();
                // Tips are added only after the whole read succeeds, so a failure leaves the list
                // without partial entries.
                this.tips.AddRange(tipsFromResourceFile);
            }
            catch (Exception e)
            {
                // Any exception during loading is logged and swallowed, so construction still
                // completes with no resource tips.
                this.logger.ErrorException(e.Message, e);
            }
        }

        #endregion Methods
    }
}
