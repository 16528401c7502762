/*
 * Wraps an element as an explorer tree node whose label is a fixed resource string rather than
 * anything read from the element.
 */
using System.Windows;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Explorer;

namespace Cognex.Designer.HMI.IDE
{
    public class ElementNode : BaseNode
    {
        public ElementNode(IElement element)
        {
            Subject = element;
        }

        public override string Text
        {
            get { return IDE.Properties.Resources.Empty; }
        }
    }
}
