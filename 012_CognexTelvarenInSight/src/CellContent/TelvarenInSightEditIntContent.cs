/*
 * Presents an In-Sight integer edit cell as an editable number. Reads come from the cell's value
 * through ComputeValue, and writes go to the sensor through SetInteger. Range bounds are read from
 * the cell on every access, and stepping clamps to them. The double-typed Value is cast to int on
 * the way in.
 */
using System;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.UserInterface.CellContent.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.InSight.Sdk.Internal.ApplicationIsp;
using Cognex.Telvaren.InSight.Sdk.Internal.ApplicationIsp.CellContent;
using Cognex.Telvaren.InSight.Sdk.Internal.ApplicationIsp.ResultValueSync;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.Telvaren.InSight.CellContent
{
    internal class TelvarenInSightEditIntContent 
        : TelvarenInSightEditTextContentBase, 
        ITelvarenEditableNumber
    {
        #region Member data
        /// <summary>
        /// Right and top alignment shared by every instance, since the format never changes.
        /// </summary>
        static readonly TelvarenStringFormat __defaultStringFormat =
            new TelvarenStringFormat(TelvarenHorizontalAlignment.Right, TelvarenVerticalAlignment.Top,
            TelvarenStringFormatFlags.None);
        #endregion

        internal TelvarenInSightEditIntContent(TelvarenInSightCell cell) : base(cell)
        {
        }

        protected override TelvarenStringFormat DefaultStringFormat
        {
            get { return __defaultStringFormat; }
        }

        protected override object ComputeValue()
        {
            SolmetorCellEditInt solmetorCell = (SolmetorCellEditInt)SolmetorCellProperty.Value;
            // The cell's value is cast to int, so the content always reports a whole number.
            return (int) solmetorCell.Value;
        }

        public override Type PropertyType
        {
            get { return typeof(int); }
        }


        protected override void InternalSetValue(object value)
        {
            SolmetorCellEditInt solmetorCell = (SolmetorCellEditInt)SolmetorCellProperty.Value;
            // Convert.ToInt32 rounds to even for values not already whole, e.g. 2.5 becomes 2 and
            // 3.5 becomes 4.
            InSight.SetInteger(solmetorCell.Location, Convert.ToInt32(value));
        }

        #region ITelvarenEditableNumber Members

        /// <summary>
        /// Read from the cell on each access, so range changes on the sensor apply at once.
        /// </summary>
        public double Minimum
        {
            get
            {
                SolmetorCellEditInt solmetorCell = (SolmetorCellEditInt)SolmetorCellProperty.Value;
                return solmetorCell.MinValue; 
            }
        }

        public double Maximum
        {
            get
            {
                SolmetorCellEditInt solmetorCell = (SolmetorCellEditInt)SolmetorCellProperty.Value;
                return solmetorCell.MaxValue; 
            }
        }

        public double StepSize
        {
            get { return 1; }
        }

        public int DecimalPlaces
        {
            get { return 0; }
        }

        /// <summary>
        /// Clamps to the top of the range: with Maximum 10, a value of 9 becomes 10 and a value of
        /// 10 stays 10.
        /// </summary>
        public void Increment()
        {
            this.Value = Math.Min(this.Maximum, this.Value + this.StepSize);
        }

        /// <summary>
        /// Clamps to the bottom of the range in the same way: with Minimum 0, a value of 0 stays 0.
        /// </summary>
        public void Decrement()
        {
            this.Value = Math.Max(this.Minimum, this.Value - this.StepSize);
        }
        #endregion

        #region ITelvarenEditableValue<double> Members

        public double Value
        {
            get { return Convert.ToDouble(GetValue()); }
            // The cast truncates toward zero before writing, e.g. 2.7 is sent as 2 and -2.7 as -2.
            set { SetValue((int)value); }
        }

        #endregion

        #region ITelvarenEditableValue Members

        string ITelvarenEditableValue.GetEditableString()
        {
            return ToString();
        }

        object ITelvarenEditableValue.GetDefaultValue()
        {
            // Boxed as a double to match the double-typed value interface, not as the int the cell
            // stores.
            return (double)0.0;
        }

        double ITelvarenEditableValue<double>.DefaultValue
        {
            get { return (double)0.0; }
        }

        string ITelvarenEditableValue.Prompt
        {
            get { return null; }
        }

        #endregion
    }
}
