/*
 * Pairs a timestamp with a number; both are set in the constructor and stay settable afterwards.
 */
using System;
namespace OxyPlot
{
    public class DateValue
    {
        public DateTime Date { set; get; }
        public double Value { set; get; }
        public DateValue(DateTime date,double value)
        {
            Date = date;
            Value = value;
        }
    }
}
