/*
 * Merges tag changes, function changes, component renames and memory tag modifications into one
 * throttled callback. Each event is mapped to Unit so the four sources can be merged.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Scripting.IDE.Internal
{
    public abstract class ScriptServiceUtilities
    {
        public static IDisposable SubscribeComponentChanges(Cognex.Designer.Core.Internal.IRegister register, IMemoryTagService memoryTags, ITagManager tagManager, IFunctionManager functionManager, Action handler)
        {
            IObservable<Unit> observer1 = Observable.FromEventPattern<Cognex.Designer.Core.Tags.Internal.TagsChangedEventArgs>(h => tagManager.TagsChanged += h, h => tagManager.TagsChanged -= h).Select(ev => Unit.Default);
            IObservable<Unit> observer2 = Observable.FromEventPattern<FunctionDescriptorChangedEventArgs>(h => functionManager.FunctionsChanged += h, h => functionManager.FunctionsChanged -= h).Select(ev => Unit.Default);
            IObservable<Unit> observer = Observable.FromEventPattern<Cognex.Designer.Core.ObjectModel.Internal.ComponentEventArgs>(h => register.ComponentRenamed += h, h => register.ComponentRenamed -= h).Select(ev => Unit.Default);
            IObservable<Unit> observer3 = Observable.FromEventPattern(h => memoryTags.TagsModified += h, h => memoryTags.TagsModified -= h).Select(ev => Unit.Default);

            // Throttle holds each event for two seconds and drops it if another arrives first.
            // Events at 0, 1 and 1.5 seconds therefore call the handler once, at about 3.5
            // seconds, on the Rx default scheduler.
            var observable =
                Observable.Merge(observer1, observer2)
                    .Merge(observer)
                    .Merge(observer3)
                    .Throttle(TimeSpan.FromSeconds(2));

            // Event handlers are attached only at subscription, and disposing the returned object
            // detaches all four.
            return observable.Subscribe(x => handler());
        }
    }
}
