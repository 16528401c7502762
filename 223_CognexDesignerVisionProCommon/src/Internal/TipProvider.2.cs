/*
 * Loads tips from the localized Tips resources when constructed, keeps only those whose version
 * range covers the running assembly's file version, and serves them at random. Loading errors are
 * logged and leave the list empty, while AddTip can append more tips afterwards without any
 * version filtering.
 */
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Diagnostics.Logging;
using System;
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
        private readonly ILogger logger;
        private readonly Random rnd;
        private readonly List<Tip> tips;

        public TipProvider()
        {
            logger = LogManager.GetLogger(GetType());

            rnd = new Random();
            tips = new List<Tip>();

            ReadTips();
        }

        public void Dispose()
        {
            tips.Clear();
        }

        public void AddTip(string text, string url, Version minVersion = null, Version maxVersion = null)
        {
            tips.Add(new Tip { Text = text, Url = url, MinVersion = minVersion, MaxVersion = maxVersion });
        }

        public Tip GetRandomTip()
        {
            if (tips.Count == 0)
            {
                return null;
            }

            // Next(3) yields 0, 1 or 2 and only 1 passes, so about one call in three returns a
            // tip.
            if (rnd.Next(3) != 1)
            {
                return null;
            }

            return tips[rnd.Next(tips.Count)];
        }

        internal List<Tip> GetTipsFromResourceFile()
        {
            List<Tip> tipsResult = new List<Tip>();
            ResourceSet resourceSet = Tips.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);
            // Version.Parse throws on a missing or malformed file version; ReadTips catches and
            // logs that.
            Version assemblyVersion = Version.Parse(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
            // Entries are grouped by the digits after the Tip prefix, so Tip12Text and Tip12Url
            // form group 12.
            foreach (IGrouping<string, System.Collections.DictionaryEntry> g in resourceSet.Cast<System.Collections.DictionaryEntry>().Where(e => e.Key.ToString().StartsWith("Tip")).GroupBy(e => new string(e.Key.ToString().Skip(3).TakeWhile(char.IsDigit).ToArray())))
            {
                Dictionary<string, string> tmpTip = g.ToDictionary(e => e.Key.ToString(), e => e.Value == null ? null : e.Value.ToString());
                Tip tip = new Tip
                {
                    Text = tmpTip.TryGetValue("Tip" + g.Key + "Text", out string text) ? text : null,
                    Url = tmpTip.TryGetValue("Tip" + g.Key + "Url", out string url) ? url : null,
                    MinVersion = tmpTip.TryGetValue("Tip" + g.Key + "MinVersion", out string minVersion) && Version.TryParse(minVersion, out Version minVersionParsed) ? minVersionParsed : assemblyVersion,
                    MaxVersion = tmpTip.TryGetValue("Tip" + g.Key + "MaxVersion", out string maxVersion) && Version.TryParse(maxVersion, out Version maxVersionParsed) ? maxVersionParsed : assemblyVersion
                };

                // Both bounds are inclusive: with version 5.1, a tip limited to 5.0 through 5.1 is
                // kept.
                if (!string.IsNullOrEmpty(tip.Text) && !(assemblyVersion < tip.MinVersion || assemblyVersion > tip.MaxVersion))
                {
                    tipsResult.Add(tip);
                }
            }
            return tipsResult;
        }

        private void ReadTips()
        {
            try
            {
                List<Tip> tips = GetTipsFromResourceFile();
                // The local list shadows the field, so this is needed to reach the stored tips.
                this.tips.AddRange(tips);
            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
            }
        }
    }
}
