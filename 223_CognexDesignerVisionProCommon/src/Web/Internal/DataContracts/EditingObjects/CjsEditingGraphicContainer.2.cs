/*
 * Wraps a container shape for editing, adding only a typed view of Shape that is null for other
 * shape types.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    [DataContract(Name = "EditingGraphicContainer")]
    public class CjsEditingGraphicContainer : CjsEditingShape
    {
        public CjsContainerData Data { get { return Shape as CjsContainerData; } }
    }
}
