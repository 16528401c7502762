using System;

namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// Marks a class that travels over the sensor's web socket and gives the name ("$type") under
    /// which its JSON is sent and recognised.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public sealed class SolmetorSerializableAttribute : Attribute
    {
        public string JsonName { get; set; }
    }
}
