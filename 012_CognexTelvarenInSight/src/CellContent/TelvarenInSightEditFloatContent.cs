/*
 * Exposes a float edit cell as an editable, formatted number. The cell's tag supplies the numeric
 * format, which defaults to "f3". The format is read again whenever the tag changes and is pushed
 * into the text property, and the same format drives ToString and DecimalPlaces. Reads come from
 * the cell's value, and writes go to In-Sight SetFloat at the cell's location. Increment and
 * Decrement step by 1 within the cell's MinValue and MaxValue.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.CellContent
{
    /// <summary>
    /// This class assumes the cognex.InSight.Cell is of type SolmetorCellEditFloat
    /// </summary>
    internal class TelvarenInSightEditFloatContent : TelvarenInSightEditTextContentBase,
        ITelvarenEditableNumber
    {
        internal TelvarenInSightEditFloatContent(TelvarenInSightCell cell)
            :base(cell)
        {
            // The handler is subscribed here and removed in Dispose. The direct call with null
            // arguments sets the format and text once, before any tag change happens.
            this.CellTagProperty.ValueChanged += UpdateNumericFormat;
            UpdateNumericFormat(null, null);
        }
        public override void Dispose()
        {
            this.CellTagProperty.ValueChanged -= UpdateNumericFormat;
            base.Dispose();
        }       

        private void UpdateNumericFormat(object sender, EventArgs e)
        {
            SolmetorCellFormat format = SolmetorCellFormat.FromTag(this.CellTagProperty.Value);
            if (format != null)
            {
                this._numericFormatString = format.NumericFormatString;
            }
            else
            {
                // Used when the tag holds no format, so the text and decimal places fall back to
                // three decimals.
                this._numericFormatString = "f3";
            }

            base.TextProperty.Value = ToString();
        }

        internal SolmetorCellEditFloat Result
        {
            get { return (SolmetorCellEditFloat)this.SolmetorCellProperty.Value; }
        }

        public override string ToString()
        {
            // An error cell shows "#ERR" instead of a number. Otherwise the value is formatted
            // with the tag's format string and the application culture. For example, 2.5 with "f3"
            // gives "2.500" where '.' is the decimal separator.
            if (Result.Error)
                return "#ERR";
            else
                return Result.Value.ToString(this._numericFormatString, Cognex.Telvaren.TelvarenApplication.Culture);
        }

        protected override TelvarenStringFormat DefaultStringFormat
        {
            get
            {
                return __defaultStringFormat;
            }
        }

        #region TelvarenInSightCellContent methods

        protected override object ComputeValue()
        {
            SolmetorCellEditFloat editFloat = (SolmetorCellEditFloat)this.SolmetorCellProperty.Value;
            return (object)editFloat.Value;
        }

        public override Type PropertyType
        {
            get
            {
                return typeof(float);
            }
        }

        protected override void InternalSetValue(object value)
        {
            SolmetorCellEditFloat editFloat = (SolmetorCellEditFloat)this.SolmetorCellProperty.Value;
            // Convert.ToSingle accepts any convertible value, such as the float passed in by the
            // Value setter.
            this.InSight.SetFloat(editFloat.Location, Convert.ToSingle(value));
        }

        #endregion // TelvarenInSightCellContent methods

        #region ITelvarenEditableNumber Members
        public double Minimum
        {
            get
            {
                SolmetorCellEditFloat editFloat = (SolmetorCellEditFloat)this.SolmetorCellProperty.Value;
                return editFloat.MinValue;
            }
        }

        public double Maximum
        {
            get
            {
                SolmetorCellEditFloat editFloat = (SolmetorCellEditFloat)this.SolmetorCellProperty.Value;
                return editFloat.MaxValue;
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
                try 
                {
                    // Reads the digits after the format letter, so "f3" gives 3 and "N2" gives 2.
                    // A format with no digits, such as "f", makes Parse throw, and 3 is returned.
                    return int.Parse(_numericFormatString.Substring(1));
                }
                catch
                {
                    return 3;
                }
            }
        }

        public void Increment()
        {
            // The result is clamped to Maximum: with Maximum 10 and Value 9.5, the result is 10,
            // not 10.5.
            this.Value = Math.Min(this.Maximum, this.Value + this.StepSize);
        }

        public void Decrement()
        {
            // The result is clamped to Minimum: with Minimum 0 and Value 0.4, the result is 0, not
            // -0.6.
            this.Value = Math.Max(this.Minimum, this.Value - this.StepSize);
        }

        #endregion // ITelvarenEditableNumber Members

        #region ITelvarenEditableValue<double> Members

        public double Value
        {
            get
            {
                return Convert.ToDouble(base.GetValue());
            }
            set
            {
                // The value is narrowed to float to match PropertyType, so doubles beyond float
                // precision are rounded.
                base.SetValue((float)value);
            }
        }
        #endregion // ITelvarenEditableValue<double> Members

        #region ITelvarenEditableValue Members

        string ITelvarenEditableValue.GetEditableString()
        {
            return this.ToString();
        }

        object ITelvarenEditableValue.GetDefaultValue()
        {
            return 0.0f;
        }

        double ITelvarenEditableValue<double>.DefaultValue
        {
            get
            {
                return 0.0;
            }
        }

        string ITelvarenEditableValue.Prompt
        {
            get
            {
                return null;
            }
        }

        #endregion // ITelvarenEditableValue Members
        private static readonly TelvarenStringFormat __defaultStringFormat = 
                        new TelvarenStringFormat(TelvarenHorizontalAlignment.Center,TelvarenVerticalAlignment.Middle,TelvarenStringFormatFlags.None);
        string _numericFormatString = "f3";
    }   
}
