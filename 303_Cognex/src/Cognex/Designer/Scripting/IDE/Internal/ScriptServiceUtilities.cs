/*
 * Merges four change sources into one throttled stream: tag list changes, function list changes,
 * component renames and memory tag edits. Each event is mapped to Unit, because the handler takes
 * no arguments and only needs to know that something changed.
 */
namespace Cognex.Designer.Scripting.IDE.Internal
{
  using System;
  using System.Reactive;
  using System.Reactive.Linq;

  using Cognex.Designer.Core.Functions.Internal;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Core.Tags.Internal;

  public abstract class ScriptServiceUtilities
  {
    public static IDisposable SubscribeComponentChanges(IRegister register, IMemoryTagService memoryTags, ITagManager tagManager, IFunctionManager functionManager, Action handler)
    {
      // The quiet period that must pass with no further events before the handler runs.
      var interval = TimeSpan.FromSeconds(2);

      // Throttle waits for the interval to pass with no new events, so a burst of changes calls
      // the handler once. For example, three events 0.5 s apart lead to one call about 2 s after
      // the last one. Disposing the returned value removes all four event handlers.
      return Observable.Throttle(
        Observable.Merge(
          Observable.Merge(
            Observable.Merge(
                Observable.FromEventPattern<TagsChangedEventArgs>(
                  h => tagManager.TagsChanged += h,
                  h => tagManager.TagsChanged -= h).Select(obj => Unit.Default),
                Observable.FromEventPattern<FunctionDescriptorChangedEventArgs>(
                  h => functionManager.FunctionsChanged += h,
                  h => functionManager.FunctionsChanged -= h).Select(obj => Unit.Default)),
            Observable.FromEventPattern<ComponentEventArgs>(
              h => register.ComponentRenamed += h,
              h => register.ComponentRenamed -= h).Select(obj => Unit.Default)),
        Observable.FromEventPattern(
          h => memoryTags.TagsModified += h,
          h => memoryTags.TagsModified -= h).Select(obj => Unit.Default)),
      interval).Subscribe(sr => handler());
    }
  }
}
