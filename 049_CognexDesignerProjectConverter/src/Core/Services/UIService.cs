/*
 * Loads the display element tree from a proto project file and, when serialized, emits a "Display"
 * content whose sub-contents are the root element's direct children.
 */
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal;

namespace Cognex.Designer.ProjectConverter.Core.Services;

public class UIService : IApplicationService, ICustomSerializable
{
	private ElementDescriptor _uiTree;

	public void Load(ProtoProjectFile file)
	{
		_uiTree = file.LoadObject<ElementDescriptor>("ElementLibrary");
	}

	public void Save(JsonProjectFile file)
	{
		file.SaveObject(this, "Display");
	}

	public object ToSerializableObject()
	{
		Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent projectContent = new Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent("Display", "0.0", this);
		// The root descriptor itself is not emitted; with no tree loaded, the Display content is
		// returned empty.
		if (_uiTree != null)
		{
			{
				foreach (ElementDescriptor childDescriptor in _uiTree.ChildDescriptors)
				{
					projectContent.SubContents.Add(childDescriptor);
				}
				return projectContent;
			}
		}
		return projectContent;
	}
}
