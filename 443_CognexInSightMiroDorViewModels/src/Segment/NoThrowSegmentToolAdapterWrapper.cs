/*
 * Wraps an ISegmenterToolAdapter so that its asynchronous calls never fault the caller's task.
 * Each interface method forwards to the wrapped adapter through one of two ExecuteAndCatchAsync
 * helpers, which log any exception and hand back a default value. The two events are passed
 * straight through to the wrapped adapter, and Dispose forwards to it when it is disposable. The
 * constructor needs a non-null adapter, and every instance shares one static logger.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Segmenter.Client.Tool;
using Cognex.Segmenter.Client.Tool.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Cognex.InSight.MiroDor.ViewModels.Segment
{
    /// <summary>
    /// This class acts as a tool adapter proxy. Routines are defined to catch en handle
    /// exceptions internally and respond with graceful default return values and without 
    /// throwing exceptions back to the caller.
    /// </summary>
    public class NoThrowSegmentToolAdapterWrapper : ISegmenterToolAdapter, IDisposable
    {
        /// <summary>
        /// Created once in the static constructor and shared by all instances; both catch helpers
        /// write caught exceptions to it.
        /// </summary>
        private static readonly ILogger logger;
        /// <summary>
        /// Every call, event subscription and disposal is forwarded to this adapter; the
        /// constructor guarantees it is never null.
        /// </summary>
        private readonly ISegmenterToolAdapter wrapped;
        static NoThrowSegmentToolAdapterWrapper()
        {
            logger = LogManager.GetLogger<NoThrowSegmentToolAdapterWrapper>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NoThrowSegmentToolAdapterWrapper(ISegmenterToolAdapter wrapped)
        {
            // This is the only exception the constructor raises; a null adapter would otherwise
            // show up later as swallowed, logged failures.
            this.wrapped = wrapped ?? throw new ArgumentNullException(nameof(wrapped));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<int> AddClass(string toolId, ISegmenterClass segmenterClass)
        {
            // On failure the caller gets 0, the default of int, so a returned 0 may mean a logged
            // failure rather than a real result.
            return await ExecuteAndCatchAsync(() => wrapped.AddClass(toolId, segmenterClass));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ICollection<ISegmenterClass>> GetClasses(string toolId)
        {
            // On failure this yields null rather than an empty collection, so callers must check
            // for null.
            return await ExecuteAndCatchAsync(() => wrapped.GetClasses(toolId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task UpdateClasses(string toolId, ICollection<ISegmenterClass> editedClasses,
            ICollection<int> deletedClassIDs)
        {
            // For calls without a result, a failure is only logged and the returned task still
            // completes normally.
            await ExecuteAndCatchAsync(() => wrapped.UpdateClasses(toolId, editedClasses, deletedClassIDs));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ISegmenterStats> GetStats(string toolId)
        {
            return await ExecuteAndCatchAsync(() => wrapped.GetStats(toolId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ISegmenterSample> GetSample(string toolId, string sampleId)
        {
            return await ExecuteAndCatchAsync(() => wrapped.GetSample(toolId, sampleId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ICollection<ISegmenterSample>> GetSamples(string toolId, int imageSize)
        {
            return await ExecuteAndCatchAsync(() => wrapped.GetSamples(toolId, imageSize));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task DeleteSamples(string toolId, ICollection<string> sampleIds)
        {
            await ExecuteAndCatchAsync(() => wrapped.DeleteSamples(toolId, sampleIds));
        }
    /// <summary>
    /// Handlers are attached to the wrapped adapter itself, so exceptions thrown by handlers are
    /// not caught or logged by this wrapper.
    /// </summary>
    public event EventHandler<NewResultArgs> NewResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { wrapped.NewResult += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { wrapped.NewResult -= value; }
        }
    public event EventHandler<ClassesUpdatedArgs> ClassesUpdated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { wrapped.ClassesUpdated += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { wrapped.ClassesUpdated -= value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Dispose is not routed through the catch helpers, so an exception from the wrapped
            // adapter's Dispose reaches the caller.
            var disposable = wrapped as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task LabelImage(string toolId, string sampleId, IMaskBitmap maskImage)
        {
            await ExecuteAndCatchAsync(() => this.wrapped.LabelImage(toolId, sampleId, maskImage));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ISegmenterResult> GetCurrentResult(string toolId)
        {
            // Only this method replaces a failure result: a thrown exception or a null from the
            // adapter both become a new, empty SegmenterResult instead of null.
            return await ExecuteAndCatchAsync(() => wrapped.GetCurrentResult(toolId)) ?? new SegmenterResult();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task Skip(string toolId)
        {
            await ExecuteAndCatchAsync(() => wrapped.Skip(toolId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static async Task ExecuteAndCatchAsync(Func<Task> func)
        {
            try
            {
                // Calling func inside the try catches both an exception thrown before a task is
                // returned and a faulted task. Catching Exception also swallows cancellations.
                await func();
            }
            catch (Exception ex)
            {
                // Log the exception that was caught, but do not throw back to the caller.
                logger.ErrorException(ex.Message, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static async Task<R> ExecuteAndCatchAsync<R>(Func<Task<R>> func)
        {
            try
            {
                return await func();
            }
            catch (Exception ex)
            {
                // Log the exception that was caught, but do not throw back to the caller.
                logger.ErrorException(ex.Message, ex);
                // For reference types such as ISegmenterStats this is null; for int it is 0.
                return default(R);
            }
        }
    }
}
