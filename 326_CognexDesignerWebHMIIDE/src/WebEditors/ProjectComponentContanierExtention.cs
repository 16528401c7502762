/*
 * Searches a container's component tree depth-first for the WebElement whose GUID equals the given
 * one, descending only through WebElement children, and returns the first match, or null if there
 * is none.
 */
using System.Linq;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    public static class ProjectComponentContanierExtention
    {
        public static ProjectComponentContainer GetWebElementDeepChild(this ProjectComponentContainer container, string guid)
        {
            foreach (var component in (container.ChildComponents).OfType<WebElement>())
            {
                if(component.GUID == guid)
                {
                    return component;
                }
                else
                {
                    // A match nested under an earlier sibling is returned before any later sibling
                    // is checked.
                    var child = GetWebElementDeepChild(component, guid);
                    if (child != null)
                        return child;
                }
            }
            return null;
        }
    }

}
