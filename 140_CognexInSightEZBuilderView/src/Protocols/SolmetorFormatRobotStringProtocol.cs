/*
 * Defines robot format contracts: a base with a bounded list of position cell ranges and default
 * fixtures, and a string variant adding a custom format switch with its results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public interface IFormatRobotProtocol
	{
		void AddDefaultFixtures();

		List<SolmetorCellRange> RobotPositions { get; set; }

		Int32 MaxRobotPositions { get; }

	}

	/// <summary>
	/// Implementers must also provide AddDefaultFixtures, RobotPositions and MaxRobotPositions from
	/// the base interface.
	/// </summary>
	public interface IFormatRobotStringProtocol : IFormatRobotProtocol
	{
		void EditCustomFormat();

		Boolean UseCustomFormat { get; set; }

		String RobotFormattedString { get; }

		/// <summary>
		/// Paired with the UseCustomFormat setter and EditCustomFormat.
		/// </summary>
		void UpdateUseCustomFormat();

		String EncodedLocation { get; }

	}
}
