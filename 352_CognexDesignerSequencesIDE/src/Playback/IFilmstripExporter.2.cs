using System;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    public interface IFilmstripExporter
    {
        // Copy playback data to playbackDirectory and create XML document that describes the data. The XML should contain all playback
        // data, but only displayable images will be included in the list of export acquisitions.
        void Export(IEnumerable<Frame> frames, string playbackDirectory);

        /// <summary>
        /// Raised around Export so hosts can react before and after the data is written.
        /// </summary>
        event EventHandler Exporting;
        event EventHandler Exported;
    }
}
