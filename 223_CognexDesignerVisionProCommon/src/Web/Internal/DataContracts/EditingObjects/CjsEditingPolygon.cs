using System.Runtime.Serialization;

using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    /// <summary>
    /// Sets the allowed transforms for a <see cref="CogCcsdPolygonGraphic"/> object.
    /// </summary>
    [DataContract(Name="EditingPolygon")]
    public class CjsEditingPolygon : CjsEditingShape
    {
        /// <summary>
        /// All six flags start false. Point edits (add, move, remove) are separate from whole-shape
        /// transforms (move, rotate, scale), so each must be enabled on its own.
        /// </summary>
        private bool addPoints;
        private bool move;
        private bool movePoints;
        private bool removePoints;
        private bool rotate;
        private bool scale;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsEditingPolygon"/> class.
        /// </summary>
        public CjsEditingPolygon()
        {
        }

        /// <summary>
        /// Gets or sets whether points can be added to the polygon.
        /// </summary>
        [DataMember(Name="addPoints")]
        public bool AddPoints
        {
            get
            {
                return addPoints;
            }

            // Only this assembly can enable these flags, but deserialization still populates them.
            internal set
            {
                addPoints = value;
            }
        }

        /// <summary>
        /// Gets whether the and move transform is enabled or not.
        /// </summary>
        [DataMember(Name="move")]
        public bool Move
        {
            get
            {
                return move;
            }

            internal set
            {
                move = value;
            }
        }

        /// <summary>
        /// Gets whether the  movepoints  transform is enabled or not.
        /// </summary>
        [DataMember(Name="movePoints")]
        public bool MovePoints
        {
            get
            {
                return movePoints;
            }

            internal set
            {
                movePoints = value;
            }
        }

        /// <summary> 
        /// Gets the shape data object.
        /// </summary>
        public CjsPolygonData Data
        {
            // Returns null unless Shape is a CjsPolygonData. It sits among the data members but is
            // not serialized itself.
            get { return Shape as CjsPolygonData; }
        }

        /// <summary>
        /// Whether points can be removed from the polygon.
        /// </summary>
        [DataMember(Name="removePoints")]
        public bool RemovePoints
        {
            get
            {
                return removePoints;
            }

            internal set
            {
                removePoints = value;
            }
        }

        /// <summary>
        /// Gets whether the rotate transform is enabled or not.
        /// </summary>
        [DataMember(Name="rotate")]
        public bool Rotate
        {
            get
            {
                return rotate;
            }

            internal set
            {
                rotate = value;
            }
        }

        /// <summary>
        /// Gets whether the  scale  transform is enabled or not.
        /// </summary>
        [DataMember(Name="scale")]
        public bool Scale
        {
            get
            {
                return scale;
            }

            // Polygons expose scale where other shapes expose resize, so the client sees "scale"
            // for this type.
            internal set
            {
                scale = value;
            }
        }
    }
}
