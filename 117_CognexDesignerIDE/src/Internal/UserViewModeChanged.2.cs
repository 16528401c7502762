/*
 * Event data holding the user view before and after a view mode change; both references are set
 * once at construction and exposed read-only.
 */
using System;

namespace Cognex.Designer.IDE.Internal
{
    public class UserViewModeChanged : EventArgs
    {
        private readonly IUserView oldView;
        private readonly IUserView newView;
        public UserViewModeChanged(IUserView oldView, IUserView newView) 
        {
            this.oldView = oldView;
            this.newView = newView;
        }

        public IUserView OldView => oldView;
        public IUserView NewView => newView;
    }
}
