/*
 * Replays Frame data, either a single frame or an enumerated series, and can be stopped. It
 * reports errors, stops and played frames through events.
 */
using Cognex.Designer.Sequences.IDE.Playback;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging;

public interface ISequenceReplayer
{
	void Play(Frame frame);

	void Play(IEnumerator<Frame> frameEnumerator);

	void Stop();

	event EventHandler PlaybackError;

	event EventHandler PlaybackStopped;

	event EventHandler<Frame> FramePlayed;
}
