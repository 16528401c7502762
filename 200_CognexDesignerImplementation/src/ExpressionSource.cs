namespace Cognex.Designer.Implementation
{
    using System;

    using Designer.Core.Expressions;
    using Designer.Core.Tags;
    using Designer.Core.Tags.Internal;

    /// <summary>
    /// Expression source.
    /// </summary>
    internal class ExpressionSource : IMemoryTagSource
    {
        private Expression expression;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressionSource"/> class. 
        /// </summary>
        /// <param name="expression">The expression.</param>
        public ExpressionSource(string expression)
        {
            this.Expression = new Expression(expression);

            // Validation runs only for a connected expression. An unconnected one is still kept,
            // and reads on it return null.
            if (this.Expression.IsConnected)
            {
                this.Expression.Validate();
            }
        }

        /// <summary>
        /// Occurs when high priority value is changed.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        /// <summary>
        /// Occurs when low priority value is changed.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        public bool IsConnected => this.Expression != null && this.Expression.IsConnected;

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        public IMemoryTag Owner { get; set; }

        /// <summary>
        /// Gets or sets the expression.
        /// </summary>
        public Expression Expression
        {
            get
            {
                return this.expression;
            }

            private set
            {
                // Assigning the same instance again is skipped, so handlers are never attached
                // twice.
                if (this.expression != value)
                {
                    // The old expression is detached before the swap, so it no longer raises this
                    // source's events.
                    if (this.expression != null)
                    {
                        this.expression.HighPriorityValueChanged -= this.OnHighPriorityValueChanged;
                        this.expression.LowPriorityValueChanged -= this.OnLowPriorityValueChanged;
                    }

                    this.expression = value;

                    // A null expression leaves nothing subscribed, and IsConnected then reports
                    // false.
                    if (this.expression != null)
                    {
                        this.expression.HighPriorityValueChanged += this.OnHighPriorityValueChanged;
                        this.expression.LowPriorityValueChanged += this.OnLowPriorityValueChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Computes the value of the expression.
        /// </summary>
        /// <returns>
        /// An object representing the value of the tag.
        /// </returns>
        public virtual object GetValue()
        {
            if (this.IsConnected)
            {
                // Reads return null whenever the expression is missing or disconnected, so null
                // does not mean the expression's value is null.
                return this.Expression.Value;
            }

            return null;
        }

        /// <summary>
        /// Sets the value of the backing tag. Does nothing if the tag is not connected.
        /// </summary>
        /// <param name="value">The value of the tag</param>
        public virtual void SetValue(object value)
        {
            // Writing a value equal to the current one (by object.Equals, so null equals null)
            // raises no events. Writes are ignored while disconnected.
            if (this.IsConnected && !object.Equals(this.Expression.Value, value))
            {
                this.Expression.Value = value;

                // Both events are raised here with this source as sender. Whatever the expression
                // itself raises on assignment is also forwarded through the handlers below.
                if (this.HighPriorityValueChanged != null)
                {
                    this.HighPriorityValueChanged.Invoke(this, new ValueChangedEventArgs(value));
                }

                if (this.LowPriorityValueChanged != null)
                {
                    this.LowPriorityValueChanged.Invoke(this, new ValueChangedEventArgs(value));
                }
            }
        }

        /// <summary>
        /// Gets the path.
        /// </summary>
        protected string Path => this.Expression.Text;

        /// <summary>
        /// Called when high priority value changed.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="args">The event args.</param>
        private void OnHighPriorityValueChanged(object source, ValueChangedEventArgs args)
        {
            if (this.HighPriorityValueChanged != null)
            {
                // The sender passed on is the expression's original sender, not this source.
                this.HighPriorityValueChanged.Invoke(source, args);
            }
        }

        /// <summary>
        /// Called when low priority value changed.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="args">The event args.</param>
        private void OnLowPriorityValueChanged(object source, ValueChangedEventArgs args)
        {
            if (this.LowPriorityValueChanged != null)
            {
                // The low-priority event is forwarded the same way, keeping the original sender.
                this.LowPriorityValueChanged.Invoke(source, args);
            }
        }
    }
}
