/*
 * Holds a device attribute as a fixed attribute type, set once by the subclass constructor, paired
 * with a string value that each subclass supplies. ToString returns that string, and equality and
 * hashing both combine the type with the string.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Schema;

namespace Cognex.InSight.Net.Attributes
{
    [Serializable]
    abstract class SolmetorNetworkDeviceAttribute
    {
        private readonly SolmetorNetworkDeviceAttributeType mBrowseName;

        protected SolmetorNetworkDeviceAttribute(SolmetorNetworkDeviceAttributeType programmaticName)
        {
            mBrowseName = programmaticName;
        }

        public SolmetorNetworkDeviceAttributeType AttributeName
        {
            get
            {
                return mBrowseName;
            }
        }

        public abstract string StringValue { get; }

        public override string ToString()
        {
            return StringValue;
        }

        public override bool Equals(object obj)
        {
            if (obj is SolmetorNetworkDeviceAttribute)
            {
                SolmetorNetworkDeviceAttribute rhs = (SolmetorNetworkDeviceAttribute)obj;
                // Both the type and the value text must match, so instances of different
                // subclasses are equal when these agree.
                return AttributeName == rhs.AttributeName && StringValue.Equals(((SolmetorNetworkDeviceAttribute)obj).StringValue);
            }
            else
            {
                // Any other object falls back to reference equality.
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            return StringValue.GetHashCode() ^ AttributeName.GetHashCode();
        }

    }
}
