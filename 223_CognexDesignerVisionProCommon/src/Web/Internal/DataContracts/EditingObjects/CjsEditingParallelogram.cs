using System.Runtime.Serialization;

using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    /// <summary>
    /// Sets the allowed transforms for a <see cref="CogCcsdParallelogramGraphic"/> object.
    /// </summary>
    [DataContract(Name="EditingParallelogram")]
    public class CjsEditingParallelogram : CjsEditingShape
    {
        /// <summary>
        /// All four flags start false, so a parallelogram allows no transform until code in this
        /// assembly enables it.
        /// </summary>
        private bool move;
        private bool resize;
        private bool rotate;
        private bool skew;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsEditingParallelogram"/> class.
        /// </summary>
        public CjsEditingParallelogram()
        {
        }

        /// <summary> 
        /// Gets the shape data object.
        /// </summary>
        public CjsParallelogramData Data
        {
            // Returns null when Shape holds anything other than CjsParallelogramData.
            get { return Shape as CjsParallelogramData; }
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

            // Setters are internal throughout, but the serializer can still assign them when
            // reading data.
            internal set
            {
                move = value;
            }
        }

        /// <summary>
        /// Gets  whether the resize transform is enabled or not.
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
        /// Gets as to whether the skew transform is enabled or not.
        /// </summary>
        [DataMember(Name="skew")]
        public bool Skew
        {
            get
            {
                return skew;
            }

            // Serialized as "skew". Renaming the property is harmless, but changing the member
            // name alters the contract.
            internal set
            {
                skew = value;
            }
        }
    }
}
