/*
 * Adds path subscriptions to IAddressableObject: Subscribe takes a path and an int update rate,
 * Unsubscribe takes only the path, and value changes are reported through ValueChanged.
 */
using Cognex.Designer.Core;
using System;
namespace Cognex.Designer.Devices
{
    public interface ISubscribableObject : IApplicationComponent, IAddressableObject
    {
        event EventHandler<SubscriptionValueChangeEventArgs> ValueChanged;
        void Subscribe(string path, int updateRate);
        void Unsubscribe(string path);
        void Start();
        void Stop();
    }
}
