/*
 * Converts strings, objects and characters to numbers, returning zero instead of throwing when
 * nothing parses. The string overload keeps the longest prefix that parses, and the object
 * overload tries its text as a number, then a boolean, then a date.
 */
using System;
using System.Runtime.CompilerServices;

public static class Simulate
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double Val(string expression)
    {
        if (expression == null)
        {
            return 0d;
        }

        int length = expression.Length;
        // Trims one character from the end per pass, so "12abc" fails until "12" parses and 12 is
        // returned.
        while (length > 0)
        {
            double value;
            if (double.TryParse(expression.Substring(0, length), out value))
            {
                return value;
            }
            length--;
        }
        return 0d;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double Val(object expression)
    {
        if (expression == null)
        {
            return 0d;
        }

        double number;
        if (double.TryParse(expression.ToString(), out number))
        {
            return number;
        }

        bool flag;
        if (bool.TryParse(expression.ToString(), out flag))
        {
            // True gives -1 and false gives 0.
            return flag ? -1 : 0;
        }

        DateTime date;
        if (DateTime.TryParse(expression.ToString(), out date))
        {
            // A date yields only its day of the month.
            return date.Day;
        }
        return 0d;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int Val(char expression)
    {
        int value;
        // A digit character parses to its value, and any other character falls through to 0.
        if (int.TryParse(expression.ToString(), out value))
        {
            return value;
        }
        return 0;
    }
}
