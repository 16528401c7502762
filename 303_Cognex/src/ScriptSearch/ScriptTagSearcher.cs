/*
 * Finds tag references in the scripts of scriptable components and flags data-change scripts whose
 * tag is missing or disconnected. FindWithFilter visits each script point that has a definition.
 * Depending on UseReferenceSearch, it either scans the raw script lines with the regex or filters
 * the definition's parsed component references by whole-name match. Both paths build results
 * through CreateTagReference.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace ScriptSearch
{
	[Export(typeof(ISystemSearcher))]
	internal class ScriptTagSearcher : ComponentReferenceSearcher<IScriptableObject>
	{
		public override ErrorInformation[] FindErrors(IScriptableObject component)
		{
			// The error location is the script's handle name followed by ".Tag".
			if (component is DataChangeScriptItem dataChangeScript && (dataChangeScript.TagProxy == null || !dataChangeScript.TagProxy.IsConnected))
				return new[]
				       {
					       new ErrorInformation("99855",
					                            Cognex.Designer.Scripting.IDE.Properties.Resources.TheDataChangeScriptIsNoLongerConnectedToATag,
					                            dataChangeScript.Handle.Name + "." + "Tag", true)
				       };

			return Array.Empty<ErrorInformation>();
		}

		public override TagSearchReference[] FindWithFilter(IScriptableObject component, Regex regex)
		{
			if (component.ScriptPoints is null)
			{
				return new TagSearchReference[] { };
			}

			return FindTags(component, regex, UseReferenceSearch);
		}

		private static TagSearchReference[] FindTags(IScriptableObject component, Regex regex, bool findRefs)
		{
			var references = new List<TagSearchReference>();

			foreach (var point in component.ScriptPoints)
			{
				var scriptDefine = component.GetDefinition(point.Id);
				if (scriptDefine is null)
					continue;

				if (!findRefs)
				{
					var lines = scriptDefine.ScriptText;
					for (var lineNumber = 1; lineNumber <= lines.Length; lineNumber++)
					{
						string line = lines[lineNumber - 1];
						foreach (Match match in regex.Matches(line))
						{
							references.Add(CreateTagReference(point, ((IApplicationComponent)component).Handle,
							                                  match.Value, lineNumber, match.Index));
						}
					}
				}
				else
				{
					// One is added to each reference's LineNumber so its numbering lines up with
					// the 1-based text-scan path.
					references.AddRange(scriptDefine.ReferencedComponents.Where(c => Matches(c, regex))
					                                .Select(c => CreateTagReference(point, ((IApplicationComponent)component).Handle, c.Handle.Name, c.LineNumber + 1, c.StartIndex)));
				}
			}

			return references.ToArray();
		}

		/// <summary>
		/// Accepts a reference only when the first match equals the whole handle name and the
		/// pattern has no capture groups. For example, pattern "Tag" against "Tag1" matches "Tag",
		/// which is not equal to "Tag1", so it is rejected.
		/// </summary>
		private static bool Matches(ScriptObjectReference reference, Regex regex)
		{
			if (reference.Handle is null)
				return false;

			Match match = regex.Match(reference.Handle.Name);
			if (!match.Success)
				return false;

			if (match.Groups.Count == 1)
				return match.Groups[0].Value == reference.Handle.Name;
			return false;
		}

		private static TagSearchReference CreateTagReference(ScriptablePoint point, Handle handle, string text, int lineNumber, int startIndex)
		{
			// The key is the handle name and point id joined by a comma. End is Start plus the
			// text length, so "Tag1" at index 5 spans 5 to 9.
			return new TagSearchReference(string.Concat(handle.Name, ",", point.Id), text,
			                              string.Format("(Line:{0})", lineNumber),
			                              new[]
			                              {
				                              new NavigationParameter("Line", lineNumber),
				                              new NavigationParameter("Start", startIndex),
				                              new NavigationParameter("End", startIndex + text.Length)
			                              });
		}
	}
}
