using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls;

/// <summary>
/// Chooses whether a control goes read-only or queues changes while its subject is in use.
/// </summary>
public enum SubjectInUseModeConstants
{
	ReadOnly,
	Queue
}
