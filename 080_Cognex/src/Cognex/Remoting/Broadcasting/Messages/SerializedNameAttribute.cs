namespace Cognex.Remoting.Broadcasting.Messages
{
    using System;

    /// <summary>The name a recorded message's property is written under when the record is serialized.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class SerializedNameAttribute : Attribute
    {
        public SerializedNameAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
    }
}
