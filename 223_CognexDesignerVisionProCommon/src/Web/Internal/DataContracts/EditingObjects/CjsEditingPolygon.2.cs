/*
 * Wraps a polygon shape for editing with flags for moving, rotating and scaling it and for adding,
 * moving or removing its points.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    [DataContract(Name = "EditingPolygon")]
    public class CjsEditingPolygon : CjsEditingShape
    {
        [DataMember(Name = "addPoints")]
        public bool AddPoints { get; internal set; }

        [DataMember(Name = "move")]
        public bool Move { get; internal set; }

        [DataMember(Name = "movePoints")]
        public bool MovePoints { get; internal set; }

        /// <summary>
        /// Has no DataMember, so it stays out of serialization; null unless Shape is a
        /// CjsPolygonData.
        /// </summary>
        public CjsPolygonData Data { get { return Shape as CjsPolygonData; } }

        [DataMember(Name = "removePoints")]
        public bool RemovePoints { get; internal set; }

        [DataMember(Name = "rotate")]
        public bool Rotate { get; internal set; }

        [DataMember(Name = "scale")]
        public bool Scale { get; internal set; }
    }
}
