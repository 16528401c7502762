/*
 * Extension methods for web elements. ChangeGuids gives an element and all its nested web
 * components new GUIDs. The z-index methods treat stacking order as the element's position in its
 * parent's child collection. This works only when those children are an ObservableCollection;
 * otherwise reading gives -1 and setting does nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.WebHMI
{
  public static class WebElementExtentions
  {
    public static void ChangeGuids(this WebElement element)
    {
      if (element == null)
        return;
      ((IWebComponent) element).ChangeGuids();
    }

    public static void ChangeGuids(this IWebComponent element)
    {
      element.GUID = Guid.NewGuid().ToString();
      // The body runs at most once: it checks for a container with non-null children, then nulls
      // element1; recursion reaches deeper levels.
      for (IProjectComponentContainer element1 = element as IProjectComponentContainer;
        (element1 != null ? element1.ChildComponents : (IEnumerable<IProjectComponent>) null) != null;
        element1 = (IProjectComponentContainer) null)
      {
        using (IEnumerator<IWebComponent> enumerator = element1.ChildComponents.OfType<IWebComponent>().GetEnumerator())
        {
          while (enumerator.MoveNext())
            enumerator.Current.ChangeGuids();
        }
      }
    }

    public static void SetZIndex(this IWebElement webElement, int zIndex)
    {
      IEnumerable<IProjectComponent> childComponents = (webElement.Handle.Parent.GetComponent() as ProjectComponentContainer)?.ChildComponents;
      ObservableCollection<IProjectComponent> collection = childComponents as ObservableCollection<IProjectComponent>;
      if (collection == null)
        return;
      int index = collection.IndexOf((IProjectComponent) webElement);
      // Clamps to the last index: with 3 children, zIndex 7 becomes 2; a negative zIndex or an
      // empty collection returns.
      int target = Math.Min(zIndex, collection.Count - 1);
      if (target < 0)
        return;
      collection.MoveItem(index, target);
    }

    public static int GetZIndex(this IWebElement webElement)
    {
      IEnumerable<IProjectComponent> childComponents = (webElement.Handle.Parent.GetComponent() as ProjectComponentContainer)?.ChildComponents;
      ObservableCollection<IProjectComponent> collection = childComponents as ObservableCollection<IProjectComponent>;
      return collection != null ? collection.IndexOf((IProjectComponent) webElement) : -1;
    }
  }
}
