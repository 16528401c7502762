/*
 * Exported through MEF as a system searcher, this class inspects scriptable objects in two ways.
 * FindErrors reports a data change script item whose tag proxy is missing or not connected as one
 * fixable tag-reference error. FindWithFilter walks the definition of each script point and,
 * depending on UseReferenceSearch, either lists referenced components whose whole handle name
 * matches the regex or scans every script line for regex matches. Each hit becomes a
 * TagSearchReference carrying a one-based line number plus start and end character indices for
 * navigation.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace ScriptReferenceSearch
{
    [Export(typeof(ISystemSearcher))]
    internal class DataChangeScriptSearcher : ComponentReferenceSearcher<IScriptableObject>
    {
        public override ErrorInformation[] FindErrors(IScriptableObject comp)
        {
            // Comparing the null-conditional result with != true treats a null TagProxy the same
            // as a disconnected one.
            if (comp is DataChangeScriptItem item &&
                item.TagProxy?.IsConnected != true)
            {
                var error = new ErrorInformation(
                    ErrorSearchTypes.TagReference,
                    Resources.TheDataChangeScriptIsNoLongerConnectedToATag,
                    item.Handle.Name + Environment.NewLine,
                    fix: true);

                return new[] { error };
            }

            // Other components and connected items yield an empty array, never null.
            return new ErrorInformation[0];
        }

        public override TagSearchReference[] FindWithFilter(IScriptableObject component, Regex searchRegex)
        {
            // Checking ScriptPoints here lets the private overload index into it without its own
            // null check.
            return component.ScriptPoints == null
                ? new TagSearchReference[0]
                : FindWithFilter(component, searchRegex, UseReferenceSearch);
        }

        private static TagSearchReference[] FindWithFilter(IScriptableObject component, Regex searchRegex, bool referenceSearch)
        {
            List<TagSearchReference> result = new List<TagSearchReference>();

            for (int i = 0; i < component.ScriptPoints.Length; i++)
            {
                ScriptablePoint point = component.ScriptPoints[i];

                // Points that have no definition are skipped without producing any result.
                IScriptDefinition definition = component.GetDefinition(point.Id);

                if (definition == null)
                {
                    continue;
                }

                string[] lines = definition.ScriptText;

                if (referenceSearch)
                {
                    result.AddRange(definition.ReferencedComponents
                        .Where(r => HasMatch(r, searchRegex))
                        .Select(r => Create(
                            point, component.Handle,
                            r.Handle.Name, r.LineNumber + 1, r.StartIndex)));

                    // Skip line search, where the references already found.
                    continue;
                }

                // lineIndex starts at 1 so that reported numbers are one-based, and
                // lines[lineIndex - 1] reads the matching zero-based entry.
                for (int lineIndex = 1; lineIndex <= lines.Length; lineIndex++)
                {
                    string line = lines[lineIndex - 1];

                    // Every match on a line is reported, so a name that appears twice on one line
                    // yields two references with different Index values.
                    foreach (Match match in searchRegex.Matches(line))
                    {
                        result.Add(Create(
                            point, component.Handle, match.Value, lineIndex, match.Index));
                    }
                }
            }

            return result.ToArray();
        }

        private static bool HasMatch(ScriptObjectReference reference, Regex regex)
        {
            if (reference.Handle == null)
            {
                return false;
            }

            Match match = regex.Match(reference.Handle.Name);

            if (!match.Success)
            {
                return false;
            }

            // Groups.Count includes group 0 plus one entry per capturing group in the pattern, so
            // a regex with any capturing group rejects every reference.
            if (match.Groups.Count != 1)
            {
                return false;
            }

            // Only a match that covers the whole name counts: with regex "Tag" and name "Tag1",
            // the match "Tag" differs from "Tag1" and is rejected.
            return match.Groups[0].Value == reference.Handle.Name;
        }

        private static TagSearchReference Create(
            ScriptablePoint point, Cognex.Designer.Core.Handle objectHandle, string value, int lineNumber, int index)
        {
            // The id joins the object name and point id with a hyphen. EndIndex is the index plus
            // the length of the matched text, so index 4 with value "Tag1" gives an end of 8.
            return new TagSearchReference(
                objectHandle.Name + "-" + point.Id,
                value,
                string.Format("Line {0}", lineNumber),
                new NavigationParameter(NavigationParameter.TagLocationLineNumber, lineNumber),
                new NavigationParameter(NavigationParameter.TagLocationIndex, index),
                new NavigationParameter(NavigationParameter.TagLocationEndIndex, index + value.Length));
        }
    }
}
