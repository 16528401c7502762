using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.Utils.Operations
{
    /// <summary>
    /// The one progress manager of the application: it runs the top-level operations, nests the
    /// scopes created while one runs into its current part, and tells its listeners (the IDE's
    /// progress dialog) when an operation starts.
    /// </summary>
    [Export(typeof(IOperationProgressManager))]
    [Export(typeof(IProgressScopeProvider))]
    [Shared]
    public class OperationProgressManager : IOperationProgressManager
    {
        private readonly object sync = new object();

        private readonly List<Operation> operations = new List<Operation>();

        private readonly List<TaskCompletionSource<bool>> waiters = new List<TaskCompletionSource<bool>>();

        public event EventHandler<ITopLevelProgressableOperation> OperationStarted;

        public ITopLevelProgressableOperation ActiveOperation
        {
            get { lock (sync) return operations.LastOrDefault(); }
        }

        public bool HasOperationsPending
        {
            get { lock (sync) return operations.Count > 0; }
        }

        public bool HasNoOperationsPending => !HasOperationsPending;

        public ITopLevelProgressableOperation StartOperation(string title, params StepDescriptor[] steps)
        {
            return Start(title, false, false, steps, KnownTime(steps)).Operation;
        }

        public ITopLevelProgressableOperation StartBlockingOperation(string title, params StepDescriptor[] steps)
        {
            return Start(title, true, false, steps, KnownTime(steps)).Operation;
        }

        public ITopLevelProgressableOperation StartCancellableOperation(string title, params StepDescriptor[] steps)
        {
            return Start(title, false, true, steps, KnownTime(steps)).Operation;
        }

        public IProgressScope CreateScope()
        {
            return CreateScope(null, OperationTime.UNKNOWN);
        }

        public IProgressScope CreateScope(string message, OperationTime time)
        {
            return CreateScope(message, new StepDescriptor[0], time);
        }

        public ISteppedScope CreateScope(string message, params StepDescriptor[] steps)
        {
            return CreateScope(message, steps, KnownTime(steps));
        }

        /// <summary>Steps give a scope a known time; without steps its progress is indeterminate.</summary>
        private static OperationTime KnownTime(StepDescriptor[] steps)
        {
            return steps != null && steps.Length > 0 ? (OperationTime)1 : OperationTime.UNKNOWN;
        }

        public Task WaitForOperationToComplete()
        {
            return WaitForOperationToComplete(Timeout.InfiniteTimeSpan);
        }

        public Task WaitForOperationToComplete(TimeSpan timeout)
        {
            var waiter = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (sync)
            {
                if (operations.Count == 0)
                {
                    return Task.CompletedTask;
                }
                waiters.Add(waiter);
            }
            return timeout == Timeout.InfiniteTimeSpan ? waiter.Task : Task.WhenAny(waiter.Task, Task.Delay(timeout));
        }

        private Scope CreateScope(string message, StepDescriptor[] steps, OperationTime time)
        {
            Operation active;
            lock (sync)
            {
                active = operations.LastOrDefault();
            }
            // With no operation running, the scope is the root of an operation of its own.
            if (active == null)
            {
                return Start(message, false, false, steps, time);
            }
            return active.PushScope(message, steps, time);
        }

        private Scope Start(string title, bool blocking, bool cancellable, StepDescriptor[] steps, OperationTime time)
        {
            var operation = new Operation(this, title, blocking, cancellable);
            var root = new Scope(operation, 0.0, 1.0, steps, time, true);
            operation.Root = root;
            lock (sync)
            {
                operations.Add(operation);
            }
            OperationStarted?.Invoke(this, operation);
            return root;
        }

        private void OnOperationEnded(Operation operation)
        {
            TaskCompletionSource<bool>[] done = null;
            lock (sync)
            {
                operations.Remove(operation);
                if (operations.Count == 0)
                {
                    done = waiters.ToArray();
                    waiters.Clear();
                }
            }
            if (done != null)
            {
                foreach (var waiter in done)
                {
                    waiter.TrySetResult(true);
                }
            }
        }

        /// <summary>A running top-level operation; its root scope holds its steps.</summary>
        private sealed class Operation : ITopLevelProgressableOperation
        {
            private readonly OperationProgressManager manager;

            private readonly CancellationTokenSource cancellation = new CancellationTokenSource();

            private readonly List<Scope> scopes = new List<Scope>();

            private readonly object sync = new object();

            public Operation(OperationProgressManager manager, string title, bool blocking, bool cancellable)
            {
                this.manager = manager;
                Title = title;
                Message = title;
                IsBlocking = blocking;
                IsCancellable = cancellable;
            }

            public event EventHandler ProgressChanged;

            public event EventHandler Completed;

            public Scope Root { get; set; }

            public string Title { get; }

            public string Message { get; private set; }

            public double? Progress { get; private set; }

            public bool IsBlocking { get; }

            public bool IsCancellable { get; }

            public bool IsCompleted { get; private set; }

            public CancellationToken CancellationToken => cancellation.Token;

            public void Cancel()
            {
                if (IsCancellable && !IsCompleted)
                {
                    cancellation.Cancel();
                }
            }

            public void TransitionToStep(StepDescriptor step) => Root.TransitionToStep(step);

            public IDisposable EnterStep(StepDescriptor step)
            {
                Root.TransitionToStep(step);
                return new StepEnd(Root, step);
            }

            public void Report(string message) => Root.Report(message);

            public void Report(string message, ProgressAmount amount) => Root.Report(message, amount);

            public void Report(OperationProgress progress) => Root.Report(progress);

            /// <summary>A scope created while this operation runs takes the current part of the innermost scope.</summary>
            public Scope PushScope(string message, StepDescriptor[] steps, OperationTime time)
            {
                Scope scope;
                lock (sync)
                {
                    Scope parent = scopes.Count > 0 ? scopes[scopes.Count - 1] : Root;
                    scope = new Scope(this, parent.PartStart, parent.PartLength, steps, time, false);
                    scopes.Add(scope);
                }
                if (message != null)
                {
                    Update(message, null);
                }
                return scope;
            }

            public void PopScope(Scope scope)
            {
                lock (sync)
                {
                    scopes.Remove(scope);
                }
            }

            /// <summary>Sets the message (where one is given) and the fraction done (where one is given).</summary>
            public void Update(string message, double? fraction)
            {
                lock (sync)
                {
                    if (IsCompleted)
                    {
                        return;
                    }
                    if (message != null)
                    {
                        Message = message;
                    }
                    if (fraction.HasValue)
                    {
                        Progress = Math.Max(0.0, Math.Min(1.0, fraction.Value));
                    }
                }
                ProgressChanged?.Invoke(this, EventArgs.Empty);
            }

            public void Dispose()
            {
                lock (sync)
                {
                    if (IsCompleted)
                    {
                        return;
                    }
                    Progress = 1.0;
                    IsCompleted = true;
                    scopes.Clear();
                }
                manager.OnOperationEnded(this);
                Completed?.Invoke(this, EventArgs.Empty);
                cancellation.Dispose();
            }
        }

        /// <summary>
        /// A part [Start, Start + Length] of its operation's progress, divided among its steps in
        /// proportion to their times.
        /// </summary>
        private sealed class Scope : ISteppedScope
        {
            private readonly StepDescriptor[] steps;

            private readonly double totalTime;

            private readonly bool ownsOperation;

            private string text;

            private bool disposed;

            public Scope(Operation operation, double start, double length, StepDescriptor[] steps, OperationTime time, bool ownsOperation)
            {
                Operation = operation;
                Start = start;
                Length = length;
                this.steps = steps ?? new StepDescriptor[0];
                totalTime = this.steps.Sum(s => Math.Max(0.0, s.RelativeTime));
                this.ownsOperation = ownsOperation;
                PartStart = start;
                PartLength = length;
                // A scope of known time starts at its beginning; an unknown one leaves the bar as it is.
                if (time != OperationTime.UNKNOWN)
                {
                    operation.Update(null, start);
                }
            }

            public Operation Operation { get; }

            public double Start { get; }

            public double Length { get; }

            /// <summary>The part given to what runs now: the current step, or the whole scope.</summary>
            public double PartStart { get; private set; }

            public double PartLength { get; private set; }

            public string Text
            {
                get { return text; }
                set
                {
                    text = value;
                    Operation.Update(value, null);
                }
            }

            public CancellationToken CancellationToken => Operation.CancellationToken;

            public IProgressReporter NoProgress => new PartReporter(this, 0.0, 0.0, false);

            public IProgressReporter CreateSubScopeFor(int index, int count)
            {
                double part = PartLength / Math.Max(1, count);
                return new PartReporter(this, PartStart + part * index, part, true);
            }

            public void TransitionToStep(StepDescriptor step)
            {
                int index = Array.IndexOf(steps, step);
                if (index < 0)
                {
                    throw new ArgumentException("The step is not one of this scope's steps.", nameof(step));
                }
                // Steps without any time share the scope equally.
                double before = totalTime > 0 ? steps.Take(index).Sum(s => Math.Max(0.0, s.RelativeTime)) / totalTime : (double)index / steps.Length;
                double share = totalTime > 0 ? Math.Max(0.0, step.RelativeTime) / totalTime : 1.0 / steps.Length;
                PartStart = Start + Length * before;
                PartLength = Length * share;
                Operation.Update(step.Name, PartStart);
            }

            /// <summary>Marks the step done: the progress moves to its end.</summary>
            public void EndStep(StepDescriptor step)
            {
                int index = Array.IndexOf(steps, step);
                if (index >= 0)
                {
                    double upTo = totalTime > 0 ? steps.Take(index + 1).Sum(s => Math.Max(0.0, s.RelativeTime)) / totalTime : (double)(index + 1) / steps.Length;
                    Operation.Update(null, Start + Length * upTo);
                }
            }

            public void Report(string message) => Operation.Update(message, null);

            public void Report(string message, ProgressAmount amount) => Operation.Update(message, Start + Length * amount.Fraction);

            public void Report(OperationProgress progress)
            {
                Operation.Update(progress.Message, progress.Amount.HasValue ? Start + Length * progress.Amount.Value.Fraction : (double?)null);
            }

            public void Dispose()
            {
                if (disposed)
                {
                    return;
                }
                disposed = true;
                if (ownsOperation)
                {
                    Operation.Dispose();
                    return;
                }
                Operation.PopScope(this);
                Operation.Update(null, Start + Length);
            }
        }

        /// <summary>Reports into a part of a scope; without progress it passes messages only.</summary>
        private sealed class PartReporter : IProgressReporter
        {
            private readonly Scope scope;

            private readonly double start;

            private readonly double length;

            private readonly bool withProgress;

            public PartReporter(Scope scope, double start, double length, bool withProgress)
            {
                this.scope = scope;
                this.start = start;
                this.length = length;
                this.withProgress = withProgress;
            }

            public void Report(string message) => scope.Operation.Update(message, null);

            public void Report(string message, ProgressAmount amount)
            {
                scope.Operation.Update(message, withProgress ? start + length * amount.Fraction : (double?)null);
            }

            public void Report(OperationProgress progress)
            {
                scope.Operation.Update(progress.Message, withProgress && progress.Amount.HasValue ? start + length * progress.Amount.Value.Fraction : (double?)null);
            }
        }

        /// <summary>Ends an entered step when disposed.</summary>
        private sealed class StepEnd : IDisposable
        {
            private readonly Scope scope;

            private readonly StepDescriptor step;

            public StepEnd(Scope scope, StepDescriptor step)
            {
                this.scope = scope;
                this.step = step;
            }

            public void Dispose() => scope.EndStep(step);
        }
    }
}
