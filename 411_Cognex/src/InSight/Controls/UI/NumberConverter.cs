using System;

namespace Cognex.InSight.Controls.UI
{
    public static class NumberConverter
    {
        /// <summary>
        /// This is basically porting the following simple formula from Base 10 (DEC) to Base 8 (OCT)
        /// visit: http://www.free-online-calculator-use.com/decimal-to-octal-calculator.html
        /// </summary>
        /// <param name="dec"></param>
        /// <returns></returns>
        public static int DecToOctal(int dec)
        {
            // Returns the octal digits read as a decimal number, e.g. 8 gives 10 and 64 gives 100.
            return Int32.Parse(Convert.ToString(dec, 8));
        }

        /// <summary>
        /// The digits 8 and 9 are not valid in octal, so a last digit of 8 becomes 10 and a last digit of 9 becomes 7
        /// </summary>
        /// <param name="oct"></param>
        /// <returns>Normalized Octal value</returns>
        public static int NormalizeOctValue(int oct)
        {
            // Only the last digit is checked; an 8 or 9 in a higher position is left as is, and
            // negatives give a negative remainder that matches neither case.
            int lastPos = oct % 10;

            if (lastPos == 8)
            {
                // For example 18 becomes 20 and 29 becomes 27.
                oct += 2;
            }
            else if (lastPos == 9)
            {
                oct -= 2;
            }

            return oct;
        }

        /// <summary>
        /// Simple OCT to DEC conversion
        /// </summary>
        /// <param name="oct"></param>
        /// <returns></returns>
        public static int OctalToDec(int oct)
        {
            // Reads the decimal digits as octal, e.g. 17 gives 15; the normalized value 20 from 18
            // gives 16.
            return Convert.ToInt32(NormalizeOctValue(oct).ToString(), 8);
        }
    }
}
