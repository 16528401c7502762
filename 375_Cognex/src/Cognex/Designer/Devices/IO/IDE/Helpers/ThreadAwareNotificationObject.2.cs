namespace Cognex.Designer.Devices.IO.IDE.Helpers
{
    using System;
    using System.Windows;
    using System.Windows.Threading;

    using Cognex.Designer.Core.ObjectModel;

    /// <summary>
    /// Notification object with default implementation of <see cref="RootingDispatcher"/>
    /// property, which provides dispatcher of the GUI thread for notifying property change.
    /// </summary>
    public abstract class ThreadAwareNotificationObject : NotifyObject
    {
        /// <summary>
        /// Dispatcher for the main application GUI thread.
        /// </summary>
        private Dispatcher rootingDispatcher;

        /// <summary>
        /// Gets dispatcher for the main application GUI thread.
        /// </summary>
        protected Dispatcher RootingDispatcher
        {
            get
            {
                // The dispatcher is looked up once and cached for every later access.
                if (this.rootingDispatcher == null)
                {
                    try
                    {
                        // Throws when there is no current Application, for example when hosted
                        // outside a WPF application.
                        this.rootingDispatcher = Application.Current.Dispatcher;
                    }
                    catch (Exception)
                    {
                        // Falls back to the calling thread's dispatcher, so notifications then go
                        // to whichever thread first read this property.
                        this.rootingDispatcher = Dispatcher.CurrentDispatcher;
                    }
                }

                return this.rootingDispatcher;
            }
        }
    }
}
