/*
 * Describes a playback target: a Task, whether playback is currently possible, and an event for
 * when that changes.
 */
using Cognex.Designer.Sequences.Internal;
using System;
using System.ComponentModel;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE;

public interface IPlaybackTarget
{
	Task Task { get; }

	bool CanPlayback { get; }

	event EventHandler CanPlaybackChanged;
}
