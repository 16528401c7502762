/*
 * Extends the display layer's interface of the same name, and IDisposable, with the members a
 * buffer-formatting page works through. These are the element list, byte and word order flags,
 * entry and byte limits with warning thresholds and messages, cell locations, and methods to check
 * elements, save, restore and collect inputs. Only signatures are declared here, so every behavior
 * rests on the implementer.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.EZBuilderView;			
using Cognex.InSight.EZBuilderView.Controls;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// IFormatIOBuffer defines the properties used by the Modbus input and output
	/// buffer formatting queries/pages.
	/// </summary>
	public interface IFormatIOBuffer : IDisposable, Cognex.InSight.Controls.Display.Internal.IFormatIOBuffer
	{
		/// <summary>
		/// Has both get and set, so callers may replace the whole list.
		/// </summary>
		List<FormatBufferElement> FormatBufferElements 
		{ 
			get;
			set;
		}
		bool HighByteFirst 
		{ 
			get;
			set;
		}
		bool HighWordFirst 
		{ 
			get;
			set;
		}
		bool IsModbus
		{ 
			get; 
		}
		int MaxInputBytes 
		{ 
			get; 
		} 
		int MaxOutputBytes 
		{ 
			get;
		}
		int WarningInputBytes 
		{ 
			get; 
		}
		int WarningOutputBytes 
		{ 
			get; 
		}
		string WarningInputMessage 
		{ 
			get; 
		}
		string WarningOutputMessage 
		{ 
			get; 
		}
		int MaxBytesPerEntry 
		{
			get; 
		}
		int MaxOutputEntries 
		{
			get; 
		}
		int MaxInputEntries 
		{
			get; 
		}
		SolmetorCellLocation FormatInputBufferCellLocation 
		{ 
			get; 
		}
		SolmetorCellLocation InputBufferCellLocation 
		{
			get; 
		}	
		ProtocolDataFormat DataFormat 
		{
			get; 
		}
		string GetDataFunction 
		{ 
			get; 
		}

		/// <summary>
		/// Returns whether the elements pass and reports the reason through errorString, which C#
		/// requires the implementer to assign on every path.
		/// </summary>
		bool CheckElements(FormatBufferElement[] elements, out string errorString);
		SolmetorCellLocation GetPropertyLocation(int index);
		SolmetorCellLocation GetSavedControlLocation(int index);
		void Save(Hashtable props);
		void Restore(Hashtable props);
		void RestoreAllInputs();
		void SaveInputCell(int index, SolmetorCellLocation editCellLocation);
		void SetAllInputs(List<SolmetorCellLocation> inputLocations);
		bool IsInputLocation(SolmetorCellLocation loc);
		int GetTotalBytes(int bufferTotalBytes);
		void GetInputs(Hashtable table);
	}
}
