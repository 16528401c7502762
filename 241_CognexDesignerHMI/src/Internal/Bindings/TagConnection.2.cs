/*
 * Copies values between two tag proxies, a parent and a child, in whichever direction a change
 * arrives. A value-changed event on one side is written to the other after conversion to the
 * receiving tag's type. Connect events and enabling call UpdateTags, which does a one-off sync
 * whose direction depends on ReverseDirection and on which side is writable. Transfers are skipped
 * while the connection is disabled, while either proxy is missing or disconnected, or when the
 * target is read-only. Read, conversion and write failures are logged as warnings and dropped.
 * Disconnect detaches every handler.
 */
using Cognex.Designer.Core.Tags;
using Cognex.Diagnostics.Logging;
using System;

namespace Cognex.Designer.HMI.Internal.Bindings
{
    internal class TagConnection
    {
        private readonly string m_name;
        private readonly bool m_useHighPriorityUpdate;
        private static readonly ILogger s_logger = LogManager.GetLogger("Cognex.Designer.HMI.Internal.Bindings.TagConnection");
        private static readonly ILogger s_logDebug = LogManager.GetLogger("Cognex.Designer.HMI.Internal.Bindings.TagConnection");
        /// <summary>
        /// Defaults to true through the protected constructor.
        /// </summary>
        private bool m_bEnabled;

        private ITagProxy _parent;
        private ITagProxy _child;
        /// <summary>
        /// Affects only the sync in UpdateTags; event-driven transfers always go from the side that
        /// changed.
        /// </summary>
        private bool m_reverseDirection;

        #region Construction

        /// <summary>
        /// Sets the defaults that the public constructors then overwrite: high priority and
        /// enabled.
        /// </summary>
        protected TagConnection(string name)
        {
            m_useHighPriorityUpdate = true;
            m_bEnabled = true;
            m_name = name;
        }

        public TagConnection(string name, ITagProxy parent, ITagProxy child, bool useHighPriorityUpdate) : this(name)
        {
            // Parent and Child must be non-null, since their value events are subscribed right
            // after; the setters also attach the Connected and Disconnected handlers.
            Parent = parent;
            Child = child;
            m_useHighPriorityUpdate = useHighPriorityUpdate;
            if (m_useHighPriorityUpdate)
            {
                Child.HighPriorityValueChanged += OnChildValueChanged;
                Parent.HighPriorityValueChanged += OnParentValueChanged;
            }
            else
            {
                Child.LowPriorityValueChanged += OnChildValueChanged;
                Parent.LowPriorityValueChanged += OnParentValueChanged;
            }

            if (Connected && this.Enabled)
                UpdateTags(); // Required for any connections that are created before the source tag has been fully initalized (where the event will not fire)
        }

        public TagConnection(string name, ITagProxy parent, ITagProxy child, bool useHighPriorityUpdate, bool enabled) : this(name)
        {
            // The field is set directly rather than through Enabled, so no UpdateTags runs before
            // the proxies are assigned.
            m_bEnabled = enabled;
            Parent = parent;
            Child = child;
            m_useHighPriorityUpdate = useHighPriorityUpdate;
            if (m_useHighPriorityUpdate)
            {
                Child.HighPriorityValueChanged += OnChildValueChanged;
                Parent.HighPriorityValueChanged += OnParentValueChanged;
            }
            else
            {
                Child.LowPriorityValueChanged += OnChildValueChanged;
                Parent.LowPriorityValueChanged += OnParentValueChanged;
            }

            // When enabled is false, no initial sync happens here; it happens later, when Enabled
            // is set true.
            if (Connected && this.Enabled)
                UpdateTags(); // Required for any connections that are created before the source tag has been fully initalized (where the event will not fire)
        }

        #endregion

        #region Public Properties

        public bool Connected
        {
            get
            {
                if (Child == null) // child can't be null, connection didn't complete construction
                    return false;

                if (Parent == null) // parent can't be null, binding was incorrectly created as null
                    return false;

                // underlying proxies have been destroyed, not available to update
                return ((Parent.IsConnected && Child.IsConnected));
            }
        }

        public bool Enabled
        {
            get { return m_bEnabled; }
            set
            {
                // Turning it off only blocks transfers in PassTagValue; the event subscriptions
                // stay in place.
                m_bEnabled = value;

                if (m_bEnabled)
                    UpdateTags(); // We want the proxies updated as soon as we are enabled
            }
        }

        public bool ReverseDirection
        {
            get { return m_reverseDirection; }
            set
            {
                m_reverseDirection = value;
            }
        }

        #endregion

        #region Private Properties

        private ITagProxy Child
        {
            get { return _child; }
            set
            {
                // Assigning the same proxy again is ignored, so its handlers are not subscribed
                // twice.
                if (_child == value)
                    return;

                if (_child != null)
                {
                    _child.Connected -= OnChildConnected;
                    _child.Disconnected -= OnChildDisconnected;
                }

                _child = value;

                if (_child != null)
                {
                    _child.Connected += OnChildConnected;
                    _child.Disconnected += OnChildDisconnected;
                }
            }
        }

