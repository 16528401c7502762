/*
 * Mirrors a tag's value in an OPC UA variable node. Bind copies the current value, subscribes to
 * low-priority value changes and grants read-write access for writable tags; client writes go
 * through OnValueWrite to the tag. Unbind reverses this and leaves the node read-only.
 * SyncDataType sets the node's data type and decides whether the tag may be exposed.
 */
using System;
using Caching;
using NodeSupport;
using Opc.Ua;
using Opc.Ua.Server;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.OpcUa.Internal;

namespace TagNodes
{
    class TagNodeBinding : NodeBinding<ITag, BaseVariableState>
    {
        public TagNodeBinding(ITag tag, BaseVariableState s, ServerSystemContext context)
            : base(tag, s)
        {
            m_context = context;
        }
        
        internal override void Unbind()
        {
            Source.LowPriorityValueChanged -= OnValueChanged;
            State.AccessLevel = AccessLevels.CurrentRead;
            State.UserAccessLevel = AccessLevels.CurrentRead;
            State.OnSimpleWriteValue = null;
        }
        /// <summary>
        /// Updates the node's data type from the tag and tells whether the tag can be exposed
        /// (its data type is supported and it is not blacklisted).
        /// </summary>
        internal Boolean SyncDataType()
        {
            var known = VariableNodeFactory.TryGetDataTypeId(Source.DataType, out NodeId dataType);
            // The data type is updated before the checks, so it changes even when the method
            // returns false; it is assigned only when it differs.
            if (State.DataType != dataType) State.DataType = dataType;
            var blacklisted = false;
            if (Source is Cognex.Designer.Core.Tags.Internal.IMemoryTag memoryTag)
            {
                var field = memoryTag.GetExtension(OpcUaServerTagExtension.BlacklistTagField);
                // Only a boolean true extension value blacklists the tag; a missing or non-boolean
                // value leaves it exposed.
                if (field is bool && ((bool)field))
                    blacklisted = true;
            }
            if (!known)
            {
                return false;
            }
            return !blacklisted;
        }

        /// <summary>
        /// OPC UA method to be invoked when the variable is updated.
        /// </summary>
        private ServiceResult OnValueWrite(ISystemContext context, NodeState node, ref Object value)
        {
            // The read-only check is repeated here because Bind installs this write handler for
            // every tag, not only for writable ones.
            if (Source.IsReadOnly)
            {
                return StatusCodes.BadNotWritable;
            }
            Source.SetValue(value);
            return ServiceResult.Good;
        }

        internal override void Bind()
        {
            State.Value = Source.GetValue();
            Source.LowPriorityValueChanged += OnValueChanged;
            // Read-only tags keep the access level the node already has.
            if (!Source.IsReadOnly)
            {
                State.AccessLevel = AccessLevels.CurrentReadOrWrite;
                State.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
            }
            State.OnSimpleWriteValue = OnValueWrite;
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            State.Value = e.CurrentValue;
            State.Timestamp = DateTime.Now;
            // Pushes the new value and timestamp to monitored items.
            State.ClearChangeMasks(m_context, false);
        }
        private readonly ServerSystemContext m_context;
    }
}
