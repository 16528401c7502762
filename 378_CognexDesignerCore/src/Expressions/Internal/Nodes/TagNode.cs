using System;
using System.Collections.Generic;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
    /// <summary>
    /// Represents a node of an expression tree that is a reference to a
    /// designer system tag.
    /// </summary>
    [ExpressionNode("TagReference")]
    internal class TagNode : ExpressionNode, IDisposable
    {
        /// <summary>
        /// Lock guarding changes to the tag proxy.
        /// </summary>
        private readonly object _valuesLock = new object();

        /// <summary>
        /// The proxy for the tag.
        /// </summary>
        private ITagProxy _proxy;

        /// <summary>
        /// The last known value of the tag.
        /// </summary>
        private object _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="TagNode"/> class.
        /// </summary>
        /// <param name="source">The token that declares this expression node.</param>
        /// <param name="semantic">The name of the expression node, descriptive of the token it is based on.</param>
        /// <param name="childNodes">Expression nodes used as arguments to this node.</param>
        public TagNode(Token source, string semantic, IEnumerable<ExpressionNode> childNodes)
            : base(source, semantic, childNodes)
        {
            // Strips every leading '$' from the token text, so "$Speed" becomes the path "Speed".
            // Assigning the path subscribes to the tag through the TagPath setter.
            this.TagPath = this.InputTkn.Text.TrimStart(new char[] { '$' });
        }

        /// <summary>
        /// Disposes of the tag node.
        /// </summary>
        public void Dispose()
        {
            lock (this._valuesLock)
            {
                if (this._proxy != null)
                {
                    this._proxy.Connected -= this.OnTagConnected;
                    this._proxy.HighPriorityValueChanged -= this.HighPriorityValueChanged;
                    this._proxy.LowPriorityValueChanged -= this.LowPriorityValueChangedInternal;
                    this._proxy.SourceHandle.NameChanged -= this.OnSourceHandleNameChanged;
                }
            }

            (this.TagProxy as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Occurs when the <see cref="TagPath"/> property changes.
        /// </summary>
        public event EventHandler<NameChangedEventArgs> TagPathChanged;

        /// <summary>
        /// Gets or sets the value this node represents.
        /// </summary>
        public override object Value
        {
            get
            {
                if (!this.IsConnected)
                {
                    throw new ExpressionEvaluatorException(this);
                }

                return this._value;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    throw new InvalidOperationException(Cognex.Designer.Core.Properties.Resources.InvalidOperationExceptionDataTagIsReadOnlyCannotSetIt);
                }

                // Writes go through the proxy only. _value changes only when the proxy raises a
                // value or connect event.
                this.TagProxy.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the path to the designer system tag.
        /// </summary>
        public string TagPath
        {
            get
            {
                // Read from the source handle, so the path follows renames. Null while there is no
                // proxy.
                return this.TagProxy?.SourceHandle.Name;
            }

            set
            {
                // Case-insensitive, so a change of case alone keeps the current subscription.
                if (string.Equals(this.TagPath, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                this.TagProxy = Host.Tags.SubscribeToTag(value);
            }
        }

        /// <summary>
        /// Gets or sets the proxy for the tag, which provides access and
        /// notification.
        /// </summary>
        public ITagProxy TagProxy
        {
            get
            {
                return this._proxy;
            }

            private set
            {
                lock (this._valuesLock)
                {
                    // Reference comparison. Re-assigning the same proxy raises no events.
                    if (value == this._proxy)
                    {
                        return;
                    }

                    // Captured before the swap, because TagPath reads from _proxy.
                    var oldPath = this.TagPath;
                    // Unhooks all four handlers so the old proxy can no longer update this node.
                    if (this._proxy != null)
                    {
                        this._proxy.Connected -= this.OnTagConnected;
                        this._proxy.HighPriorityValueChanged -= this.HighPriorityValueChanged;
                        this._proxy.LowPriorityValueChanged -= this.LowPriorityValueChangedInternal;
                        this._proxy.SourceHandle.NameChanged -= this.OnSourceHandleNameChanged;
                    }

                    this._proxy = value;

                    // Raised after the swap, so listeners reading TagPath see the new path. At
                    // this point _value still holds the old proxy's value.
                    this.OnTagPathChanged(new NameChangedEventArgs(oldPath, this.TagPath));

                    if (this._proxy != null)
                    {
                        // Seeded after subscribing, so no change between the read and the
                        // subscriptions goes unseen.
                        this._proxy.SourceHandle.NameChanged += this.OnSourceHandleNameChanged;
                        this._proxy.HighPriorityValueChanged += new EventHandler<ValueChangedEventArgs>(this.HighPriorityValueChanged);
                        this._proxy.LowPriorityValueChanged += this.LowPriorityValueChangedInternal;
                        this._proxy.Connected += this.OnTagConnected;
                        this._value = this._proxy.Value;
                    }
                    else
                    {
                        this._value = null;
                    }

                    // Raised whether or not a proxy was assigned.
                    this.OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the type of the value contained in the node.
        /// </summary>
        public override Type DataType
        {
            get
            {
                return this._proxy.Type;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this node can change the value it represents.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                // Read-only unless a connected proxy exists; only then does the proxy decide.
                return this._proxy != null && this._proxy.IsConnected ? this._proxy.IsReadOnly : true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this node has a current value.
        /// </summary>
        public override bool IsConnected
        {
            get
            {
                return this._proxy.IsConnected;
            }
        }

        /// <summary>
        /// Validates the tag node.
        /// </summary>
        /// <param name="zone">Data tag zone or access control zone to validate against.</param>
        public override void Validate(string zone = null)
        {
            // A missing tag and a tag outside the given zone give the same message, so an
            // inaccessible tag reads as not found. A null zone skips the access check.
            if (!this.IsConnected)
            {
                throw new ExpressionValidationException("Data tag not found: " + this.TagPath, this);
            }

            if (zone != null && !this.TagProxy.Source.IsAccessible(zone))
            {
                throw new ExpressionValidationException("Data tag not found: " + this.TagPath, this);
            }
        }

        /// <summary>
        /// Informs any listeners that the path of the tag has changed.
        /// </summary>
        /// <param name="e">A <see cref="NameChangedEventArgs"/>describing the
        /// old and new path.</param>
        protected virtual void OnTagPathChanged(NameChangedEventArgs e)
        {
            this.TagPathChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Handles a low priority change to the value reported by the
        /// tag proxy.
        /// </summary>
        /// <param name="sender">The sender of the value change event.</param>
        /// <param name="e">The details about the value change event.</param>
        private void LowPriorityValueChangedInternal(object sender, ValueChangedEventArgs e)
        {
            // Both priorities update the cached value the same way and pass the proxy's arguments
            // on.
            this._value = e.CurrentValue;
            this.OnValueChanged(e);
        }

        /// <summary>
        /// Handles a high priority change to the value reported by the
        /// tag proxy.
        /// </summary>
        /// <param name="sender">The sender of the value change event.</param>
        /// <param name="e">The details about the value change event.</param>
        private void HighPriorityValueChanged(object sender, ValueChangedEventArgs e)
        {
            this._value = e.CurrentValue;
            this.OnValueChanged(e);
        }

        /// <summary>
        /// Handles the event when the tag proxy is connected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void OnTagConnected(object sender, EventArgs e)
        {
            // Re-reads the value on connect, since no value was available before.
            this._value = this.TagProxy.Value;
            this.OnValueChanged(e);
        }

        /// <summary>
        /// Handles NameChanged events from the source handle.
        /// </summary>
        /// <param name="sender">The sender of the NameChanged event.</param>
        /// <param name="e">The details about the event.</param>
        private void OnSourceHandleNameChanged(object sender, NameChangedEventArgs e)
        {
            // The source's arguments are forwarded; TagPath already reports the new name.
            this.OnTagPathChanged(e);
        }
    }
}
