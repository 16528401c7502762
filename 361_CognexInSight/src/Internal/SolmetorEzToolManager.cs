using System;
using System.Collections.Generic;
using Cognex.Telvaren.Diagnostics;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public static class SolmetorEzToolManager
    {
        #region common tools / helpers / etc

        /// <summary>
        /// Braces are optional and checked separately, so "{...}" , "...}" and "{..." all match.
        /// </summary>
        private static readonly Regex isGuid =
            new Regex(@"^(\{){0,1}[0-9a-fA-F]{8}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-" +
                       "[0-9a-fA-F]{4}\\-[0-9a-fA-F]{12}(\\}){0,1}$", RegexOptions.Compiled);

        public static bool IsGuid(string candidate)
        {
            bool isValid = false;

            if (!string.IsNullOrEmpty(candidate))
            {
                if (isGuid.IsMatch(candidate))
                {
                    isValid = true;
                }
            }

            return isValid;
        }

        public static SolmetorCellLocation ResolveEzSignalName(SolmetorInSight insight, string path)
        {
            if (insight == null)
            {
                TelvarenTrace.TraceWarning("Unable to resolve EZ signal name " + path);
                return SolmetorCellLocation.Invalid;
            }
            return ResolveEzSignalName(insight.GetInternalIsp(), path);
        }

        public static SolmetorCellLocation ResolveEzSignalName(SolmetorIspClient isp, string path)
        {
            if (isp == null)
            {
                TelvarenTrace.TraceWarning("Unable to resolve EZ signal name " + path);
                return SolmetorCellLocation.Invalid;
            }
            return ResolveEzSignalName(isp.EvMessageHandler.TagMapCollection, path);
        }


        public static SolmetorCellLocation ResolveEzSignalName(SolmetorSymbolicTagCollection tags, string path)
        {
            SolmetorCellLocation loc = SolmetorCellLocation.Invalid;
            if (tags != null && !string.IsNullOrEmpty(path))
            {
                // The raw path is tried before the prefix-stripped name, so an exact tag match
                // wins. If stripping changes nothing, the same name is stored twice, or possibly
                // once.
                TelvarenHashArray hash = new TelvarenHashArray();

                // Strip off prefixes because earlier versions of the EZ toolkit would
                // add some prefixes to the name that may not exist on the easyview item name.
                // Or the name with the prefix may be the old name that needed to be updated
                // based on tag config changes.  So check for both cases.
                string neytItemName = StripOffPrefixesFromString(path, "System.", "Job.", "Tools.");
                hash.StoreItem(path);
                hash.StoreItem(neytItemName);

                try
                {
                    for (int i = 0; i < hash.Count; i++)
                    {
                        string name = hash[i].ToString();
                        SolmetorSymbolicTag tag = tags[name];
                        if (tag != null)
                        {
                            loc = tag.Location;
                            break;
                        }
                    }
                }
                catch (Exception) { }
            }

            // A warning is logged for every unresolved name, including null or empty paths and a
            // null collection.
            if (!loc.IsValid) TelvarenTrace.TraceWarning("Unable to resolve EZ signal name " + path);
            return loc;
        }

        private static string StripOffPrefixesFromString(string str, params string[] prefixes)
        {
            string result = str;

            if (prefixes != null)
            {
                List<string> lstPrefixes = new List<string>(prefixes);

                // Iterate in reverse because we will remove items from the list
                for (int i = lstPrefixes.Count - 1; i > -1; i--)
                {
                    string prefix = lstPrefixes[i];
                    // The prefix must start the string. Matches later in the string are ignored.
                    // The comparison is the culture-sensitive IndexOf.
                    int index = result.IndexOf(prefix);
                    if (index == 0)
                    {
                        result = result.Substring(prefix.Length);
                        lstPrefixes.RemoveAt(i);

                        // Set i = Count so that the loop will restart to check if we
                        // have any more prefixes to remove from the input string.
                        i = lstPrefixes.Count;
                    }
                }
            }

            return result;
        }

        #endregion

    }
}
