/*
 * Supplies the default user view, whose layout ID is the DefaultUserInterfaceLayout string from
 * the IDE resources.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Properties;
using System;

namespace Cognex.Designer.IDE.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    public sealed class DefaultUserView : DefaultUserViewBase
    {
        public override String LayoutID
        {
            get { return Resources.DefaultUserInterfaceLayout; }
        }
    }
}
