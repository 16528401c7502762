/*
 * Deletes components from a container and recreates them on undo. The constructor saves each
 * component as project content before anything is removed, so undo can rebuild it from that copy.
 * Execute matches each saved copy to a child by name, deselects it and removes it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Properties;
using System.Linq;

namespace Cognex.Designer.HMI.IDE.Commands
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    internal class DeleteCommand : CommandBase
    {
        private readonly IProjectComponentContainer _container;
        private readonly ProjectContent[] _componentContents;

        public DeleteCommand(IProjectComponentContainer container,
            params IProjectComponent[] componentsToDelete)
        {
            _container = container;
            // The content is built now, while the components still exist, because undo has nothing
            // else to rebuild them from.
            _componentContents = componentsToDelete
                .Select(c => ProjectContentFactories.ToContent(c, null, true))
                .ToArray();
        }

        protected override string GetCommandType()
        {
            return Resources.DeleteCommandDescription;
        }

		protected override bool InternalExecute()
        {
            // Copying the children to an array keeps the name lookup stable while later loop
            // passes remove children from the container.
            var components = _container.ChildComponents.ToArray();

            // Find all components to delete 
            for(int i = 0; i < _componentContents.Length; i++)
            {
                var toDelete = components
                    .FirstOrDefault(c => c.Name == _componentContents[i].ContentPath);
                // A saved copy with no matching child stops the loop and returns false; any
                // components removed in earlier passes stay removed.
                if (toDelete == null)
                    return false;

                // The element is deselected before it is removed, so the selection never holds a
                // component that is no longer in the container.
                UIHelper.Selection.RemoveSelection(toDelete as IElement);

                _container.RemoveChild(toDelete);
            }

            return true;
        }

        protected override void InternalUndo()
        {
            foreach (var content in _componentContents)
            {
                // Each component is rebuilt from its saved content and added back in the order it
                // was passed to the constructor.
                var component = (IProjectComponent)ProjectContentFactories.CreateInstance(content);
                _container.AddChild(component);
            }
        }
    }
}
