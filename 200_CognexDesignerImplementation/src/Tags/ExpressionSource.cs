/*
 * Exposes an Expression built from a text string as a memory tag source. Reads and writes of the
 * tag value go through that expression, and its change events are re-raised to the tag's
 * listeners. The constructor assigns through the Expression property setter so that event wiring
 * happens in one place. It then validates only when the expression reports a connection.
 */
namespace Cognex.Designer.Implementation.Tags
{
	using Cognex.Designer.Core.Expressions;
	using Cognex.Designer.Core.Tags;
	using Cognex.Designer.Core.Tags.Internal;

	/// <summary>
	/// Memory tag source backed by an expression.
	/// </summary>
	internal class ExpressionSource : IMemoryTagSource
	{
        /// <summary>
        /// Backing field for the Expression property; Dispose works on it directly.
        /// </summary>
        private Expression expression;

        /// <summary>
        /// Creates a new ExpressionSource instance.
        /// </summary>
        public ExpressionSource(string expression)
        {
            Expression = new Expression(expression);

            // An unconnected expression skips validation and still keeps its handlers attached.
            if (Expression.IsConnected)
            {
                Expression.Validate();
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            expression.Dispose();
        }

        /// <inheritdoc/>
        public event System.EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        /// <inheritdoc/>
        public event System.EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        /// <inheritdoc/>
        public bool IsConnected => Expression != null && Expression.IsConnected;

        /// <inheritdoc/>
        public IMemoryTag Owner { get; set; }

        /// <summary>
        /// Gets expression object.
        /// </summary>
        public Expression Expression {
            get => expression;
            private set
            {
                // Assigning the same instance returns early, so handlers are never subscribed
                // twice to one expression.
                if (expression == value)
                {
                    return;
                }

                // The previous expression is unhooked first, so only the current expression
                // forwards changes.
                if (expression != null)
                {
                    expression.HighPriorityValueChanged -= Expression_HighPriorityValueChanged;
                    expression.LowPriorityValueChanged -= Expression_LowPriorityValueChanged;
                }

                expression = value;

                if (expression != null)
                {
                    expression.HighPriorityValueChanged += Expression_HighPriorityValueChanged;
                    expression.LowPriorityValueChanged += Expression_LowPriorityValueChanged;
                }
            }
        }

        /// <summary>
        /// Gets the value of the expression.
        /// </summary>
        /// <returns>Returns the expression value.</returns>
        public virtual object GetValue()
        {
            // When disconnected, or when no expression is set, the value reads as null.
            return IsConnected ? Expression.Value : null;
        }

        /// <summary>
        /// Sets the expressions value.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void SetValue(object value)
        {
            // object.Equals also handles null values, so writing the current value does nothing.
            // For example, if Value is 5, SetValue(5) writes nothing and raises no events.
            if (IsConnected && !object.Equals(Expression.Value, value))
            {
                Expression.Value = value;
                // This source is the sender here, unlike forwarded events.
                HighPriorityValueChanged?.Invoke(this, new ValueChangedEventArgs(value));
                LowPriorityValueChanged?.Invoke(this, new ValueChangedEventArgs(value));
            }
        }

        /// <summary>
        /// Gets the path to the expression.
        /// </summary>
        protected string Path => Expression.Text;

        /// <summary>
        /// The expression's sender and arguments pass through unchanged.
        /// </summary>
        private void Expression_HighPriorityValueChanged(object sender, ValueChangedEventArgs e) => HighPriorityValueChanged?.Invoke(sender, e);

        private void Expression_LowPriorityValueChanged(object sender, ValueChangedEventArgs e) => LowPriorityValueChanged?.Invoke(sender, e);
    }
}
