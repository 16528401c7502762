/*
 * Declares settings for formatting an input buffer: the format and input buffer cells, the Modbus
 * and byte/word order flags, and the size limits. Property and saved-control cells are looked up
 * by integer index. SaveInputCell stores one cell by index, SetAllInputs takes a list of cells,
 * and IsInputLocation tests a single cell.
 */
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Protocols {
    public interface IFormatInputBufferProtocol {
        SolmetorCellLocation FormatInputBufferCellLocation { get; }
        SolmetorCellLocation InputBufferCellLocation { get; }
        bool IsModbus { get; }
        bool HighByteFirst { get; set; }
        bool HighWordFirst { get; set; }

        SolmetorCellLocation GetPropertyLocation(int index);
        SolmetorCellLocation GetSavedControlLocation(int index);
        int MaxInputs { get; }
        int MaxBytes { get; }
        int MaxBytesPerEntry { get; }
        void RestoreAllInputs();
        void SaveInputCell(int index, SolmetorCellLocation editCellLocation);
        void SetAllInputs(List<SolmetorCellLocation> inputLocations);
        string GetDataFunction { get; }
        bool IsInputLocation(SolmetorCellLocation loc);
    }
}
