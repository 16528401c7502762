/*
 * Wraps a parallelogram shape for editing with four permission flags (move, resize, rotate and
 * skew), each serialized under a lowercase key.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    [DataContract(Name = "EditingParallelogram")]
    public class CjsEditingParallelogram : CjsEditingShape
    {
        /// <summary>
        /// Not serialized; null when Shape holds another type.
        /// </summary>
        public CjsParallelogramData Data { get { return Shape as CjsParallelogramData; } }

        [DataMember(Name = "move")]
        public bool Move { get; internal set; }

        [DataMember(Name = "resize")]
        public bool Resize { get; internal set; }

        [DataMember(Name = "rotate")]
        public bool Rotate { get; internal set; }

        [DataMember(Name = "skew")]
        public bool Skew { get; internal set; }
    }
}
