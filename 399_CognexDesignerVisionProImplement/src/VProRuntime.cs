/*
 * Supplies the shared IRuntime export for the composition container, building on the base Runtime
 * with the service controller and every IInitialization export the container finds.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Implementation;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation
{
    [Shared]
    [Export(typeof(IRuntime))]
    public class VProRuntime : Cognex.Designer.Implementation.Runtime
    {
        [ImportingConstructor]
        public VProRuntime(IApplicationServiceController serviceController,
                           [ImportMany] IEnumerable<IInitialization> initializers)
            : base(serviceController, initializers)
        {
        }

    }
}
