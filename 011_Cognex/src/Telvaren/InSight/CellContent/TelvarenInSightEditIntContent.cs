/*
 * Exposes an integer edit cell as an editable number. Reads take the value of the cell's
 * SolmetorCellEditInt, and writes send an integer to the In-Sight connection through SetInteger at
 * the cell's location. The numeric interfaces work in double, so Value widens the stored int on
 * read and casts back to int on write; both go through the base GetValue and SetValue. Minimum and
 * Maximum come from the cell's own limits, the step is fixed at one and there are no decimal
 * places.
 */
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using System.Runtime.CompilerServices;
namespace Cognex.Telvaren.InSight.CellContent
{
	internal class TelvarenInSightEditIntContent : TelvarenInSightEditTextContentBase, ITelvarenEditableNumber, ITelvarenEditableValue<double>, ITelvarenEditableValue, ITelvarenDynamicValue, ITelvarenNamedItem, ITelvarenDynamicValue<double>
	{
		private static readonly Cognex.Telvaren.Drawing.TelvarenStringFormat __defaultStringFormat = new Cognex.Telvaren.Drawing.TelvarenStringFormat(Cognex.Telvaren.Drawing.TelvarenHorizontalAlignment.Right, Cognex.Telvaren.Drawing.TelvarenVerticalAlignment.Center, Cognex.Telvaren.Drawing.TelvarenStringFormatFlags.None);
		protected override Cognex.Telvaren.Drawing.TelvarenStringFormat DefaultStringFormat
		{
			get
			{
				return __defaultStringFormat;
			}
		}
		internal TelvarenInSightEditIntContent(TelvarenInSightCell cell) : base(cell)
		{
		}
		protected override object ComputeValue()
		{
			Cognex.InSight.Cell.SolmetorCellEditInt value = (Cognex.InSight.Cell.SolmetorCellEditInt)this.SolmetorCellProperty.Value;
			return value.Value;
		}
		public override Type PropertyType
		{
			get
			{
				return typeof(int);
			}
		}
		protected override void InternalSetValue(object value)
		{
			Cognex.InSight.Cell.SolmetorCellEditInt value2 = (Cognex.InSight.Cell.SolmetorCellEditInt)this.SolmetorCellProperty.Value;
			// The incoming object is converted with Convert.ToInt32, which throws for values
			// outside the int range.
			base.InSight.SetInteger(value2.Location, Convert.ToInt32(value));
		}
		/// <summary>
		/// Zero in double form, the same default that GetDefaultValue returns as an object.
		/// </summary>
		double ITelvarenEditableValue<double>.DefaultValue
		{
			get
			{
				return 0.0;
			}
		}
		public double Minimum
		{
			get
			{
				Cognex.InSight.Cell.SolmetorCellEditInt value = (Cognex.InSight.Cell.SolmetorCellEditInt)this.SolmetorCellProperty.Value;
				return (double)value.MinValue;
			}
		}
		public double Maximum
		{
			get
			{
				Cognex.InSight.Cell.SolmetorCellEditInt value = (Cognex.InSight.Cell.SolmetorCellEditInt)this.SolmetorCellProperty.Value;
				return (double)value.MaxValue;
			}
		}
		public double StepSize
		{
			get
			{
				return 1.0;
			}
		}
		public int DecimalPlaces
		{
			get
			{
				return 0;
			}
		}
		public void Increment()
		{
			// The step is clamped at Maximum: with Value 9, step 1 and Maximum 9, the result stays
			// 9 rather than 10.
			this.Value = System.Math.Min(this.Maximum, this.Value + this.StepSize);
		}
		public void Decrement()
		{
			// The step is clamped at Minimum the same way: with Value 0 and Minimum 0, Decrement
			// leaves 0.
			this.Value = System.Math.Max(this.Minimum, this.Value - this.StepSize);
		}
		public double Value
		{
			get
			{
				return Convert.ToDouble(base.GetValue());
			}
			set
			{
				// The cast truncates toward zero, so 3.9 is written as 3 and -3.9 as -3.
				base.SetValue((int)value);
			}
		}
		string ITelvarenEditableValue.GetEditableString()
		{
			return this.ToString();
		}
		object ITelvarenEditableValue.GetDefaultValue()
		{
			return 0.0;
		}
		string ITelvarenEditableValue.Prompt
		{
			get
			{
				return null;
			}
		}
	}
}
