/*
 * Takes a browsable flag but stores nothing, so reflection reads no value.
 */
using System;

namespace System.ComponentModel
{
    public class BrowsableAttribute : Attribute
    {
        public BrowsableAttribute(bool browsable)
        {

        }
    }
}
