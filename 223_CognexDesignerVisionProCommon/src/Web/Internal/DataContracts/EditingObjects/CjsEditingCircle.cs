using System.Runtime.Serialization;

using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    /// <summary>
    /// Sets the allowed transforms for a <see cref="CogCcsdCircleGraphic"/> object.
    /// </summary>
    [DataContract(Name="EditingCircle")]
    public class CjsEditingCircle : CjsEditingShape
    {
        /// <summary>
        /// Both flags start false, so neither transform is allowed until set.
        /// </summary>
        private bool move;
        private bool resize;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsEditingCircle"/> class.
        /// </summary>
        public CjsEditingCircle()
        {
        }

        /// <summary> 
        /// Gets the shape data object.
        /// </summary>
        public CjsCircleData Data
        {
            // Returns null when Shape is unset or holds another shape type. This property is not a
            // data member; Shape carries the payload.
            get { return Shape as CjsCircleData; }
        }

        /// <summary>
        /// Gets or sets whether the move transform is enabled or not.
        /// </summary>
        [DataMember(Name="move")]
        public bool Move
        {
            get
            {
                return move;
            }

            // The setter is public, unlike most editing types, so code outside this assembly can
            // change it.
            set
            {
                move = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the  resize  transform is enabled or not.
        /// </summary>
        [DataMember(Name="resize")]
        public bool Resize
        {
            get
            {
                return resize;
            }

            set
            {
                resize = value;
            }
        }
    }
}
