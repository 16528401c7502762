/*
 * Data contract for a graphic container whose items member carries a flat array of editing shapes.
 * Each constructor sets Items to an array, and the parameterless one uses an empty array.
 */
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    [DataContract(Name = "GraphicContainer")]
    public class CjsContainerData : CjsShapeBase
    {
        public CjsContainerData() {
            Items = new CjsEditingShape[0];
        }

        public CjsContainerData(IEnumerable<CjsEditingShape> editingShapes) {
            // Copies the sequence into a new array, so later changes to the source collection do
            // not show up in Items. A null argument throws from the List constructor.
            Items = new List<CjsEditingShape>(editingShapes).ToArray();
        }

        [DataMember(Name = "items")]
        public CjsEditingShape[] Items { get; set; }
    }
}
