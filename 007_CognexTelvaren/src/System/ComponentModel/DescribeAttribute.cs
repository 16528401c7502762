/*
 * Declares DescriptionAttribute and DisplayNameAttribute in System.ComponentModel; each
 * constructor accepts a string and stores nothing.
 */
using System;

namespace System.ComponentModel
{
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string description)
        {
        }
    }

    public class DisplayNameAttribute : Attribute
    {
        public DisplayNameAttribute(string description)
        {
        }
    }
}
