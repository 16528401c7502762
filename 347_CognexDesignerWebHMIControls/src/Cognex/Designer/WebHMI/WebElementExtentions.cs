/*
 * Extension helpers for web components: one assigns new GUIDs to a component and to its nested web
 * children, and another moves an element to a requested index in its parent container's child
 * list.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.WebHMI
{
	public static class WebElementExtentions
	{
		public static void ChangeGuids(this IWebComponent element)
		{
			element.GUID = Guid.NewGuid().ToString();

			var container = element as IProjectComponentContainer;
			// Recursion goes only through web children of containers. A child that isn't an
			// IWebComponent is skipped, along with everything beneath it.
			if (container?.ChildComponents != null)
			{
				foreach (var child in container.ChildComponents.OfType<IWebComponent>())
					child.ChangeGuids();
			}
		}

		/// <summary>
		/// Changes the GUID, for anything inheriting from this
		/// </summary>
		/// <param name="element"></param>
		public static void ChangeGuids(this WebElement element)
		{
			(element as IWebComponent)?.ChangeGuids();
		}

		public static void SetZIndex(this IWebElement webElement, int zIndex)
		{
			if (!(webElement.Handle.Parent.GetComponent() is ProjectComponentContainer container))
				return;

			var collection = container.ChildComponents as ObservableCollection<IProjectComponent>;
			if (collection == null)
				return;

			var oldIndex = collection.IndexOf((IProjectComponent)webElement);
			// A requested index past the end is clamped to the last position. For an empty list,
			// Count - 1 is -1, so the method returns early.
			var newIndex = Math.Min(zIndex, collection.Count - 1);
			if (newIndex < 0)
				return;

			collection.MoveItem(oldIndex, newIndex);
		}
	}
}
