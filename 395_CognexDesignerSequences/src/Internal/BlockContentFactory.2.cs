/*
 * Converts block components to and from project content. Saving fills in pin operations, then
 * properties, bindings and scripts. Loading creates the component and applies properties, bindings
 * and scripts, in that order.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Sequences.Internal
{
/// <summary>
/// The MEF export lets the host find this factory among the other IProjectContentFactory
/// implementations.
/// </summary>
[Export(typeof(IProjectContentFactory))]
internal class BlockContentFactory : IProjectContentFactory
{
	public bool CanCreate(Type type)
	{
		return TypeHelper.IsSubType(type, typeof(IBlock));
	}

	public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects = null)
	{
		ProjectContent content = ProjectContentUtilities.CreateProjectContent(component);
		// This runs before properties are captured, so pin-operation data is current when it is
		// serialized.
		BlockContentUtilities.FillPinOperations(component);
		ProjectContentUtilities.FillProperties(component, content, largeObjects);
		ProjectContentUtilities.FillBindings(component, content);
		ScriptContentUtilities.FillScripts(component, content);
		return content;
	}

	public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects = null)
	{
		IProjectComponent component = ProjectContentUtilities.CreateProjectComponent(content);
		ProjectContentUtilities.ApplyProperties(component, content, largeObjects);
		ProjectContentUtilities.ApplyBindings(component, content);
		// Scripts are applied as the saved design, not as a runtime override.
		ScriptContentUtilities.ApplyScripts(component, content, isRuntimeOverride: false);
		return component;
	}
}
}
