/*
 * Turns a status-type cell into an array of colors, one per indicator. ComputeValue first picks a
 * three-slot palette indexed by sign, then builds signed ints from the cell, and maps each int
 * through Math.Sign plus one into the palette. A status cell gives one entry from its value, a
 * status light gives a single zero so its own color shows, and a multi-status cell gives one entry
 * per bit from GetBitValues. An errored cell, or a cell of any other type, gives an empty array.
 */
using Cognex.InSight;
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.InSight.Cell;
using System.Runtime.CompilerServices;
namespace Cognex.Telvaren.InSight.CellContent
{
	internal class TelvarenInSightStatusContent : TelvarenInSightCellContent
	{
		/// <summary>
		/// Slots are chosen by sign: index 0 for negative, 1 for zero, 2 for positive.
		/// </summary>
		private static readonly TelvarenColor[] DefaultColors = new TelvarenColor[]
		{
			TelvarenColors.Red,
			TelvarenColors.Yellow,
			TelvarenColors.Green
		};
		private static readonly TelvarenStringFormat __defaultStringFormat = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None);
		protected override TelvarenStringFormat DefaultStringFormat
		{
			get
			{
				return TelvarenInSightStatusContent.__defaultStringFormat;
			}
		}
		internal TelvarenInSightStatusContent(TelvarenInSightCell cell) : base(cell)
		{
		}
		protected override object ComputeValue()
		{
			TelvarenColor[] array = TelvarenInSightStatusContent.DefaultColors;
			if (!this.SolmetorCellProperty.Value.Error)
			{
				if (this.SolmetorCellProperty.Value is SolmetorCellStatusLight)
				{
					SolmetorCellStatusLight solmetorCellStatusLight = (SolmetorCellStatusLight)this.SolmetorCellProperty.Value;
					// Only the middle slot carries the light's color, and the light's value below
					// is a single zero, so that slot is the one used.
					array = new TelvarenColor[]
					{
						TelvarenColors.Red,
						(TelvarenColor)solmetorCellStatusLight.Color,
						TelvarenColors.Green
					};
				}
				else
				{
					if (this.SolmetorCellProperty.Value is SolmetorCellMultiStatus)
					{
						SolmetorCellMultiStatus solmetorCellMultiStatus = (SolmetorCellMultiStatus)this.SolmetorCellProperty.Value;
						// Bit values are only 1 or -1, so only slots 0 and 2 are reached: Color0
						// for a clear bit and Color1 for a set bit.
						array = new TelvarenColor[]
						{
							(TelvarenColor)solmetorCellMultiStatus.Color0,
							TelvarenColors.Yellow,
							(TelvarenColor)solmetorCellMultiStatus.Color1
						};
					}
				}
			}
			int[] array2 = new int[0];
			if (!this.SolmetorCellProperty.Value.Error)
			{
				if (this.SolmetorCellProperty.Value is SolmetorCellStatus)
				{
					SolmetorCellStatus solmetorCellStatus = (SolmetorCellStatus)this.SolmetorCellProperty.Value;
					array2 = new int[]
					{
						solmetorCellStatus.Value
					};
				}
				else
				{
					if (this.SolmetorCellProperty.Value is SolmetorCellStatusLight)
					{
						// A single zero selects palette slot 1, the color of the light.
						array2 = new int[1];
					}
					else
					{
						if (this.SolmetorCellProperty.Value is SolmetorCellMultiStatus)
						{
							SolmetorCellMultiStatus solmetorCellMultiStatus2 = (SolmetorCellMultiStatus)this.SolmetorCellProperty.Value;
							if (solmetorCellMultiStatus2.NumBits == 0)
							{
								array2 = new int[0];
							}
							else
							{
								// ReverseOrder walks upward from StartBit, and otherwise the walk
								// runs from the highest bit down to StartBit. With StartBit 2 and
								// NumBits 3, reversed reads bits 2, 3, 4 and normal reads 4, 3, 2.
								// If StartBit + NumBits - 1 passes 31, GetBitValues throws.
								if (solmetorCellMultiStatus2.ReverseOrder)
								{
									array2 = TelvarenInSightStatusContent.GetBitValues(solmetorCellMultiStatus2.Value, solmetorCellMultiStatus2.StartBit, solmetorCellMultiStatus2.StartBit + solmetorCellMultiStatus2.NumBits - 1);
								}
								else
								{
									array2 = TelvarenInSightStatusContent.GetBitValues(solmetorCellMultiStatus2.Value, solmetorCellMultiStatus2.StartBit + solmetorCellMultiStatus2.NumBits - 1, solmetorCellMultiStatus2.StartBit);
								}
							}
						}
					}
				}
			}
			TelvarenColor[] array3 = new TelvarenColor[array2.Length];
			for (int i = 0; i < array2.Length; i++)
			{
				// For example, a status value of -5 gives sign -1 and slot 0, red in the default
				// palette; 0 gives yellow and 7 gives green.
				array3[i] = array[System.Math.Sign(array2[i]) + 1];
			}
			return array3;
		}
		public override Type PropertyType
		{
			get
			{
				return typeof(TelvarenColor[]);
			}
		}
		/// <summary>
		/// Returns one entry per bit from firstBit to lastBit inclusive, in that direction, with 1
		/// for a set bit and -1 for a clear one. Both ends must lie in 0..31, or
		/// ArgumentOutOfRangeException is thrown.
		/// </summary>
		private static int[] GetBitValues(int value, int firstBit, int lastBit)
		{
			if (firstBit < 0 || firstBit > 31)
			{
				throw new ArgumentOutOfRangeException("firstBit");
			}
			if (lastBit < 0 || lastBit > 31)
			{
				throw new ArgumentOutOfRangeException("lastBit");
			}
			int num = System.Math.Abs(firstBit - lastBit) + 1;
			int[] array = new int[num];
			// The mask is a uint, so shifting right from bit 31 does not carry a sign bit in. For
			// example, value 10 (binary 1010) with firstBit 3 and lastBit 1 gives [1, -1, 1].
			uint num2 = 1u << firstBit;
			for (int i = 0; i < num; i++)
			{
				if (((uint)value & num2) != 0)
				{
					array[i] = 1;
				}
				else
				{
					array[i] = -1;
				}
				if (lastBit > firstBit)
				{
					num2 <<= 1;
				}
				else
				{
					num2 >>= 1;
				}
			}
			return array;
		}
	}
}
