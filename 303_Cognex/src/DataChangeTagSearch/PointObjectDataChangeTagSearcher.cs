/*
 * Finds script references to tags and other components inside scriptable objects for the system
 * search, and reports data change scripts that have lost their tag. FindWithFilter walks each
 * script point's definition and either filters the definition's recorded component references or
 * runs the regex over every script line, depending on UseReferenceSearch. Both paths build results
 * through CreateReference, which packs the line and the start and end character offsets into
 * navigation parameters.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Properties;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;

namespace DataChangeTagSearch
{
  [Export(typeof(ISystemSearcher))]
  internal class PointObjectDataChangeTagSearcher : ComponentReferenceSearcher<IScriptableObject>
  {
    public override ErrorInformation[] FindErrors(IScriptableObject p_searchComponent)
    {
      // Only a DataChangeScriptItem is checked, and any other object yields an empty array.
      // TagProxy is tested for null first, so IsConnected is never read on a null proxy.
      if (p_searchComponent is DataChangeScriptItem dataChangeScriptItem && (dataChangeScriptItem.TagProxy == null || !dataChangeScriptItem.TagProxy.IsConnected))
        return new ErrorInformation[1]
        {
          new ErrorInformation(ResourceStrings.StringTable.Osou0T0uLI(3190), (string) Resources.TheDataChangeScriptIsNoLongerConnectedToATag, ((ApplicationComponent) dataChangeScriptItem).Handle.Name + ResourceStrings.StringTable.Osou0T0uLI(4812), true, Array.Empty<NavigationParameter>())
        };
      return new ErrorInformation[0];
    }

    public override TagSearchReference[] FindWithFilter(
      IScriptableObject p_information,
      Regex p_filter)
    {
      // An object with no script points returns an empty array instead of reaching
      // PointInformation, which would index the null array.
      if (p_information.ScriptPoints != null)
        return PointInformation(p_information, p_filter, UseReferenceSearch);
      return new TagSearchReference[0];
    }

    private static TagSearchReference[] PointInformation(
      IScriptableObject p_component,
      Regex p_filter,
      bool p_useReferenceSearch)
    {
      List<TagSearchReference> tagSearchReferences = new List<TagSearchReference>();
      ScriptablePoint[] scriptPoints = p_component.ScriptPoints;
      for (int index1 = 0; index1 < scriptPoints.Length; ++index1)
      {
        ScriptablePoint scriptablePoint = scriptPoints[index1];
        IScriptDefinition definition = p_component.GetDefinition(scriptablePoint.Id);
        // A script point without a definition adds no results.
        if (definition != null)
        {
          if (p_useReferenceSearch)
          {
            // Recorded reference line numbers are zero-based, so one is added to match the
            // one-based lines reported by the text path.
            tagSearchReferences.AddRange(((IEnumerable<ScriptObjectReference>) definition.ReferencedComponents).Where<ScriptObjectReference>((Func<ScriptObjectReference, bool>) (c => CheckReferenceSearchToFilter(c, p_filter))).Select<ScriptObjectReference, TagSearchReference>((Func<ScriptObjectReference, TagSearchReference>) (c => CreateReference(scriptablePoint, ((IApplicationComponent) p_component).Handle, c.Handle.Name, c.LineNumber + 1, c.StartIndex))));
          }
          else
          {
            string[] scriptText = definition.ScriptText;
            for (int index2 = 1; index2 <= scriptText.Length; ++index2)
            {
              string input = scriptText[index2 - 1];
              // Each regex match on a line becomes its own reference, with match.Index as the
              // column offset within that line.
              foreach (Match match in p_filter.Matches(input))
                tagSearchReferences.Add(CreateReference(scriptablePoint, ((IApplicationComponent) p_component).Handle, match.Value, index2, match.Index));
            }
          }
        }
      }
      return tagSearchReferences.ToArray();
    }

    private static bool CheckReferenceSearchToFilter(
      ScriptObjectReference p_scriptObjectReference,
      Regex p_filter)
    {
      // A reference without a handle never matches the filter.
      if (p_scriptObjectReference.Handle == null)
        return false;
      Match match = p_filter.Match(p_scriptObjectReference.Handle.Name);
      // Only a match that equals the whole handle name, from a regex with no capture groups, is
      // accepted; the filter "Tag" against the name "Tag1" matches just "Tag", so it is rejected.
      if (match.Success)
        return match.Groups.Count == 1 && match.Groups[0].Value == p_scriptObjectReference.Handle.Name;
      return false;
    }

    private static TagSearchReference CreateReference(
      ScriptablePoint p_scriptablePoint,
      Handle p_handle,
      string p_text,
      int p_line,
      int p_offset)
    {
      // The id joins the handle name and the point id with a separator from the resource table,
      // and the end offset is the start plus the text length, so offset 4 with text "Tag1" ends at
      // 8.
      return new TagSearchReference(p_handle.Name + ResourceStrings.StringTable.Osou0T0uLI(4738) + p_scriptablePoint.Id, p_text, string.Format(ResourceStrings.StringTable.Osou0T0uLI(4832), (object) p_line), new NavigationParameter[3]
      {
        new NavigationParameter(ResourceStrings.StringTable.Osou0T0uLI(4744), (object) p_line),
        new NavigationParameter(ResourceStrings.StringTable.Osou0T0uLI(4768), (object) p_offset),
        new NavigationParameter(ResourceStrings.StringTable.Osou0T0uLI(4792), (object) (p_offset + p_text.Length))
      });
    }
  }
}
