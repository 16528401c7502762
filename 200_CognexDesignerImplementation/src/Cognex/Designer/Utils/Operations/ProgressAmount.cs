using System;

namespace Cognex.Designer.Utils.Operations
{
    /// <summary>
    /// How far a piece of work has come: <see cref="Completed"/> of <see cref="Total"/>, e.g.
    /// new ProgressAmount(3, 12) is a quarter; new ProgressAmount(1) is all of it.
    /// </summary>
    public struct ProgressAmount
    {
        public ProgressAmount(double fraction)
            : this(fraction, 1.0)
        {
        }

        public ProgressAmount(double completed, double total)
        {
            Completed = completed;
            Total = total;
        }

        public double Completed { get; }

        public double Total { get; }

        /// <summary>Completed / Total, kept within 0..1 (0 when there is no total).</summary>
        public double Fraction => Total > 0 ? Math.Max(0.0, Math.Min(1.0, Completed / Total)) : 0.0;
    }

    /// <summary>
    /// A report for an <see cref="IProgressReporter"/>: a message, an amount, or both.
    /// </summary>
    public sealed class OperationProgress
    {
        /// <summary>The work is done: the whole amount, the message left as it stands.</summary>
        public static readonly OperationProgress Completed = new OperationProgress(null, new ProgressAmount(1.0));

        public OperationProgress(string message, ProgressAmount? amount)
        {
            Message = message;
            Amount = amount;
        }

        public string Message { get; }

        public ProgressAmount? Amount { get; }
    }
}
