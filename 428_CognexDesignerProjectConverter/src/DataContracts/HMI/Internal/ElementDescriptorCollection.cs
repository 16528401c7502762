/*
 * Plain list of ElementDescriptor items, giving nested child descriptors a named collection type.
 */
using System.Collections.Generic;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal
{
    public class ElementDescriptorCollection : List<ElementDescriptor>
    {
    }
}
