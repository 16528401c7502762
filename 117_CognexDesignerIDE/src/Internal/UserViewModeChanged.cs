/*
 * Event data carrying the view that was active before a view-mode switch and the view that
 * replaced it, both fixed at construction.
 */
namespace Cognex.Designer.IDE.Internal
{
    using System;

    public class UserViewModeChanged : EventArgs
    {
        private readonly IUserView oldView;
        private readonly IUserView newView;

        public UserViewModeChanged(IUserView oldView, IUserView newView)
        {
            this.oldView = oldView;
            this.newView = newView;
        }

        public IUserView OldView => this.oldView;

        public IUserView NewView => this.newView;
    }
}
