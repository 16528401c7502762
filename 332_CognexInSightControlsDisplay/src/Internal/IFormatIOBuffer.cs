/*
 * Models a formatted I/O buffer. It holds the ordered FormatBufferElement list, byte and word
 * order, byte and entry limits, warning thresholds with their messages, the related cell
 * locations, the data format and a data function name. CheckElements checks a candidate array and
 * returns a message through its out parameter. Save and Restore move state through a Hashtable,
 * and the input methods record and test which cells hold inputs.
 */
using System.Collections;
using System.Collections.Generic;

using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IFormatIOBuffer
    {
        List<FormatBufferElement> FormatBufferElements { get; set; }

        bool HighByteFirst { get; set; }

        bool HighWordFirst { get; set; }

        /// <summary>
        /// SupportsByteSwapping is read-only, while HighByteFirst and HighWordFirst have setters
        /// whatever its value.
        /// </summary>
        bool SupportsByteSwapping { get; }

        //  Max in bytes
        int MaxInputBytes { get; }
        int MaxOutputBytes { get; }

        //  WarningBuffer
        int WarningInputBytes { get; }
        int WarningOutputBytes { get; }
        string WarningInputMessage { get; }
        string WarningOutputMessage { get; }

        //  Number of things
        int MaxBytesPerEntry { get; }
        int MaxOutputEntries { get; }
        int MaxInputEntries { get; }

        SolmetorCellLocation FormatInputBufferCellLocation { get; }

        SolmetorCellLocation InputBufferCellLocation { get; }

        ProtocolDataFormat DataFormat { get; }

        string GetDataFunction { get; }

        /// <summary>
        /// CheckElements returns a bool and always assigns errorString, since it is an out
        /// parameter.
        /// </summary>
        bool CheckElements(FormatBufferElement[] elements, out string errorString);

        SolmetorCellLocation GetPropertyLocation(int index);

        SolmetorCellLocation GetSavedControlLocation(int index);

        void Save(Hashtable props);

        void Restore(Hashtable props);

        void RestoreAllInputs();

        void SaveInputCell(int index, SolmetorCellLocation editCellLocation);

        void SetAllInputs(List<Cognex.InSight.SolmetorCellLocation> inputLocations);

        bool IsInputLocation(SolmetorCellLocation loc);

        /// <summary>
        /// GetTotalBytes takes a buffer byte total and returns an int.
        /// </summary>
        int GetTotalBytes(int bufferTotalBytes);

        void GetInputs(System.Collections.Hashtable table);
    }
}
