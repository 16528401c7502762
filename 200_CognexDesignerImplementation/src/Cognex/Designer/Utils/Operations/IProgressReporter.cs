using System;
using System.Threading;

namespace Cognex.Designer.Utils.Operations
{
    /// <summary>Takes the progress of a piece of work: its current message and amount.</summary>
    public interface IProgressReporter
    {
        void Report(string message);

        void Report(string message, ProgressAmount amount);

        void Report(OperationProgress progress);
    }

    /// <summary>
    /// A part of the running operation's progress; disposing it marks its part done (or, for a
    /// scope that started its own operation, ends that operation).
    /// </summary>
    public interface IProgressScope : IProgressReporter, IDisposable
    {
        /// <summary>The message shown for this scope.</summary>
        string Text { get; set; }

        /// <summary>Cancelled when the user cancels the operation this scope belongs to.</summary>
        CancellationToken CancellationToken { get; }

        /// <summary>A reporter that passes messages on but moves no progress.</summary>
        IProgressReporter NoProgress { get; }

        /// <summary>A reporter for the index-th of count equal parts of this scope.</summary>
        IProgressReporter CreateSubScopeFor(int index, int count);
    }

    /// <summary>A scope made of steps that run one after the other.</summary>
    public interface ISteppedScope : IProgressScope
    {
        /// <summary>Starts the given step: the progress moves to its start and its name is shown.</summary>
        void TransitionToStep(StepDescriptor step);
    }

    /// <summary>
    /// Creates progress scopes: inside the running operation a scope takes the part of it that is
    /// current (its current step); with none running, the scope starts an operation of its own.
    /// </summary>
    public interface IProgressScopeProvider
    {
        IProgressScope CreateScope();

        IProgressScope CreateScope(string message, OperationTime time);

        ISteppedScope CreateScope(string message, params StepDescriptor[] steps);
    }
}
