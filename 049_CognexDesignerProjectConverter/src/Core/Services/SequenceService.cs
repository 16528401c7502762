/*
 * Loads task settings and a numbered list of sequences from a proto project file and exposes them
 * as the content and sub-contents of a "TaskSettings" entry when saved.
 */
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal;

namespace Cognex.Designer.ProjectConverter.Core.Services;

public class SequenceService : IApplicationService, ICustomSerializable
{
	private SequenceItem[] _sequences;

	private TaskSettings _settings;

	public void Load(ProtoProjectFile file)
	{
		// The result of TryGetValue is ignored, so a missing TaskSettings entry does not stop
		// loading.
		file.LoadObject<DataStateDictionary>("TaskSettingsContext").TryGetValue<TaskSettings>("TaskSettings", out _settings);
		// SequenceTable holds only the count; entries are read from keys Sequence0 to
		// Sequence{n-1}, and a count of 0 gives an empty array.
		int num = file.LoadObject<int>("SequenceTable");
		_sequences = new SequenceItem[num];
		for (int i = 0; i < _sequences.Length; i++)
		{
			_sequences[i] = file.LoadObject<SequenceItem>("Sequence" + i);
		}
	}

	[Content]
	public TaskSettings Settings => _settings;

	[SubContent]
	public SequenceItem[] Sequences => _sequences;

	public void Save(JsonProjectFile file)
	{
		file.SaveObject(this, "TaskSettings");
	}

	public object ToSerializableObject()
	{
		return new Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent("TaskSettings", "SequenceService", this);
	}
}
