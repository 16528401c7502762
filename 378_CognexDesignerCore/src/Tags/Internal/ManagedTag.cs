/*
 * Holds a tag value in memory for an owner component, with the data type and read-only flag fixed
 * at construction. The base Tag class calls these overrides. SetTagValue stores the value and
 * raises a change only when the tag is writable, while UpdateValue always stores and raises, so
 * the owner can push values into a read-only tag.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Core.Tags.Internal
{
    public class ManagedTag : Tag
    {
        private readonly Type _type;
        private readonly bool _isReadOnly;

        private object _value;

        public ManagedTag(IApplicationComponent owner, Type dataType, bool isReadOnly)
            : base(owner)
        {
            _type      = dataType;
            _isReadOnly = isReadOnly;
        }

        public void UpdateValue(object value)
        {
            _value = value;
            RaiseValueChange(value);
        }

        protected override Type GetDataType()
        {
            return _type;
        }

        protected override bool GetIsConnected()
        {
            return true;
        }

        protected override bool GetIsReadOnly()
        {
            return _isReadOnly;
        }

        protected override object GetTagValue()
        {
            return _value;
        }

        protected override void SetTagValue(object value)
        {
            if (IsReadOnly)
            {
                // Writes to a read-only tag are dropped silently, and no change event is raised.
                return;
            }
            _value = value;
            RaiseValueChange(value);
        }
    }
}
