/*
 * Holds a window's position, size and full-screen flag as a data contract. The Order values put X,
 * Y, Width, Height and then IsFullScreen in serialized order, which differs from the order they
 * are declared in.
 */
using System.Runtime.Serialization;
namespace Cognex.Designer.ProjectConverter.DataContracts.IDE.Internal
{
    [DataContract]
    public class DevEnvWindowState
    {
        [DataMember(Order = 4)]
        public double Height { get; set; }

        [DataMember(Order = 3)]
        public double Width { get; set; }

        [DataMember(Order = 1)]
        public double X { get; set; }

        [DataMember(Order = 2)]
        public double Y { get; set; }

        [DataMember(Order = 5)]
        public bool IsFullScreen { get; set; }
    }
}
