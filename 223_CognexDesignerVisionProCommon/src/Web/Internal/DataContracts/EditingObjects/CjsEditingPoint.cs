using System.Runtime.Serialization;

using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    /// <summary>
    /// Sets the allowed transforms for a <see cref="CogCcsdPointGraphic"/> object.
    /// </summary>
    [DataContract(Name="EditingPoint")]
    public class CjsEditingPoint : CjsEditingShape
    {
        /// <summary>
        /// Defaults to false, so the point cannot be moved until enabled within this assembly.
        /// </summary>
        private bool move;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsEditingPoint"/> class.
        /// </summary>
        public CjsEditingPoint()
        {
        }

        /// <summary> 
        /// Gets the shape data object.
        /// </summary>
        public CjsPointData Data
        {
            // Returns null unless Shape is a CjsPointData.
            get { return Shape as CjsPointData; }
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
    }
}
