using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    /// <summary>
    /// Sets the allowed transforms for a <see cref="CogCcsdFixtureGraphic"/> object.
    /// </summary>
    [DataContract(Name="EditingFixture")]
    public class CjsEditingFixture : CjsEditingShape
    {
        /// <summary>
        /// Both flags default to false, so a fixture cannot be moved or rotated until code in this
        /// assembly enables it.
        /// </summary>
        private bool move;
        private bool rotate;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsEditingFixture"/> class.
        /// </summary>
        public CjsEditingFixture()
        {
        }

        /// <summary> 
        /// Gets the shape data object.
        /// </summary>
        public CjsFixtureData Data
        {
            // Returns null when Shape is not a CjsFixtureData. This is separate from the inherited
            // Fixture property, which is serialized under its own name.
            get { return Shape as CjsFixtureData; }
        }

        /// <summary>
        /// Gets  whether the move transform is enabled or not.
        /// </summary>
        [DataMember(Name="move")]
        public bool Move
        {
            get
            {
                return move;
            }

            // Only this assembly can assign this, but the serializer still fills it on
            // deserialization.
            internal set
            {
                move = value;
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
    }
}
