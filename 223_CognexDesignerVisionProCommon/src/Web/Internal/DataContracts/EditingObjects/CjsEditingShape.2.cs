/*
 * Abstract base for editable shapes: it carries the shape itself as an untyped object under the
 * key data, plus bounds, fixture, image path and view, and subclasses read the shape through typed
 * Data properties.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    [DataContract]
    public abstract class CjsEditingShape: CjsEditingObject
    {
        protected CjsEditingShape() {}

        [DataMember(Name = "bounds")]
        public CjsRectangleData Bounds { get; set; }

        [DataMember(Name = "fixture")]
        public CjsFixtureData Fixture { get; set; }

        [DataMember(Name = "image")]
        public string ImagePath { get; internal set; }

        [DataMember(Name = "data")]
        public object Shape { get; set; }

        [DataMember(Name = "view")]
        public Cognex.Designer.Remote.View.View View { get; set; }
    }
}
