// Tag group subscriptions of the web clients (TagSubscriptionService and TagGroupSubscription of part 399 implement
// them; the tag resources call them; no part holds them).
using System;
using System.Collections.Generic;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    internal interface ITagSubscriptionService
    {
        event EventHandler<ITagGroupSubscription> TagGroupRemoved;

        ITagGroupSubscription Create(string[] tagNames);

        ITagGroupSubscription Get(int id);

        void Delete(int id);

        void KeepAlive(int id);
    }

    internal interface ITagGroupSubscription : IDisposable
    {
        /// <summary>Raised with the changed tags' names and web values.</summary>
        event EventHandler<Dictionary<string, object>> Changed;

        int ID { get; }

        DateTime LastKeepAlive { get; set; }

        string[] TagNames { get; }

        void Add(string[] tagNames);

        void Remove(string[] tagNames);

        void Ready();

        void ForceChanged();

        object GetTagValue(string tagName);

        void SetTagValue(string tagName, object value);
    }
}
