/*
 * Base for controllers that receive services through SetServices and can attach to a closable
 * view. When a view is passed, its CloseRequested and Closing events go to virtual handlers that
 * by default accept every close request and do nothing on closing.
 */
using System;

namespace Cognex.InSight.Controls.UI
{
    public abstract class InSightBasedController : Services.IServiceConsumer
    {
        public abstract void SetServices(Services.IServiceProvider serviceProvider);

        protected InSightBasedController(bool SubscribeToStateChange = false, bool CloseOnDisconnect = false, Views.IClosableView CloseableView = null)
        {
            // Asking to close on disconnect without a view throws ArgumentNullException before any
            // event is wired.
            if (CloseOnDisconnect)
            {
                if (CloseableView == null)
                    throw new ArgumentNullException(nameof(CloseableView));
                SubscribeToStateChange = true;
            }

            if (CloseableView != null)
            {
                CloseableView.CloseRequested += CloseRequested;
                CloseableView.Closing += Closing;
            }
        }

        protected virtual CloseRequestResult CloseRequested(RequestCloseReason reason)
        {
            return CloseRequestResult.Accepted;
        }

        protected virtual void Closing(RequestCloseReason reason)
        {

        }
    }
}
