using System.Runtime.Serialization;

using Cognex.Designer.Remote.View;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    /// <summary>
    /// Editing shape based class.
    /// </summary>
    [DataContract]
    public abstract class CjsEditingShape : CjsEditingObject
    {
        /// <summary>
        /// All members start null, and nothing here checks that Bounds, Fixture and Shape agree
        /// with each other.
        /// </summary>
        private CjsRectangleData bounds;
        private CjsFixtureData fixture;
        private string imagePath;
        private object shape;
        private Cognex.Designer.Remote.View.View view;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsEditingShape"/> class.
        /// </summary>
        protected CjsEditingShape()
        {
        }

        /// <summary>
        /// Gets or sets the shape boundaries value.
        /// </summary>
        [DataMember(Name = "bounds")]
        public CjsRectangleData Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        /// <summary>
        ///  Gets or sets the value of fixture.
        /// </summary>
        [DataMember(Name="fixture")]
        public CjsFixtureData Fixture
        {
            get { return fixture; }
            set { fixture = value; }
        }

        /// <summary>
        /// Gets the value image path. 
        /// </summary>
        [DataMember(Name="image")]
        public string ImagePath
        {
            get
            {
                return imagePath;
            }

            // Only this assembly sets the path. It is serialized as "image", not "imagePath".
            internal set
            {
                imagePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the Shape data value.
        /// </summary>
        [DataMember(Name = "data")]
        public object Shape
        {
            // Typed as object so any shape data fits. The serializer must resolve the runtime type
            // as a known type, and the derived Data getters cast it back.
            get { return shape; }
            set { shape = value; }
        }

        /// <summary>
        ///  Gets or sets the view data value.
        /// </summary>
        [DataMember(Name="view")]
        public Cognex.Designer.Remote.View.View View
        {
            get { return view; }
            set { view = value; }
        }
    }
}
