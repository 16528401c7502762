using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.Utils.Operations
{
    /// <summary>
    /// An operation the user sees the progress of (the IDE shows it in a progress dialog);
    /// disposing it ends it.
    /// </summary>
    public interface ITopLevelProgressableOperation : IProgressReporter, IDisposable
    {
        event EventHandler ProgressChanged;

        /// <summary>Raised once, when the operation ends.</summary>
        event EventHandler Completed;

        string Title { get; }

        /// <summary>The message last reported.</summary>
        string Message { get; }

        /// <summary>The fraction done (0..1); null while it is indeterminate.</summary>
        double? Progress { get; }

        /// <summary>The user must wait for it: its dialog is modal.</summary>
        bool IsBlocking { get; }

        bool IsCancellable { get; }

        bool IsCompleted { get; }

        CancellationToken CancellationToken { get; }

        /// <summary>Asks the work to stop (only a cancellable operation can be cancelled).</summary>
        void Cancel();

        void TransitionToStep(StepDescriptor step);

        /// <summary>Starts the step; disposing the result marks the step done.</summary>
        IDisposable EnterStep(StepDescriptor step);
    }

    /// <summary>Starts the operations whose progress the user sees, and tells who shows them.</summary>
    public interface IOperationProgressManager : IProgressScopeProvider
    {
        event EventHandler<ITopLevelProgressableOperation> OperationStarted;

        /// <summary>The operation started last of those still running, or null.</summary>
        ITopLevelProgressableOperation ActiveOperation { get; }

        bool HasOperationsPending { get; }

        bool HasNoOperationsPending { get; }

        ITopLevelProgressableOperation StartOperation(string title, params StepDescriptor[] steps);

        ITopLevelProgressableOperation StartBlockingOperation(string title, params StepDescriptor[] steps);

        ITopLevelProgressableOperation StartCancellableOperation(string title, params StepDescriptor[] steps);

        /// <summary>Completes when no operation is running any more.</summary>
        Task WaitForOperationToComplete();

        /// <summary>Completes when no operation is running any more, or when the timeout has passed.</summary>
        Task WaitForOperationToComplete(TimeSpan timeout);
    }
}
