/*
 * Describes a two-color gradient: a start color, an end color and the alignment it fills from.
 * Equality, == and the hash all use those same three fields, so separate instances with equal
 * fields count as equal. ColorAt blends the two colors for one step of a fill. The attached type
 * converter lets a property grid expand the object and build it from text.
 */
using System;
using System.Drawing;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing
{
    [CoverageExclude]
    [TelvarenSerializable]
    [System.ComponentModel.TypeConverter(typeof(TelvarenGradientTypeConverter))]
    public class TelvarenGradient
    {

        /// <summary>
        /// NotifyParentProperty makes a property grid refresh the parent property when this
        /// sub-property is edited.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(typeof(Color), "LightGray")]
        [System.ComponentModel.Description("The starting color")]
        public Color Color1
        {
            get { return _c1; }
            set { _c1 = value; }
        }
        private Color _c1;

        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(typeof(Color), "White")]
        [System.ComponentModel.Description("The ending color")]
        public Color Color2
        {
            get { return _c2; }
            set { _c2 = value; }
        }
        private Color _c2;

        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(typeof(TelvarenAlignment), "TopLeft")]
        [System.ComponentModel.Description("Direction to fill from")]
        public TelvarenAlignment FillFrom
        {
            get { return _fillFrom; }
            set { _fillFrom = value; }
        }
        private TelvarenAlignment _fillFrom;

        /// <summary>
        /// A new gradient runs from white to black, filled from the top left.
        /// </summary>
        public TelvarenGradient()
        {
            _c1 = Color.White;
            _c2 = Color.Black;
            _fillFrom = TelvarenAlignment.TopLeft;

        }

        public TelvarenGradient(Color c1, Color c2, TelvarenAlignment fillFrom)
        {

            _c1 = c1;
            _c2 = c2;
            _fillFrom = fillFrom;

        }

        /// <summary>
        /// Reads the fields of other directly, so a null other throws NullReferenceException.
        /// </summary>
        public TelvarenGradient(TelvarenGradient other)
        {

            _c1 = other._c1;
            _c2 = other._c2;
            _fillFrom = other._fillFrom;

        }

        /// <summary>
        /// Returns a new instance on every read, so a caller can change it without affecting anyone
        /// else.
        /// </summary>
        public static TelvarenGradient Default
        {

            get { return new TelvarenGradient(); }

        }

        public static bool operator ==( TelvarenGradient a, TelvarenGradient b )
        {

            // ReferenceEquals avoids calling this operator recursively. Two nulls are equal; one
            // null is not.
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;

            // Color equality also compares how a color was made, so a named color and the same
            // ARGB built with FromArgb are unequal here.
            return (a._c1 == b._c1) && (a._c2 == b._c2) && (a._fillFrom == b._fillFrom);

        }

        public static bool operator !=( TelvarenGradient a, TelvarenGradient b )
        {

            return !(a == b);

        }

        public override bool Equals( object obj )
        {

            return (obj is TelvarenGradient) && (TelvarenGradient)obj == this;

        }

        public override int GetHashCode()
        {

            // unchecked lets the multiplications wrap on overflow. The hash mixes the same fields
            // that == compares, so equal gradients hash alike.
            unchecked
            {
                return (_c1.GetHashCode() * 397 ^ _c2.GetHashCode()) * 397 ^ _fillFrom.GetHashCode();
            }

        }

        public override string ToString()
        {

            return ( _c1.ToString() + ", " + _c2.ToString() + ", " + _fillFrom.ToString() );

        }

        public Color ColorAt( int step, int steps )
        {

            // Blends linearly with integer weights steps - step and step. Example: black to white
            // in 4 steps, step 1 gives (0 * 3 + 255 * 1) / 4 = 63 per channel, with the fraction
            // dropped.
            if( steps <= 0 || step < 0 )
                return _c1;

            if( step >= steps)
                return _c2;

            int r = ( (_c1.R*(steps - step)) + (_c2.R*step) ) /steps;
            int g = ( (_c1.G*(steps - step)) + (_c2.G*step) ) /steps;
            int b = ( (_c1.B*(steps - step)) + (_c2.B*step) ) /steps; 

            // Each channel is a weighted average of two bytes, so it stays within 0 to 255 and the
            // shifts do not overlap. Alpha is always 255.
            return Color.FromArgb( unchecked((int)0xFF000000) + (r << 16) + (g<<8) + b );

        }

    }

    /// <summary>
    /// Adds conversion from strings on top of the expandable view.
    /// </summary>
    public class TelvarenGradientTypeConverter :
        System.ComponentModel.ExpandableObjectConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                TelvarenGradient retVal = new TelvarenGradient();
                char[] splitString = new char[] { ',', ' ' };
                // Commas and spaces both separate parts, and empty parts are dropped, so "Red,
                // Blue, TopCenter" gives three parts. A missing part throws
                // IndexOutOfRangeException, which the catch turns into Black.
                string [] ops = ((string)value).Split(splitString , StringSplitOptions.RemoveEmptyEntries );
                try
                {
                    retVal.Color1 = Color.FromName(ops[0]);
                }
                catch 
                {
                    retVal.Color1 = Color.Black;
                }

                try
                {
                    retVal.Color2 = Color.FromName(ops[1]);
                }
                catch 
                {
                    retVal.Color2 = Color.Black;
                }

                try
                {
                    // The name must match exactly, including case. Other text becomes Hide, and a
                    // missing third part becomes TopLeft.
                    if (ops[2] == TelvarenAlignment.TopLeft.ToString())
                    {
                        retVal.FillFrom = TelvarenAlignment.TopLeft;
                    }
                    else  if (ops[2] == TelvarenAlignment.TopCenter.ToString())
                    {
                        retVal.FillFrom = TelvarenAlignment.TopCenter;
                    }
                    else  if (ops[2] == TelvarenAlignment.TopRight.ToString())
                    {
                        retVal.FillFrom = TelvarenAlignment.TopRight;
                    }
                    else  if (ops[2] == TelvarenAlignment.MiddleLeft.ToString())
                    {
                        retVal.FillFrom = TelvarenAlignment.MiddleLeft;
                    }
                    else  if (ops[2] == TelvarenAlignment.MiddleCenter.ToString())
                    {
                        retVal.FillFrom = TelvarenAlignment.MiddleCenter;
                    }
                    else  if (ops[2] == TelvarenAlignment.MiddleRight.ToString())
                    {
                        retVal.FillFrom = TelvarenAlignment.MiddleRight;
                    }
                    else  if (ops[2] == TelvarenAlignment.BottomLeft.ToString())
                    {
                        retVal.FillFrom = TelvarenAlignment.BottomLeft;
                    }
                    else  if (ops[2] == TelvarenAlignment.BottomCenter.ToString())
                    {
                        retVal.FillFrom = TelvarenAlignment.BottomCenter;
                    }
                    else
                    {
                        retVal.FillFrom = TelvarenAlignment.Hide;
                    }
                    

                }
                catch 
                {
                    retVal.FillFrom = TelvarenAlignment.TopLeft;
                }
                return retVal;
            }
            return base.ConvertFrom(context, culture, value);
           
        }

        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            // ConvertTo is not overridden, so the base converter produces the string through
            // ToString.
            return sourceType == typeof (string) || base.CanConvertTo(context,sourceType);

        }
    }
}
