/*
 * Adds typed service lookups and one-shot change subscriptions to IServiceProvider.
 */
using System;

namespace Cognex.InSight.Controls.UI.Services
{
    public static class ServiceProviderExtensions
    {
        public static bool Has<T>(this IServiceProvider serviceProvider) where T : IService
        {
            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            return serviceProvider.Has(typeof (T));
        }

        public static T Retrieve<T>(this IServiceProvider serviceProvider) where T : IService
        {
            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // The result is cast to T, so an object of another type throws InvalidCastException.
            return (T)serviceProvider.Retrieve(typeof (T));
        }

        public static void SubscribeToServicesChange(this IServiceProvider serviceProvider, Action action)
        {
            // The action ignores sender and arguments and gets the same one-shot behaviour.
            EventHandler<ServicesChangedEventArgs> eventHandler = (o, args) => action();
            SubscribeToServicesChange(serviceProvider, eventHandler);
        }

        public static void SubscribeToServicesChange(this IServiceProvider serviceProvider, EventHandler<ServicesChangedEventArgs> eventHandler)
        {
            EventHandler<ServicesChangedEventArgs> eventHandlerWrapper = null;
            // Assigned after declaration so the lambda can unsubscribe itself; the handler runs
            // first, so one that throws stays subscribed, and otherwise it fires once.
            eventHandlerWrapper = (o, args) =>
            {
                eventHandler(o, args);
                serviceProvider.ServicesChanged -= eventHandlerWrapper;
            };
            serviceProvider.ServicesChanged += eventHandlerWrapper;
        }
    }
}
