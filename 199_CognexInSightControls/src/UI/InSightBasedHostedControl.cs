/*
 * Hosted control that forwards service injection to a controller object. InitializeControl must
 * first be called with a non-null controller; until then SetServices throws
 * NullReferenceException.
 */
using System;

namespace Cognex.InSight.Controls.UI
{
    public class InSightBasedHostedControl : HostedControl, Services.IServiceConsumer
    {
        private Services.IServiceConsumer mController = null;

        protected void InitializeControl(Services.IServiceConsumer controller)
        {
            if (controller == null)
                throw new ArgumentNullException(nameof(controller));
            mController = controller;
        }

        public void SetServices(Services.IServiceProvider serviceProvider)
        {
            mController.SetServices(serviceProvider);
        }
    }
}
