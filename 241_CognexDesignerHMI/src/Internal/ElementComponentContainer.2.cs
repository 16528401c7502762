/*
 * Keeps the z-order of element children so that new elements stack above the existing ones and
 * clashing values are pushed upward. AddChild assigns or checks a z-order before handing the
 * component to the base helper. The move and set methods change one element's z-order and then
 * clear clashes through a recursive shift. All methods share a counter that tracks the highest
 * z-order in use, and they leave an element at int.MaxValue untouched.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.HMI.Internal
{
    public class ElementComponentContainer : ProjectComponentContainerHelper
    {
        /// <summary>
        /// Highest z-order handed out or seen; it starts at 1000, so the first child added with
        /// z-order 0 gets 1001.
        /// </summary>
        private int m_nextZOrder;

        public ElementComponentContainer(IProjectComponentContainer parent, Action<IProjectComponent> addAction,
            Action<IProjectComponent> removeAction, Action<IProjectComponent> registrationAction, params Type[] supportedChildTypes)
            : base(parent, addAction, removeAction, registrationAction, supportedChildTypes)
        {
            m_nextZOrder = 1000;
        }

        public IEnumerable<IElement> Elements
        {
            get
            {
                return Children.Cast<IElement>();
            }
        }

        public override void AddChild(IProjectComponent component)
        {
            var child = component as IElement;
            if (child == null)
            {
                throw new ArgumentException("Component must be of type IElement.");
            }
            else if (child.ZOrder != 0)
            {
                if (child.ZOrder != int.MaxValue)
                {
                    // check for a duplicate index
                    if (Elements.FirstOrDefault(p => p.ZOrder == child.ZOrder) != null)
                    {
                        // On a clash, the elements already holding this value are bumped up and
                        // the new child keeps its z-order.
                        UpdateZOrder(child);
                    }
                    else
                    {
                        // update the next index
                        m_nextZOrder = m_nextZOrder < child.ZOrder ? child.ZOrder : m_nextZOrder;
                    }
                }

                base.AddChild(component);
            }
            else
            {
                // Zero means the z-order is unassigned; for example, with the counter at 1005 the
                // child gets 1006.
                m_nextZOrder++;
                child.ZOrder = m_nextZOrder;
                base.AddChild(component);
            }
        }

        public void MoveElementToBack(IElement element)
        {
            // do not allow moving an element that is currently modal
            if (element.ZOrder == int.MaxValue)
            {
                return;
            }

            var elements = Elements.Where(p => p.ZOrder <= element.ZOrder && p != element);

            if (elements.FirstOrDefault() != null)
            {
                // Places it just below the lowest element at or under it; for example, a lowest
                // value of 1001 gives 1000.
                var index = elements.Min(p => p.ZOrder) - 1;

                // The value is clamped to 1, so a lowest value of 1 gives 1, and UpdateZOrder then
                // moves that other element to 2.
                element.ZOrder = index < 1 ? 1 : index;

                UpdateZOrder(element);
            }
        }

        public void MoveElementToFront(IElement element)
        {
            if (element.ZOrder == int.MaxValue)
            {
                return;
            }

            // Only moves the element when another non-modal element sits at or above it; otherwise
            // it is already on top.
            if (Elements.FirstOrDefault(p => p.ZOrder >= element.ZOrder && p.ZOrder != int.MaxValue && p != element) != null)
            {
                m_nextZOrder++;
            }
            else
            {
                return;
            }

            element.ZOrder = m_nextZOrder;
        }

        public void SetZIndex(IElement element, int zIndex)
        {
            element.ZOrder = zIndex;

            UpdateZOrder(element);
        }

        private void UpdateZOrder(IElement e)
        {
            var offset = 1;
            // Each element sharing e's value moves up by a growing offset (+1, then +2), and each
            // moved element recursively pushes on whatever it now collides with.
            var children = Elements.Where(p => p.ZOrder != int.MaxValue && p.ZOrder == e.ZOrder && p != e);
            foreach (var child in children)
            {
                child.ZOrder = child.ZOrder + offset;
                UpdateZOrder(child);
                offset++;

                // Raising the counter here makes later front moves land above the shifted
                // elements.
                m_nextZOrder = m_nextZOrder < child.ZOrder ? child.ZOrder : m_nextZOrder;
            }
        }
    }
}
