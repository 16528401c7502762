/*
 * Wraps a circle shape for editing, adding flags that say whether it may be moved or resized.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    [DataContract(Name = "EditingCircle")]
    public class CjsEditingCircle : CjsEditingShape
    {
        /// <summary>
        /// Not serialized; null when Shape holds another type.
        /// </summary>
        public CjsCircleData Data { get { return Shape as CjsCircleData; } }

        [DataMember(Name = "move")]
        public bool Move { get; set; }

        [DataMember(Name = "resize")]
        public bool Resize { get; set; }
    }
}
