/*
 * Pastes project content into a container so that the pasted items stack above the existing
 * elements, then moves them and selects them. OnPasteItems reads the highest z-order among the
 * container's elements, numbers the pasted contents after it in their own z-order, and hands the
 * content to the base paste to create the components. The offset is not applied to the content
 * beforehand. Instead, ComputePositions moves each created element through CalculateAdjustment.
 * Undo removes the pasted items from the selection and then runs the base undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;

using UIHelper = Cognex.Designer.HMI.Internal.UIHelper;

using Cognex.Designer.IDE.Internal.Commands;
using System.Windows;

namespace Cognex.Designer.HMI.IDE.Commands
{
    internal class HMIPasteCommand : PasteCommand
    {
        private readonly IProjectComponentContainer _container;
        private readonly Point? _additionalOffset;

        public HMIPasteCommand(IProjectComponentContainer container, ProjectContent[] contentsToPaste, Point? additionalOffset = null)
            : base(container, contentsToPaste, additionalOffset)
        {
            _container = container;
            _additionalOffset = additionalOffset;
        }

        protected override void AdjustContentForOffset(ref ProjectContent[] contentsToPaste, Point? additionalOffset)
        {
        }

        protected override List<IProjectComponent> OnPasteItems(ProjectContent[] contentsToPaste)
        {
            // Elements whose ZOrder is int.MaxValue are left out, so the new numbering follows the
            // largest other value. For example, existing orders 1, 4 and MaxValue give a start of
            // 4, and two pasted items become 5 and 6.
            var lastElement = _container.ChildComponents.OfType<IElement>()
                .Where(delegate(IElement c) { return c.ZOrder < int.MaxValue; })
                .OrderBy(delegate(IElement c) { return c.ZOrder; })
                .LastOrDefault();
            var nextZOrder = 0;
            if (lastElement != null)
            {
                nextZOrder = lastElement.ZOrder;
            }
            foreach (var content in contentsToPaste.OrderBy(delegate(ProjectContent c)
            {
                object zOrder = null;
                if (ProjectContentUtilities.HasProperty(c, PropertyNames.ZOrder))
                {
                    zOrder = ProjectContentUtilities.GetProperty<object>(c, PropertyNames.ZOrder);
                }
                // Convert.ToInt32 turns a null object into 0, so contents without a ZOrder sort
                // first.
                return Convert.ToInt32(zOrder);
            }))
            {
                // The pre-increment gives the first pasted item the value one above the top
                // existing element.
                ProjectContentUtilities.SetProperty(content, PropertyNames.ZOrder, ++nextZOrder);
            }
            var newComponents = base.OnPasteItems(contentsToPaste);
            ComputePositions(newComponents.Cast<IElement>(), _additionalOffset);
            UIHelper.Selection.ClearSelection();
            UIHelper.Selection.SelectMultiple(newComponents.OfType<IElement>().ToArray());
            return newComponents;
        }

        private void ComputePositions(IEnumerable<IElement> components, Point? pasteOffset = null)
        {
            // deltaRef starts null and is passed by ref to every CalculateAdjustment call, so a
            // value set while handling one element carries over to the ones after it.
            Point? deltaRef = null;
            foreach (IElement component in components)
            {
                Point position = new Point(component.X, component.Y);
                var newPosition = CalculateAdjustment(position, ref deltaRef, pasteOffset);
                component.Move(newPosition.X, newPosition.Y);
            }
        }

        protected override void InternalUndo()
        {
            foreach (var component in PastedItems)
            {
                // The items are dropped from the selection before the base undo runs.
                UIHelper.Selection.RemoveSelection(component as IElement);
            }
            base.InternalUndo();
        }
    }
}
