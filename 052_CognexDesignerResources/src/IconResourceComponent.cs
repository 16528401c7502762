/*
 * Declares an empty ResourceComponent subclass tagged with the type name IconResource.
 */
using Cognex.Designer.Core;
using System.Resources;

namespace Cognex.Designer.Resources
{
    [TypeName("IconResource")]
    public class IconResourceComponent : ResourceComponent
    {
        public IconResourceComponent()
        {
        }
    }
}
