/*
 * Converts block components to and from serializable project content for the project system, which
 * finds it through its export as an IProjectContentFactory; ToContent and CreateInstance run
 * mirror-image steps for properties, bindings and scripts.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Sequences.Internal
{
    [Export(typeof (IProjectContentFactory))]
    internal class BlockContentFactory : IProjectContentFactory
    {
        public bool CanCreate(Type type)
        {
            // Accepts IBlock and any type derived from it.
            return TypeHelper.IsSubType(type, typeof(IBlock));
        }

        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects = null)
        {
            var content = ProjectContentUtilities.CreateProjectContent(component);
            // Runs on the component before its properties are filled; a component that does not
            // implement IInputOutputOperationSupport is left untouched.
            BlockContentUtilities.FillPinOperations(component);
            ProjectContentUtilities.FillProperties(component, content, largeObjects);
            ProjectContentUtilities.FillBindings(component, content);
            ScriptContentUtilities.FillScripts(component, content);

            return content;
        }

        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects = null)
        {
            // The component is created from the content first, so the three apply steps below all
            // act on that new instance.
            var component = ProjectContentUtilities.CreateProjectComponent(content);
            ProjectContentUtilities.ApplyProperties(component, content, largeObjects);
            ProjectContentUtilities.ApplyBindings(component, content);
            ScriptContentUtilities.ApplyScripts(component, content, false);

            return component;
        }
    }
}
