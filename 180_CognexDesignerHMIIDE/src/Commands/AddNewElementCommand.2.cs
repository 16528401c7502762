/*
 * Adds a new HMI element to a parent container and removes it again on undo. Execute finds the
 * parent from its handle, creates the component through the service locator from the stored
 * metadata type, then names, places and attaches it. It stores the element's full handle name,
 * which undo uses to clear the selection and remove the component.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Commands
{
    internal class AddNewElementCommand : CommandBase
    {
        private readonly ComponentMetadata elementType;
        private readonly double xCoord;
        private readonly double yCoord;
        private readonly Handle parentHandle;
        private string elementName;

        public string ElementName { get; private set; }

        protected override string GetCommandType()
        {
            return "Add New Element";
        }

        protected override bool InternalExecute()
        {
            var element = default(IElement);
            var parent = (IProjectComponentContainer) parentHandle.ToElement();

            var component = (IProjectComponent) Locator.Current.GetInstance(elementType.Type);
            component.Name = elementName;
            element = (IElement) component;
            // Zeroing the coordinates first means Move starts from the origin, not from the
            // position the new instance came with.
            element.X = 0;
            element.Y = 0;
            element.Move(xCoord, yCoord);

            parent.AddChild((IProjectComponent) element);
            ElementName = element.Handle.Name;
            // The short name the element was actually given replaces the requested name, so a
            // later run of this command uses it.
            elementName = element.Handle.ShortName;
            return false;
        }

        protected override void InternalUndo()
        {
            UIHelper.Selection.RemoveSelection(ElementName);
            Core.Project.ProjectContentUtilities.RemoveComponent(ElementName);
        }                
    }
}
