using System.Runtime.Serialization;

using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    /// <summary>
    /// Sets the allowed transforms for a <see cref="CogCcsdGraphicContainer"/> object.
    /// </summary>
    [DataContract(Name="EditingGraphicContainer")]
    public class CjsEditingGraphicContainer : CjsEditingShape
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CjsEditingGraphicContainer"/> class.
        /// </summary>
        public CjsEditingGraphicContainer()
        {
        }

        /// <summary> 
        /// Gets the shape data object.
        /// </summary>
        public CjsContainerData Data     
        {
            // Returns null unless Shape holds a CjsContainerData. This type declares no transform
            // flags, so only the inherited members are sent.
            get { return Shape as CjsContainerData; }
        }
    }
}
