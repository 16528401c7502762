using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;

namespace Cognex.Designer.HMI.IDE.Commands
{
    /// <summary>
    /// Paste command for screen elements that stacks pasted items above existing ones in z-order,
    /// moves them to their offset and leaves them as the selection.
    /// </summary>
    public sealed class HmiPasteCommand : PasteCommand
    {
        private readonly Point? m_additionalOffset;
        private readonly IProjectComponentContainer m_container;

        public HmiPasteCommand(IProjectComponentContainer container, ProjectContent[] contentsToPaste, Point? additionalOffset = null)
            : base(container, contentsToPaste, additionalOffset)
        {
            m_container = container;
            m_additionalOffset = additionalOffset;
        }

        /// <summary>
        /// maxPos is shared across the loop so every item's adjustment is computed against the same
        /// running value, keeping pasted items in their relative layout.
        /// </summary>
        private void ParseAuxInfo(IEnumerable<IElement> items, Point? additionalOffset)
        {
            Point? maxPos = null;
            foreach (var item in items)
            {
                var oldPos = new Point(item.X, item.Y);

                // move the items to the correct position.
                var newPos = CalculateAdjustment(oldPos, ref maxPos, additionalOffset);

                item.Move(newPos.X, newPos.Y);
            }
        }
        
        /// <summary>
        /// Left empty so the base class does not apply the offset to the content; ParseAuxInfo
        /// moves the created elements instead.
        /// </summary>
        protected override void AdjustContentForOffset(ref ProjectContent[] contentsToPaste, Point? additionalOffset)
        {
        }

        protected override void InternalUndo()
        {
            // Pasted items are deselected before the base undo removes them, so the selection
            // never holds removed elements.
            foreach (var item in PastedItems) UIHelper.Selection.RemoveSelection(item as IElement);
            base.InternalUndo();
        }

        protected override List<IProjectComponent> OnPasteItems(ProjectContent[] contentsToPaste)
        {
            // PasteCommand with ctrl+V on a picture will put it under existing elements
            // So here we miss the element under the picture.
            //
            // E.g:
            // [Split Button]
            // [picture]
            //
            // I create this fix to get the last element instead of getting any element that is under the picture
            var lastElement = m_container.ChildComponents.OfType<IElement>()
                      .Where(e => e.ZOrder != int.MaxValue) // filter elements with wrong zOrder
                      .OrderBy(e => e.ZOrder) //order by zOrder to get the last element
                      .LastOrDefault();
            // With no existing elements, numbering starts at 1 for the first pasted item.
            var maxZOrder = 0;
            if (lastElement != null)
            {
                maxZOrder = lastElement.ZOrder;
            }

            // Layers fix
            // This is done to keep the zOrder sequential
            foreach (var contentItem in contentsToPaste.OrderBy(c => this.GetZOrder(c)))
            {
                // Pasted items get consecutive values above the current top, in their own original
                // order; e.g. top at 5 and three items give 6, 7 and 8.
                int zOrder = ++maxZOrder;
                ProjectContentUtilities.SetProperty(contentItem, ElementPropertyNames.ZOrder, zOrder);
            }

            // When pasting elements, when they go to the OnDeserialized method their Z-Order is not what it should be yet
            List<IProjectComponent> components = base.OnPasteItems(contentsToPaste);
            // Each component is cast to IElement, so a pasted component that is not an element
            // throws here.
            ParseAuxInfo(components.Cast<IElement>(), m_additionalOffset);
            // Clearing first leaves only the pasted elements selected.
            UIHelper.Selection.ClearSelection();
            UIHelper.Selection.SelectMultiple(components.OfType<IElement>().ToArray());
            return components;
        }

        #region Layers Helpers
        /// <summary>
        /// Get the z-order property from the content, or 0 when it has none
        /// </summary>
        private int GetZOrder(ProjectContent c)
        {
            // Content without a z-order sorts as 0, so it is pasted below items that have one.
            if (!ProjectContentUtilities.HasProperty(c, ElementPropertyNames.ZOrder))
            {
                return 0;
            }
            var zOrderItem = ProjectContentUtilities.GetProperty<object>(c, ElementPropertyNames.ZOrder);

            return Convert.ToInt32(zOrderItem);
        }
        #endregion
    }
}
