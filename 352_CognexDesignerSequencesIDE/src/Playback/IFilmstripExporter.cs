/*
 * Exports frames into a playback directory and exposes Exporting and Exported events.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IFilmstripExporter
{
	event EventHandler Exporting;

	event EventHandler Exported;

	void Export(IEnumerable<Frame> frames, string playbackDirectory);
}
