/*
 * Holds one date paired with a numeric value, both set by the constructor and changeable
 * afterwards.
 */
using System;

namespace OxyPlot
{
    public class DateValue
    {
        public DateTime Date { get; set; }
        public double Value { get; set; }
        public DateValue(DateTime date, double value)
        {
            Date = date;
            Value = value;
        }
    }

}
