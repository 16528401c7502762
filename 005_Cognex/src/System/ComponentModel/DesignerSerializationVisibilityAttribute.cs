/*
 * Takes a visibility value and discards it; the attribute exposes no members.
 */
using System;

namespace System.ComponentModel
{
    public class DesignerSerializationVisibilityAttribute : Attribute
    {
        public DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility vis)
        {

        }
    }
}
