/*
 * Fills a service consumer of one to five service types from an IServiceProvider. Each overload
 * retrieves one service per type parameter, in type-parameter order, through Retrieve<T>, then
 * passes them all in a single SetServices call. Because every retrieval finishes before
 * SetServices runs, a retrieval that throws leaves the consumer untouched. A null provider throws
 * ArgumentNullException from the first Retrieve.
 */
using System;

namespace Cognex.InSight.Controls.UI.Services
{
    public static class ServiceConsumerExtensions
    {
        public static void SetServicesFromServiceProvider<T1>(this IServiceConsumer<T1> self, IServiceProvider provider)
            where T1 : IService
        {
            // The type parameters are inferred from the consumer's interface, so calling on a
            // typed consumer names no types.
            var first = provider.Retrieve<T1>();
            self.SetServices(first);
        }

        public static void SetServicesFromServiceProvider<T1, T2>(this IServiceConsumer<T1, T2> self, IServiceProvider provider)
            where T1 : IService
            where T2 : IService
        {
            var first = provider.Retrieve<T1>();
            var second = provider.Retrieve<T2>();
            self.SetServices(first, second);
        }

        public static void SetServicesFromServiceProvider<T1, T2, T3>(this IServiceConsumer<T1, T2, T3> self,
            IServiceProvider provider)
            where T1 : IService
            where T2 : IService
            where T3 : IService
        {
            var first = provider.Retrieve<T1>();
            var second = provider.Retrieve<T2>();
            var third = provider.Retrieve<T3>();
            self.SetServices(first, second, third);
        }

        public static void SetServicesFromServiceProvider<T1, T2, T3, T4>(this IServiceConsumer<T1, T2, T3, T4> self,
            IServiceProvider provider)
            where T1 : IService
            where T2 : IService
            where T3 : IService
            where T4 : IService
        {
            // Argument order follows the type-parameter order, so each consumer slot gets the
            // service of its own type.
            var first = provider.Retrieve<T1>();
            var second = provider.Retrieve<T2>();
            var third = provider.Retrieve<T3>();
            var fourth = provider.Retrieve<T4>();
            self.SetServices(first, second, third, fourth);
        }

        public static void SetServicesFromServiceProvider<T1, T2, T3, T4, T5>(this IServiceConsumer<T1, T2, T3, T4, T5> self,
            IServiceProvider provider)
            where T1 : IService
            where T2 : IService
            where T3 : IService
            where T4 : IService
            where T5 : IService
        {
            var first = provider.Retrieve<T1>();
            var second = provider.Retrieve<T2>();
            var third = provider.Retrieve<T3>();
            var fourth = provider.Retrieve<T4>();
            var fifth = provider.Retrieve<T5>();
            self.SetServices(first, second, third, fourth, fifth);
        }
    }
}
