/*
 * A named list type for ElementDescriptor items that adds no members.
 */
using System.Collections.Generic;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal
{
	public class ElementDescriptorCollection : List<ElementDescriptor>
	{
	}
}
