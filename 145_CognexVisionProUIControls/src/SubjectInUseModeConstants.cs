using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls;

/// <summary>
/// Chooses whether a control goes read-only, queues changes or stays enabled (writing at once) while its subject is in use.
/// </summary>
public enum SubjectInUseModeConstants
{
	ReadOnly,
	Queue,
	AlwaysEnabled
}
