namespace Cognex.Telvaren.InSight.CellContent
{
	using System;

	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.Data;
	using Cognex.Telvaren.Drawing;
	using Cognex.Telvaren.InSight;

	using SolmetorCellMultiStatus = Cognex.InSight.Cell.SolmetorCellMultiStatus;
	using SolmetorCell = Cognex.InSight.Cell.SolmetorCell;
	using SolmetorCellStatus = Cognex.InSight.Cell.SolmetorCellStatus;
	using SolmetorCellStatusLight = Cognex.InSight.Cell.SolmetorCellStatusLight;

	/// <summary>
	/// TelvarenInSight Cell Content class for working with InSight Status and MultiStatus cells.
	/// </summary>
	internal class TelvarenInSightStatusContent : TelvarenInSightCellContent
	{
		/// <summary>
		/// Indexed by Math.Sign(bit)+1: a bit of -1 selects index 0 (red), 0 selects index 1
		/// (yellow) and 1 selects index 2 (green).
		/// </summary>
		private static readonly TelvarenColor[] DefaultColors =
			new TelvarenColor[] { TelvarenColors.Red, TelvarenColors.Yellow, TelvarenColors.Green };
		private static readonly TelvarenStringFormat __defaultStringFormat = new TelvarenStringFormat( TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None );

		/// <summary>
		/// Create a content class for the specified cell.
		/// </summary>
		/// <param name="cell">The cell to be supported by this content class.</param>
		internal TelvarenInSightStatusContent( TelvarenInSightCell cell )
			: base( cell )
		{
		}

		/// <summary>
		/// Provides the returned image for the specified status cell.
		/// </summary>
		/// <returns>An array of colors in the order LSB to MSB.</returns>
		protected override object ComputeValue()
		{
			TelvarenColor[] colors = TelvarenInSightStatusContent.DefaultColors;

			// Determine the TelvarenColors to use based on the color, if specified
			if ( this.SolmetorCellProperty.Value.Error == false )
			{
				// A status light replaces the middle entry with its own color. Since its bit is
				// always 0, that color is the one shown.
				if ( this.SolmetorCellProperty.Value is SolmetorCellStatusLight )
				{
					SolmetorCellStatusLight status = (SolmetorCellStatusLight) this.SolmetorCellProperty.Value;
					colors = new TelvarenColor[] { TelvarenColors.Red, (TelvarenColor) status.Color, TelvarenColors.Green };
				}
				else if ( this.SolmetorCellProperty.Value is SolmetorCellMultiStatus )
				{
					SolmetorCellMultiStatus multiStatus = (SolmetorCellMultiStatus) this.SolmetorCellProperty.Value;
					// For a multi-status cell, Color0 marks cleared bits (-1) and Color1 marks set
					// bits (1).
					colors = new TelvarenColor[] { (TelvarenColor) multiStatus.Color0, TelvarenColors.Yellow, (TelvarenColor) multiStatus.Color1 };
				}
			}

			// Determine the status bits to use
			int[] bits = new int[0];

			if ( this.SolmetorCellProperty.Value.Error == false )
			{
				if ( this.SolmetorCellProperty.Value is SolmetorCellStatus )
				{
					SolmetorCellStatus status = (SolmetorCellStatus) this.SolmetorCellProperty.Value;
					// The raw value is used as it is, and only its sign decides the color.
					bits = new int[] { status.Value };
				}
				else if ( this.SolmetorCellProperty.Value is SolmetorCellStatusLight )
				{
					SolmetorCellStatusLight status = (SolmetorCellStatusLight) this.SolmetorCellProperty.Value;
					// Status light is a single lamp shown in its own color
					bits = new int[] { 0 };
				}
				else if ( this.SolmetorCellProperty.Value is SolmetorCellMultiStatus )
				{
					SolmetorCellMultiStatus multiStatus = (SolmetorCellMultiStatus) this.SolmetorCellProperty.Value;
					// With zero bits there are no lamps, and the call below would be given an end
					// bit lower than the start bit.
					if ( multiStatus.NumBits == 0 )
					{
						bits = new int[0];
					}
					else if ( multiStatus.ReverseOrder )
					{
						// Reversed order walks from StartBit upward. For example, StartBit 2 with
						// NumBits 3 reads bits 2, 3 and 4.
						bits = GetBitValues( multiStatus.Value, multiStatus.StartBit, multiStatus.StartBit + multiStatus.NumBits - 1 );
					}
					else
					{
						// The default order walks from the highest bit down to StartBit. For the
						// same example it reads bits 4, 3 and 2.
						bits = GetBitValues( multiStatus.Value, multiStatus.StartBit + multiStatus.NumBits - 1, multiStatus.StartBit );
					}
				}
			}

			// Now build-up the final set of colors
			TelvarenColor[] finalResult = new TelvarenColor[bits.Length];
			for ( int i = 0; i < bits.Length; i++ )
			{
				// A cell in error has an empty bits array and so yields an empty color array.
				finalResult[i] = colors[ Math.Sign( bits[i] ) + 1 ];
			}

			return finalResult;
		}

		/// <summary>
		/// Gets the type of cell content for this class. See CellContentType.
		/// </summary>
		public override Type PropertyType
		{
			get { return typeof( TelvarenColor[] ); }
		}

		/// <summary>
		/// Gets the default stirng format to use for display
		/// </summary>
		protected override TelvarenStringFormat DefaultStringFormat
		{
			get { return TelvarenInSightStatusContent.__defaultStringFormat; }
		}

		/// <summary>
		/// Returns one entry per bit between firstBit and lastBit inclusive, in either direction: 1
		/// for a set bit and -1 for a cleared bit.
		/// </summary>
		private static int[] GetBitValues( int value, int firstBit, int lastBit )
		{
			if ( firstBit < 0 || firstBit > 31 )
				throw new ArgumentOutOfRangeException( "firstBit" );
			if ( lastBit < 0 || lastBit > 31 )
				throw new ArgumentOutOfRangeException( "lastBit" );

			// For example, firstBit 4 and lastBit 2 give a length of 3.
			int length = Math.Abs( firstBit - lastBit ) + 1;
			int[] bits = new int[length];
			uint start = 0x01u << firstBit;

			for ( int i = 0; i < length; i++ )
			{
				if ( ( value & start ) != 0 )
				{
					bits[i] = 1;
				}
				else
				{
					bits[i] = -1;
				}

				if ( lastBit > firstBit )
				{
					start <<= 1;
				}
				else
				{
					// The direction check runs before each shift, so the mask moves toward lastBit
					// in both cases.
					start >>= 1;
				}
			}

			return bits;
		}
	}
}
