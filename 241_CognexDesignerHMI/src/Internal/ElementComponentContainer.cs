/*
 * Assigns z-order values to a container's elements from a counter starting at 1000. Bringing an
 * element to front gives it the next counter value, while setting an index pushes elements sharing
 * it upward, recursively. Elements at int.MaxValue are skipped by both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.HMI.Internal {

	public class ElementComponentContainer : Core.ObjectModel.Internal.ProjectComponentContainerHelper {

		private int _ZOrder;

		public ElementComponentContainer(Core.IProjectComponentContainer parent, Action<Core.IProjectComponent> addAction, Action<Core.IProjectComponent> removeAction, Action<Core.IProjectComponent> registrationAction, params Type[] supportedChildTypes) : base(parent, addAction, removeAction, registrationAction, supportedChildTypes) { 
			_ZOrder = 1000;
		} 

		public IEnumerable<IElement> Elements { get { return Children.Cast<IElement>(); } }

		public void MoveElementToFront(IElement element) {
			// Does nothing when the element is at int.MaxValue or already strictly above every
			// other element.
			if (element.ZOrder == int.MaxValue || Elements.FirstOrDefault(p => p.ZOrder != int.MaxValue && p.ZOrder >= element.ZOrder && !ReferenceEquals(p, element)) == null) {
				return;
			}
			_ZOrder++;
			element.ZOrder = _ZOrder;
		}

		public void SetZIndex(IElement element, int zIndex) {
			element.ZOrder = zIndex;
			Reset(element);
		}

		void Reset(IElement c) {
				var children = Elements.Where(p => p.ZOrder != int.MaxValue && p.ZOrder == c.ZOrder && !ReferenceEquals(p, c));
				uint i = 1;
			foreach (var child in children) {
				// Two others sharing c's value 5 become 6 and 7, each displacing its own
				// duplicates.
				child.ZOrder = c.ZOrder + (int)i;
				Reset(child);
				++i;
				if (_ZOrder < child.ZOrder) { _ZOrder = child.ZOrder; }
			}
		}
	}
}
