/*
 * Wraps a fixture shape for editing with move and rotate flags, which only code in the same
 * assembly can set.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    [DataContract(Name = "EditingFixture")]
    public class CjsEditingFixture : CjsEditingShape
    {
        /// <summary>
        /// Not serialized; null unless Shape is a CjsFixtureData.
        /// </summary>
        public CjsFixtureData Data { get { return Shape as CjsFixtureData; } }

        [DataMember(Name = "move")]
        public bool Move { get; internal set; }

        [DataMember(Name = "rotate")]
        public bool Rotate { get; internal set; }
    }
}
