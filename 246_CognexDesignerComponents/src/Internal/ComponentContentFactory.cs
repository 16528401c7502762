/*
 * Converts between saved project content and components whose type is a subtype of IUserComponent.
 * CanCreate claims those types, CreateInstance builds the component, applies properties, bindings
 * and scripts, then calls Init, and ToContent fills content in the same order.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Components.Internal
{
	class ComponentContentFactory : IProjectContentFactory
	{
		public bool CanCreate(Type type)
		{
			return Cognex.Designer.Core.Internal.TypeHelper.IsSubType(type, typeof(IUserComponent));
		}
		public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects = null)
		{
			var component = ProjectContentUtilities.CreateProjectComponent(content);
			ProjectContentUtilities.ApplyProperties(component, content, largeObjects);
			ProjectContentUtilities.ApplyBindings(component, content);
			ScriptContentUtilities.ApplyScripts(component, content, false);
			IUserComponent comp = component as IUserComponent;
			if (comp == null)
			{
				return component;
			}
			// Init runs only after properties, bindings and scripts are applied, so it sees
			// restored state; a component that is not an IUserComponent is returned without it.
			comp.Init();
			return component;
		}
		public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects = null)
		{
			var content = ProjectContentUtilities.CreateProjectContent(component);
			ProjectContentUtilities.FillProperties(component, content, largeObjects);
			ProjectContentUtilities.FillBindings(component, content);
			ScriptContentUtilities.FillScripts(component, content);
			return content;
		}
	}
}