        private ITagProxy Parent
        {
            get { return _parent; }
            set
            {
                if (_parent == value)
                    return;

                if (_parent != null)
                {
                    _parent.Connected -= OnParentConnected;
                    _parent.Disconnected -= OnParentDisconnected;
                }

                _parent = value;

                if (_parent != null)
                {
                    _parent.Connected += OnParentConnected;
                    _parent.Disconnected += OnParentDisconnected;
                }
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns the value unchanged when it already fits. For example, an int is returned as is
        /// for an object-typed tag, while an int bound to a double tag goes to
        /// ConvertEx.ChangeType. A null value passes through as null.
        /// </summary>
        public static object ConvertToType(object value, Type destinationType)
        {
            if (value == null)
                return null;

            if (destinationType.IsInstanceOfType(value))
                return value;

            Type type = value.GetType();
            if (destinationType.IsAssignableFrom(type))
                return value;

            return Cognex.Designer.Core.ObjectModel.ConvertEx.ChangeType(value, destinationType, null, false);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Unsubscribes from the same priority events the constructor chose, so Parent and Child
        /// must still be set when this runs.
        /// </summary>
        public void Disconnect()
        {
            if (m_useHighPriorityUpdate)
            {
                Parent.HighPriorityValueChanged -= OnParentValueChanged;
                Child.HighPriorityValueChanged -= OnChildValueChanged;
            }
            else
            {
                Parent.LowPriorityValueChanged -= OnParentValueChanged;
                Child.LowPriorityValueChanged -= OnChildValueChanged;
            }

            // Clearing the proxies through the setters removes the Connected and Disconnected
            // handlers and makes Connected report false.
            Parent = null;
            Child = null;
        }

        #endregion

        #region Update Methods

        /// <summary>
        /// Copies from tag1 (the source) to tag2 (the target).
        /// </summary>
        private void PassTagValue(ITagProxy tag1, ITagProxy tag2)
        {
            if (!Enabled || !Connected || tag2.IsReadOnly)
                return;

            object value = null;
            try
            {
                // If reading the source throws, the exception is logged and the target is left
                // untouched.
                value = tag1.Value;
            }
            catch (Exception exception)
            {
                s_logDebug.WarnException(string.Format("Exception while retrieving tag \"{0}\"", this.m_name), exception);
                return;
            }

            try
            {
                value = ConvertToType(value, tag2.Type);
            }
            catch (Exception exception)
            {
                s_logDebug.WarnException(string.Format("Exception while retrieving tag \"{0}\": Could not convert result to {1}", this.m_name, tag2.Type.FullName), exception);
                return;
            }
            try
            {
                // A failed write is logged only, so the target keeps its previous value.
                tag2.Value = value;
            }
            catch (Exception exception)
            {
                s_logDebug.WarnException(string.Format("Exception while writing tag \"{0}\" of type {1}", this.m_name, tag2.Type.FullName), exception);
            }
        }

        #endregion

        #region Event Handlers

        private void OnChildConnected(object sender, EventArgs e)
        {
            UpdateTags();
        }

        /// <summary>
        /// Nothing is needed here, because every transfer checks Connected, which reads IsConnected
        /// live.
        /// </summary>
        private void OnChildDisconnected(object sender, EventArgs e)
        {
        }

        private void OnChildValueChanged(object sender, ValueChangedEventArgs e)
        {
            // A child change always flows to the parent, whatever ReverseDirection says.
            PassTagValue(Child, Parent);
        }

        private void OnParentConnected(object sender, EventArgs e)
        {
            UpdateTags();
        }

        private void OnParentDisconnected(object sender, EventArgs e)
        {
        }

        private void OnParentValueChanged(object sender, ValueChangedEventArgs e)
        {
            PassTagValue(Parent, Child);
        }

        /// <summary>
        /// Not reversed: a writable child receives the parent value, and otherwise the parent
        /// receives the child value, with nothing copied when both are read-only. Reversed: a
        /// writable parent receives the child value, else a writable child receives the parent
        /// value, else nothing is copied.
        /// </summary>
        private void UpdateTags()
        {
            if (!Connected)
                return;

            if (m_reverseDirection)
            {
                // If we are writable, update the parent with the child
                if (!Parent.IsReadOnly)
                    PassTagValue(Child, Parent);
                // Otherwise, pass the parent value to the child
                else if(!Child.IsReadOnly)
                    PassTagValue(Parent, Child);
            }
            else
            {
                // If the child is writable, pass the parent value to the child
                if (!Child.IsReadOnly)
                    PassTagValue(Parent, Child);
                // Otherwise, update the parent with the child
                else
                    PassTagValue(Child, Parent);
            }
        }

        #endregion
    }
}
