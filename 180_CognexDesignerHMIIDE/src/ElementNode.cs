/*
 * Wraps an HMI element as an explorer tree node whose subject is that element and whose text is a
 * resource string.
 */
using Cognex.Designer.HMI.IDE.Properties;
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
            get { return Resources.Empty; }
        }
    }
}
