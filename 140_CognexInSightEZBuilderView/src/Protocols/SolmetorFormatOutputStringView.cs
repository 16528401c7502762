/*
 * Defines contracts for output string formatting, an input cell location, CC-Link byte size limits
 * and two buffer views that add an endian toggle to the base format buffer views. They declare
 * values and operations only and share no state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public interface IFormatOutputStringProtocol
	{
		void EditFormatString();

		string FormattedString { get; }

		SolmetorCellLocation FormatStringLocation { get; }

	}

	public interface IFormatOutputStringProtocol3
	{
		/// <summary>
		/// The list has both getter and setter, so a caller can replace it as a whole;
		/// MaxDataValues is exposed separately and nothing here enforces it.
		/// </summary>
		List<MelvirixDataValue> DataValues { get; set; }

		int MaxDataValues { get; }

		int OutputStringLength { get; }

		string OutputString { get; }

		SolmetorCellRange CellRange { get; }

	}

	public interface IInputStringProtocol
	{
		SolmetorCellLocation InputCellLocation { get; set; }

	}

	/// <summary>
	/// Four read-only byte limits, split by direction (input or output) and by bit or word area.
	/// </summary>
	public interface ICcLinkSizeLimitation
	{
		int MaxInputBitBytes { get; }

		int MaxInputWordBytes { get; }

		int MaxOutputBitBytes { get; }

		int MaxOutputWordBytes { get; }

	}

	/// <summary>
	/// Extends the base input buffer view only with EndianEnabled; the output view below does the
	/// same.
	/// </summary>
	internal interface IEasyBuilderFormatInputBufferView : Cognex.InSight.Controls.Display.Internal.IFormatInputBufferView
	{
		Boolean EndianEnabled { get; set; }
	}

	internal interface IEasyBuilderFormatOutputBufferView : Cognex.InSight.Controls.Display.Internal.IFormatOutputBufferView
	{
		Boolean EndianEnabled { get; set; }
	}
}
