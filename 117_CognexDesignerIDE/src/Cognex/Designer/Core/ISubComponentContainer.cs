using System;
using System.Collections.Generic;

namespace Cognex.Designer.Core
{
    /// <summary>
    /// A component whose sub components (such as a web element's script points) are listed in the
    /// register browser below it; SubComponentsModified tells the browser to reload them.
    /// </summary>
    public interface ISubComponentContainer
    {
        IEnumerable<object> SubComponents { get; }

        event EventHandler<EventArgs> SubComponentsModified;
    }
}
