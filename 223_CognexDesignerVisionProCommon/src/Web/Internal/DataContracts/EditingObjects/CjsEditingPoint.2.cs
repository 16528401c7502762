/*
 * Wraps a point shape for editing; its one flag, move, says whether the point may be moved.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    [DataContract(Name = "EditingPoint")]
    public class CjsEditingPoint : CjsEditingShape
    {
        /// <summary>
        /// Null for other shape types.
        /// </summary>
        public CjsPointData Data { get { return Shape as CjsPointData; } }

        [DataMember(Name = "move")]
        public bool Move { get; internal set; }
    }
}
