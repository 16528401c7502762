/*
 * Holds the list of application modes for a point-to-point pose finder block as a nested enum. The
 * class declares no other members, so the enum is its only content.
 */
using Cognex.Designer.ProjectConverter.DataContracts.Core.FormSupport;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Types;
using Cognex.Designer.ProjectConverter.DataContracts.Vpm.Results;
using Cognex.Designer.ProjectConverter.DataContracts.Vpm.Blocks;
using Newtonsoft.Json;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Geom2D.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Base;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Misc.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Persistence.Internal;

namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Alignment
{
    public class PointToPointPoseFinderBlock
    {
        /// <summary>
        /// Members take the implicit values 0, 1 and 2 in declaration order, so inserting or
        /// reordering them changes the integer each name maps to.
        /// </summary>
        public enum Application
        {
            Alignment,
            Assembly,
            TwoPartFit,
        }
    }
}
