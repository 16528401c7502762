/*
 * Declares settings for an output buffer built from FormatBufferElement entries, with Modbus and
 * byte/word order flags and size limits. CheckElements returns a bool and passes a message out
 * through errorString.
 */
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public interface IFormatOutputBufferProtocol
    {        
        List<Cognex.InSight.Controls.Display.Internal.FormatBufferElement> FormatBufferElements { get; set; }
        bool CheckElements(FormatBufferElement[] elements, out string errorString);
        bool IsModbus { get; }
        bool HighByteFirst { get; set; }
        bool HighWordFirst { get; set; }
        int MaxBytes { get; }
        int MaxEntries { get; }
        int MaxBytesPerEntry { get; }
    }
}
