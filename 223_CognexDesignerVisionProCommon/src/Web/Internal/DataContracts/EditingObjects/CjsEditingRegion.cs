using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    /// <summary>
    /// Sets the allowed transforms for a <see cref="CogCcsdRegionGraphic"/> object.
    /// </summary>
    [DataContract(Name="EditingRegion")]
    public class CjsEditingRegion : CjsEditingShape
    {
        /// <summary>
        /// All flags start false, so a region allows no bend, move, resize or rotate until enabled.
        /// </summary>
        private bool bend;
        private bool move;
        private bool resize;
        private bool rotate;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsEditingRegion"/> class.
        /// </summary>
        public CjsEditingRegion()
        {
        }

        /// <summary>
        /// Gets whether the bend transform is enabled or not.
        /// </summary>
        [DataMember(Name="bend")]
        public bool Bend
        {
            get
            {
                return bend;
            }

            // Setters are internal, so code outside this assembly can only read these flags.
            internal set
            {
                bend = value;
            }
        }

        /// <summary>
        /// Gets whether the move transform is enabled or not.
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
        /// Gets the shape data object.
        /// </summary>
        public CjsRegionData Data
        {
            // Returns null when Shape holds another type. The payload is sent through the
            // inherited "data" member.
            get { return Shape as CjsRegionData; }
        }

        /// <summary>
        /// Gets whether the resize transform is enabled or not.
        /// </summary>
        [DataMember(Name="resize")]
        public bool Resize
        {
            get
            {
                return resize;
            }

            internal set
            {
                resize = value;
            }
        }

        /// <summary>
        /// Gets as to whether the rotate transform  is enabled or not.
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
    }
}
